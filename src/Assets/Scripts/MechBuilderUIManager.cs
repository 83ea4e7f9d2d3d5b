/*
 * Builds icon buttons for each part category from PartManager.Instance and shows the category
 * panel that matches the part the MechBuilder reports as selected. Start subscribes to the
 * builder's selection events and then fills the panels; OnDestroy unsubscribes. Each part in a
 * category gets one button that calls SwapPart with that part's name. Buttons from all panels are
 * kept in one shared list exposed through GetButtons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Assets.Scripts.Parts;

namespace Assets.Scripts
{
    public class MechBuilderUIManager : MonoBehaviour
    {
        [SerializeField]
        private MechBuilder mechBuilder;

        [SerializeField]
        private GameObject buttonPrefab;

        [SerializeField]
        private GameObject legListPannel;

        [SerializeField]
        private GameObject shouldersListPannel;

        [SerializeField]
        private GameObject cockpitListPannel;

        [SerializeField]
        private GameObject weaponListPannel;

        [SerializeField]
        private GameObject shoulderRocketsListPannel;

        /// <summary>
        /// Panel this code last showed; it is reset only in OnPartSelected.
        /// </summary>
        private GameObject activeList = null;
        
        /// <summary>
        /// InitialisePartList removes a panel's old buttons from this list before adding new ones,
        /// so rebuilding leaves no stale entries.
        /// </summary>
        private List<Button> buttons = new List<Button>();

        private void Start()
        {
            mechBuilder.PartSelected += OnPartSelected;
            mechBuilder.PartDeselected += OnPartDeselected;
            InitPartMenus();
        }

        /// <summary>
        /// Each call replaces every panel's buttons with ones for the current part lists.
        /// </summary>
        public void InitPartMenus()
        {
            this.InitialisePartList(PartManager.Instance.Legs, legListPannel);
            this.InitialisePartList(PartManager.Instance.Shoulders, shouldersListPannel);
            this.InitialisePartList(PartManager.Instance.Cockpits, cockpitListPannel);
            this.InitialisePartList(PartManager.Instance.Weapons, weaponListPannel);
            this.InitialisePartList(PartManager.Instance.ShoulderRockets, shoulderRocketsListPannel);
        }

        private void InitialisePartList(List<GameObject> partList, GameObject displayPannel)
        {
            // Hidden panels are searched too, so that all the old buttons are removed.
            var children = displayPannel.transform.GetComponentsInChildren<Button>(true);
            foreach (var child in children)
            {
                buttons.Remove(child);
                // DestroyImmediate removes the old buttons at once instead of at the end of the
                // frame, so they are gone before the new ones are created under the same panel.
                DestroyImmediate(child.gameObject);
            }

            foreach (var part in partList)
            {
                var buttonGO = Instantiate(buttonPrefab, displayPannel.transform);
                buttonGO.name = part.name + "_Button";

                // Remove the text
                buttonGO.GetComponentInChildren<TextMeshProUGUI>().text = "";

                // Keep track of the button
                buttons.Add(buttonGO.GetComponent<Button>());
                // C# foreach gives each iteration its own part variable, so each lambda swaps to
                // its own part by name.
                buttonGO.GetComponent<Button>().onClick.AddListener(() => mechBuilder.SwapPart(part.name));

                // Use the part's name to load the sprite icon
                var sprite = GetSpriteFromName(part.name);
                // Resources.Load returns null when no matching sprite asset exists; the prefab's
                // image is then left unchanged.
                if (sprite != null)
                    buttonGO.GetComponent<Image>().sprite = sprite;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers see later rebuilds.
        /// </summary>
        public List<Button> GetButtons()
        {
            return buttons;
        }

        public MechBuilder GetMechBuilder()
        {
            return mechBuilder;
        }

        private Sprite GetSpriteFromName(string name)
        {
            var path = "Icons/" + name + "_Sprite";
            return Resources.Load<Sprite>(path);
        }

        private void OnDestroy()
        {
            mechBuilder.PartSelected -= OnPartSelected;
            mechBuilder.PartDeselected -= OnPartDeselected;
        }

        /// <summary>
        /// Hides the panel but keeps activeList, so the next selection hides it again harmlessly
        /// before switching.
        /// </summary>
        private void OnPartDeselected(object sender, System.EventArgs args)
        {
            if (activeList != null)
                activeList.SetActive(false);
        }

        /// <summary>
        /// Hiding the previous panel first means at most one panel opened here is visible.
        /// </summary>
        private void OnPartSelected(object sender, PartSelectedArgs args)
        {
            if (activeList != null)
                activeList.SetActive(false);
            activeList = null;

            // Cases are tried in order, so ShoulderRocketLauncher is checked before Weapon. If no
            // case matches, no panel is shown.
            switch (args.Part)
            {
                case Legs legs:
                    activeList = legListPannel;
                    break;

                case Shoulders shoulders:
                    activeList = shouldersListPannel;
                    break;

                case Cockpit cockpit:
                    activeList = cockpitListPannel;
                    break;

                case ShoulderRocketLauncher rocket:
                    activeList = shoulderRocketsListPannel;
                    break;

                case Weapon weapon:
                    activeList = weaponListPannel;
                    break;
            }

            if (activeList != null)
                activeList.SetActive(true);
        }
    }
}
