/*
 * Empty Mount subclass; PartManager gives it the same default weapon as the right mount.
 */
namespace Assets.Scripts.Parts
{
    public class LeftWeaponMount : Mount
    {
    }
}
