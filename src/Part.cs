/*
 * Records which Mount holds this part; at Start it finds the nearest Mount on itself or its
 * ancestors and attaches to it.
 */
using UnityEngine;

public class Part : MonoBehaviour
{
    [SerializeField] Mount mount;

    private void Start()
    {
        mount = GetComponentInParent<Mount>();
        if (mount != null) mount.AttachPart(this);
    }

    public void AttachToMount(Mount mount)
    {
        this.mount = mount;
    }

    public Mount GetMount()
    {
        return mount;
    }
}
