/*
 * Builds a default mech at startup, lets the user click its parts to select and outline them, and
 * replaces the selected part with one looked up by name. Start creates the legs at spawnPos, then
 * nests shoulders, cockpit and two weapons under mount objects found in the previous part's
 * children, so each step depends on the one before it. OnSelect, bound as an input callback,
 * raycasts from the mouse and updates the shared selectedPart and selectedPartOutline. SwapPart
 * works on that selection and rebuilds its attachments. PartSelected and PartDeselected tell
 * listeners when the selection changes.
 */
using Assets.Scripts;
using Assets.Scripts.Parts;

using System.Collections.Generic;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;

public class MechBuilder : MonoBehaviour
{
    [SerializeField] Vector3 spawnPos = new Vector3(0.0f, 0.0f, 0.0f);

    [SerializeField] GameObject selectedLegs;
    [SerializeField] GameObject selectedShoulders;
    [SerializeField] GameObject selectedCockpit;
    [SerializeField] GameObject selectedUtility;

    private PlayerInput playerInput;

    private InputAction selectAction;
    private InputAction quitAction;

    private Outline selectedPartOutline;
    [SerializeField] private Part selectedPart;

    public event System.EventHandler<PartSelectedArgs> PartSelected;
    public event System.EventHandler PartDeselected;

    private void Start()
    {
        // Requires an object tagged GameController carrying a PlayerInput whose action map defines
        // "Select" and "Quit".
        playerInput = GameObject.FindGameObjectWithTag("GameController").GetComponent<PlayerInput>();

        selectAction = playerInput.actions["Select"];
        quitAction = playerInput.actions["Quit"];

        selectedLegs = Instantiate(PartManager.Instance.GetDefaultLegs());
        selectedLegs.transform.position = spawnPos;
        selectedShoulders = Instantiate(PartManager.Instance.GetDefaultShoulders(), selectedLegs.GetComponentInChildren<ShoulderMount>().gameObject.transform);
        selectedCockpit = Instantiate(PartManager.Instance.GetDefaultCockpit(), selectedShoulders.GetComponentInChildren<CockpitMount>().gameObject.transform);
        Instantiate(PartManager.Instance.GetDefaultWeapon(), selectedShoulders.GetComponentInChildren<LeftWeaponMount>().gameObject.transform);
        Instantiate(PartManager.Instance.GetDefaultWeapon(), selectedShoulders.GetComponentInChildren<RightWeaponMount>().gameObject.transform);
    }

    private void Update()
    {
        if(quitAction.triggered) Application.Quit();
    }

    public void OnSelect(InputAction.CallbackContext callbackContext)
    {
        // Only the performed phase runs the raycast, so the started and canceled callbacks of one
        // press don't select twice.
        if (callbackContext.performed) HandlePartSelection();
    }

    private void HandlePartSelection()
    {
        RaycastHit hit;

        Ray ray = Camera.main.ScreenPointToRay(Mouse.current.position.ReadValue());

        // Clicks over UI are ignored entirely, so they neither select nor clear the current part.
        if (!EventSystem.current.IsPointerOverGameObject())
        {
            if (Physics.Raycast(ray, out hit))
            {
                GameObject objectHit = hit.transform.gameObject;
                Part hitPart = objectHit.GetComponent<Part>();

                // The collider hit may sit on a child mesh, so the owning Part is looked up in the
                // ancestors.
                if (hitPart == null) hitPart = objectHit.GetComponentInParent<Part>();
                
                if (hitPart != null)
                {
                    SelectPart(hitPart.gameObject, hitPart);
                }
                else
                {
                    DeselectPart();
                }
            } else DeselectPart();
        }
    }

    private void DeselectPart()
    {
        selectedPart = null;

        if (selectedPartOutline != null) selectedPartOutline.enabled = false;

        // Listeners receive null event args on deselection.
        PartDeselected?.Invoke(this, null);
    }

    private void SelectPart(GameObject objectHit, Part hitPart)
    {
        selectedPart = hitPart;
        // The old outline is switched off first; if the new object has no Outline, the old
        // reference is kept but stays disabled.
        if (selectedPartOutline != null) selectedPartOutline.enabled = false;

        Outline newOutline = objectHit.GetComponent<Outline>();

        if (newOutline != null)
        {
            selectedPartOutline = newOutline;
            selectedPartOutline.enabled = true;
        }

        PartSelected?.Invoke(this, new PartSelectedArgs(hitPart));
    }

    /// <summary>
    /// Expects selectedPart to be set by a prior click. Instantiates the named part on the same
    /// mount, then carries over or creates the parts for each of its mounts before destroying the
    /// old part.
    /// </summary>
    public void SwapPart(string partName)
    {
        Debug.Log(partName + " Selected");

        // Part Connections
        List<Part> connectedParts = new List<Part>();
        List<Mount> mounts = new List<Mount>();

        // Variables
        Mount selectedMount = selectedPart.GetMount();

        GameObject obj;
        
        // Instantiate new part
        if(selectedMount != null) obj = Instantiate(PartManager.Instance.GetPartFromName(partName), selectedMount.gameObject.transform);
        else obj = Instantiate(PartManager.Instance.GetPartFromName(partName));

        // Records the mount on the new Part, since its own Start lookup only runs later.
        if(selectedMount != null) obj.GetComponent<Part>().AttachToMount(selectedPart.GetMount());

        // Find all mounts on new object
        foreach(Mount m in obj.GetComponentsInChildren<Mount>())
        {
            mounts.Add(m);
        }

        // Add parts attached to selected part - Already instantiated
        Mount[] selectedPartMounts = selectedPart.gameObject.GetComponentsInChildren<Mount>();

        // GetComponentsInChildren searches every depth, so parts held by mounts of nested parts
        // are collected too.
        foreach(Mount m in selectedPartMounts)
        {
            Part p = m.GetAttachedPart();

            if (p != null) connectedParts.Add(p);
        }

        foreach (Mount m in mounts)
        {
            // Each new mount takes the first existing part whose recorded mount has the same type,
            // for example a kept LeftWeaponMount weapon. AttachPart reparents it under the new
            // object, so it survives the Destroy below. Mounts with no match get a freshly
            // instantiated default part.
            Part p = connectedParts.Find(x => m.GetType() == x.GetMount().GetType());

            if (p != null)
            {
                m.AttachPart(p);
            }
            else
            {
                m.AttachPart(Instantiate(PartManager.Instance.GetDefaultPartFromMount(m), m.gameObject.transform).GetComponent<Part>());
            }
        }

        // Destroy original object
        Destroy(selectedPart.gameObject);
        // The selection and outline move to the replacement so further swaps act on it.
        selectedPartOutline = obj.GetComponent<Outline>();
        selectedPart = obj.GetComponent<Part>();
        obj.GetComponent<Outline>().enabled = true;
    }
}
