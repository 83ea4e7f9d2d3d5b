/*
 * Drives the builder's part menus in a BuilderScene. Clicking a part selects it and shows the
 * panel for its kind, and pressing a button named after a part swaps that part in, followed by a
 * frame. The checks compare the panels with PartManager's part lists, track which panel is shown,
 * and use DefaultMechTests.On to confirm that swapped parts sit on the right mounts. A swap to an
 * unknown name must throw and leave the mech and the selection as they were.
 */
using System.Linq;
using Assets.Scripts;
using Assets.Scripts.Parts;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static DefaultMechTests;

public class MenuTests
{
    private readonly BuilderScene scene = new BuilderScene();

    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own scene, and this first
    /// frame builds the default mech that the tests click on.
    /// </summary>
    public MenuTests()
    {
        Host.Frame();
    }

    private void Swap<TPart>(string partName) where TPart : Part
    {
        scene.ClickOn(Object.FindObjectOfType<TPart>());
        Assert.True(scene.ClickButton(partName));
        Host.Frame();
    }

    [Fact]
    public void EachPanelHoldsAButtonPerPartOfItsKind()
    {
        var parts = PartManager.Instance;
        // These are listed in the order of scene.Panels, where cockpits are panel 2 and shoulder
        // rockets panel 4, as the next test confirms.
        var kinds = new[] { parts.Legs, parts.Shoulders, parts.Cockpits, parts.Weapons, parts.ShoulderRockets };
        // Menus built again while one panel is shown keep only the new buttons, all of them live.
        scene.ClickOn(Object.FindObjectOfType<Cockpit>());
        scene.Menus.InitPartMenus();
        var buttons = scene.Menus.GetButtons();
        Assert.Equal(kinds.Sum(kind => kind.Count), buttons.Count);
        Assert.DoesNotContain(buttons, button => button == null);
        for (int kind = 0; kind < kinds.Length; kind++)
        {
            var panel = scene.Panels[kind].transform;
            Assert.Equal(kinds[kind].Count, panel.childCount);
            for (int i = 0; i < panel.childCount; i++)
            {
                var name = kinds[kind][i].name;
                var button = panel.GetChild(i).gameObject;
                Assert.Equal(name + "_Button", button.name);
                Assert.Equal("", button.GetComponentInChildren<TextMeshProUGUI>().text);
                // Every part but the empty rocket slot has an icon.
                Assert.Equal(name == "Weapon_rockets_shoulder_none" ? null : name + "_Sprite", button.GetComponent<Image>().sprite?.name);
            }
        }
    }

    [Fact]
    public void SelectingShowsThePanelOfThePartsKindAndDeselectingHidesIt()
    {
        scene.ClickOn(Object.FindObjectOfType<Legs>());
        scene.ClickOn(Object.FindObjectOfType<Cockpit>());
        Assert.Same(scene.Panels[2], scene.ShownPanel);

        // The heavy frame's shoulder mounts are filled on swap, as a later test checks, which
        // gives a launcher to click.
        Swap<Shoulders>("Shoulders_hv_frame");
        scene.ClickOn(Object.FindObjectOfType<ShoulderRocketLauncher>());
        Assert.Same(scene.Panels[4], scene.ShownPanel);

        scene.Click(10f, 10f);
        Assert.Null(scene.ShownPanel);
    }

    [Fact]
    public void SwappingLegsKeepsWhatTheyCarryAndSelectsTheNewLegs()
    {
        var oldLegs = Object.FindObjectOfType<Legs>();
        var shoulders = Object.FindObjectOfType<Shoulders>();
        Swap<Legs>("Legs_Hv");

        var legs = Object.FindObjectOfType<Legs>();
        // This uses == rather than is null because the old legs are expected to be destroyed, and
        // Unity-style equality reports a destroyed object as null.
        Assert.True(oldLegs == null);
        Assert.Same(shoulders, On<ShoulderMount>(legs, "Shoulders_lt_frame(Clone)"));
        On<CockpitMount>(shoulders, "Cockpit_copter(Clone)");
        On<LeftWeaponMount>(shoulders, "Weapons_no_weapon(Clone)");
        On<RightWeaponMount>(shoulders, "Weapons_no_weapon(Clone)");
        Assert.Equal("Legs_Hv(Clone)", scene.SelectedPart.name);
        Assert.True(legs.GetComponent<Outline>().enabled);
    }

    [Fact]
    public void SwappingShouldersFillsTheirEmptyMountsWithDefaults()
    {
        var cockpit = Object.FindObjectOfType<Cockpit>();
        Swap<Shoulders>("Shoulders_hv_frame");

        var shoulders = On<ShoulderMount>(Object.FindObjectOfType<Legs>(), "Shoulders_hv_frame(Clone)");
        Assert.Same(cockpit, On<CockpitMount>(shoulders, "Cockpit_copter(Clone)"));
        On<LeftWeaponMount>(shoulders, "Weapons_no_weapon(Clone)");
        On<RightWeaponMount>(shoulders, "Weapons_no_weapon(Clone)");
        On<LeftShoulderMount>(shoulders, "Weapon_rockets_shoulder_none(Clone)");
        On<RightShoulderMount>(shoulders, "Weapon_rockets_shoulder_none(Clone)");
    }

    [Fact]
    public void AnUnknownPartFailsAndLeavesTheMech()
    {
        var cockpit = Object.FindObjectOfType<Cockpit>();
        scene.ClickOn(cockpit);
        // SwapPart is called directly because the panels hold no button for a name that is not a
        // part. The frame afterwards lets any pending change run before the mech is checked.
        Assert.Throws<System.ArgumentException>(() => scene.Builder.SwapPart("Cockpit_none"));
        Host.Frame();

        Assert.Same(cockpit, On<CockpitMount>(Object.FindObjectOfType<Shoulders>(), "Cockpit_copter(Clone)"));
        Assert.Same(cockpit, scene.SelectedPart);
    }
}
