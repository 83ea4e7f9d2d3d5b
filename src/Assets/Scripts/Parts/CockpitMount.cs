/*
 * Empty Mount subclass; PartManager maps it to the default cockpit.
 */
namespace Assets.Scripts.Parts
{
    public class CockpitMount : Mount
    {
    }
}
