/*
 * Empty Part subclass; PartManager maps no mount type to legs.
 */
namespace Assets.Scripts.Parts
{
    public class Legs : Part 
    {
    }
}
