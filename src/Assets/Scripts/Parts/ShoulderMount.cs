/*
 * Empty Mount subclass; PartManager maps it to the default shoulders prefab.
 */
namespace Assets.Scripts.Parts
{
    public class ShoulderMount :Mount
    {
    }
}
