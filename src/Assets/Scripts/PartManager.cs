/*
 * Loads every GameObject prefab found under six Resources folders into category lists once, when
 * the singleton is first touched, and then answers lookups against those lists. Name lookups scan
 * the lists in a fixed order and return the first prefab whose name matches, or null. Default
 * parts are found by fixed prefab names. Mount objects are mapped to a default by their runtime
 * type. The lists are handed out directly, so callers edit the shared cache itself.
 */
using System.Collections.Generic;
using Assets.Scripts.Parts;
using UnityEngine;

namespace Assets.Scripts
{
    public sealed class PartManager
    {
        private static readonly PartManager instance = new PartManager();
        /// <summary>
        /// The empty static constructor keeps the singleton from being built before the class is
        /// first used, so the parts load lazily.
        /// </summary>
        static PartManager() {}
        public static PartManager Instance => instance;

        //Create Lists
        private List<GameObject> legs = new List<GameObject>();
        private List<GameObject> shoulders = new List<GameObject>();
        private List<GameObject> cockpits = new List<GameObject>();
        private List<GameObject> weapons = new List<GameObject>();
        private List<GameObject> shoulderRockets = new List<GameObject>();
        private List<GameObject> utilities = new List<GameObject>();

        //Get All Parts
        public List<GameObject> Legs => legs;

        public List<GameObject> Shoulders => shoulders;

        public List<GameObject> Cockpits => cockpits;

        public List<GameObject> Weapons => weapons;

        public List<GameObject> ShoulderRockets => shoulderRockets;

        public List<GameObject> Utilities => utilities;
        
        /// <summary>
        /// Runs once for the process, and each LoadAll call is synchronous, so the first read of
        /// Instance pays for loading all six folders.
        /// </summary>
        private PartManager()
        {
            FillPartList(legs, "MechParts/Legs");
            FillPartList(shoulders, "MechParts/Shoulders");
            FillPartList(cockpits, "MechParts/Cockpits");
            FillPartList(weapons, "MechParts/Weapons");
            FillPartList(shoulderRockets, "MechParts/ShoulderRockets");
            FillPartList(utilities, "MechParts/Utilities");
        }

        /// <summary>
        /// Fills a list of gameObjects based off the resource path
        /// </summary>
        /// <param name="partList"> Reference to list of parts to fill. </param>
        /// <param name="path"> Resources path to load data </param>
        private void FillPartList(List<GameObject> partList, string path)
        {
            // Filtering by GameObject means the cast below cannot fail. A missing or empty folder
            // gives an empty array and leaves the list empty.
            Object[] partRes = Resources.LoadAll(path,typeof(GameObject));

            foreach (Object go in partRes)
            {
                //Add to list
                partList.Add((GameObject)go);
            }
        }

        /// <summary>
        /// Run to free the memory for parts resources
        /// </summary>
        private void UnloadParts()
        {
            // Dropping the list references first lets UnloadUnusedAssets release prefabs that
            // nothing else still holds. The lists stay empty afterwards, since only the
            // constructor fills them.
            legs.Clear();
            shoulders.Clear();
            cockpits.Clear();
            weapons.Clear();
            utilities.Clear();
            shoulderRockets.Clear();
            //Free unused assets
            Resources.UnloadUnusedAssets();
        }
        
        /// <summary>
        /// Gets a part based off the name provided. Searches all part lists for a match
        /// </summary>
        /// <returns> The found part prefab or null </returns>
        public GameObject GetPartFromName(string partName)
        {
            // Order matters when names repeat across categories: a prefab named in both weapons
            // and utilities returns the weapons copy, since weapons is searched first.
            GameObject part = null;

            if ((part = legs.Find(x => x.name == partName)) != null)
                return part;

            if ((part = shoulders.Find(x => x.name == partName)) != null)
                return part;
            
            if ((part = cockpits.Find(x => x.name == partName)) != null)
                return part;
            
            if ((part = weapons.Find(x => x.name == partName)) != null)
                return part;
            
            if ((part = utilities.Find(x => x.name == partName)) != null)
                return part;
            
            if ((part = shoulderRockets.Find(x => x.name == partName)) != null)
                return part;

            return null;
        }

        /// <summary>
        /// Gets the default part based off a mount type
        /// </summary>
        public GameObject GetDefaultPartFromMount(Mount mount)
        {
            // Type patterns never match null, so a null mount falls to default and yields null, as
            // does any unlisted Mount subtype. Legs have no mount case here.
            switch (mount)
            {
                case CockpitMount cockpitMount:
                    return GetDefaultCockpit();
                case ShoulderMount shoulderMount:
                    return GetDefaultShoulders();
                // Left and right weapon mounts share one default, as do the two side shoulder
                // mounts below.
                case LeftWeaponMount leftWeaponMount:
                    return GetDefaultWeapon();
                case RightWeaponMount rightWeaponMount:
                    return GetDefaultWeapon();
                case LeftShoulderMount leftShoulderMount:
                    return GetDefaultShoulderRockets();
                case RightShoulderMount rightShoulderMount:
                    return GetDefaultShoulderRockets();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Each default getter returns null when no prefab with its exact, case-sensitive name was
        /// loaded.
        /// </summary>
        public GameObject GetDefaultShoulderRockets()
        {
            return shoulderRockets.Find(x => x.name == "Weapon_rockets_shoulder_none");
        }

        public GameObject GetDefaultShoulders()
        {
            return shoulders.Find(x => x.name == "Shoulders_lt_frame");
        }

        public GameObject GetDefaultLegs()
        {
            return legs.Find(x => x.name == "Legs_Lt");
        }

        public GameObject GetDefaultCockpit()
        {
            return cockpits.Find(x => x.name == "Cockpit_copter");
        }

        public GameObject GetDefaultWeapon()
        {
            return weapons.Find(x => x.name == "Weapons_no_weapon");
        }
    }
}
