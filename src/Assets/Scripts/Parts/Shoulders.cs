/*
 * Empty Part subclass; all its behaviour comes from Part.
 */
namespace Assets.Scripts.Parts
{
    public class Shoulders : Part
    {
    }
}
