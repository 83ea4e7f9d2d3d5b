/*
 * Empty Weapon subclass, so it inherits the serialized damage field.
 */
namespace Assets.Scripts.Parts
{
    public class ShoulderRocketLauncher : Weapon
    {
    }
}
