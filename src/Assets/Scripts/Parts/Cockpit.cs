/*
 * Empty Part subclass; everything it does comes from Part.
 */
namespace Assets.Scripts.Parts
{
    public class Cockpit : Part
    {
    }
}
