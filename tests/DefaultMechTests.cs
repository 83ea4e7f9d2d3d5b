using Assets.Scripts.Parts;
using UnityEngine;
using Xunit;

// The scene and the engine stand-in are shared by all tests, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DefaultMechTests
{
    [Fact]
    public void StartBuildsTheDefaultMechOnItsMounts()
    {
        var scene = new BuilderScene();
        var spawn = new Vector3(1f, 0f, 2f);
        Host.Set(scene.Builder, "spawnPos", spawn);
        Host.Frame();

        var legs = Object.FindObjectOfType<Legs>();
        Assert.Equal("Legs_Lt(Clone)", legs.name);
        Assert.Equal(spawn, legs.transform.position);
        var shoulders = On<ShoulderMount>(legs, "Shoulders_lt_frame(Clone)");
        On<CockpitMount>(shoulders, "Cockpit_copter(Clone)");
        On<LeftWeaponMount>(shoulders, "Weapons_no_weapon(Clone)");
        On<RightWeaponMount>(shoulders, "Weapons_no_weapon(Clone)");
    }

    // The part on the owner's mount of that type: each knows the other, and the part sits at the mount.
    internal static Part On<TMount>(Part owner, string name) where TMount : Mount
    {
        var mount = owner.gameObject.GetComponentInChildren<TMount>();
        var part = mount.GetAttachedPart();
        Assert.Equal(name, part.name);
        Assert.Same(mount, part.GetMount());
        Assert.Equal(mount.transform.position, part.transform.position);
        return part;
    }
}
