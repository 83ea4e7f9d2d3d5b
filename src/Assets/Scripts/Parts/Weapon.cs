/*
 * Part subclass with a private damage value that Unity serializes and shows in the inspector.
 */
using UnityEngine;

namespace Assets.Scripts.Parts
{
    public class Weapon : Part
    {
        [SerializeField] private int damage;
    }
}
