/*
 * Empty Mount subclass; PartManager gives it the same default shoulder rockets as the left mount.
 */
namespace Assets.Scripts.Parts
{
    public class RightShoulderMount : Mount
    {
    }
}
