/*
 * Holds the part fitted to this mount point. AttachPart reparents the part under the mount, zeroes
 * its local position and rotation, and records the mount on the part so both sides refer to each
 * other.
 */
using UnityEngine;

public class Mount : MonoBehaviour
{
    [SerializeField] private Part attachedPart;

    public void AttachPart(Part part)
    {
        attachedPart = part;
        attachedPart.gameObject.transform.SetParent(gameObject.transform);
        attachedPart.gameObject.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
        attachedPart.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        attachedPart.gameObject.transform.localRotation = Quaternion.identity;
        part.AttachToMount(this);
    }

    public Part GetAttachedPart()
    {
        return attachedPart;
    }
}
