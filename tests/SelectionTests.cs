/*
 * Counts the builder's PartSelected and PartDeselected events while clicks land on parts, on
 * nothing or over UI, and checks that only the selected part has its Outline enabled. A last test
 * expects one Application.quitting call from a quit tap.
 */
using Assets.Scripts.Parts;
using UnityEngine;
using Xunit;

public class SelectionTests
{
    private readonly BuilderScene scene = new BuilderScene();
    private int selections;
    private int deselections;
    private Part lastSelected;

    public SelectionTests()
    {
        Host.Frame();
        // The handlers are subscribed only after the first frame, so the counts start at zero in
        // each test whatever the build raises.
        scene.Builder.PartSelected += (sender, args) => { selections++; lastSelected = args.Part; };
        scene.Builder.PartDeselected += (sender, args) => deselections++;
    }

    private static bool Outlined(Component part) => part.GetComponent<Outline>().enabled;

    [Fact]
    public void OneClickSelectsOncePartAloneOutlined()
    {
        var cockpit = Object.FindObjectOfType<Cockpit>();
        scene.ClickOn(cockpit);
        Assert.Equal(1, selections);
        Assert.Same(cockpit, lastSelected);
        Assert.Same(cockpit, scene.SelectedPart);
        Assert.True(Outlined(cockpit));

        var legs = Object.FindObjectOfType<Legs>();
        // The click hits a child object of the legs, yet the legs Part is what gets selected.
        scene.ClickOn(legs.transform.GetChild(0));
        Assert.Same(legs, lastSelected);
        Assert.True(Outlined(legs));
        Assert.False(Outlined(cockpit));
    }

    [Fact]
    public void ClickOverTheUiIsIgnoredAndOnNothingDeselects()
    {
        var cockpit = Object.FindObjectOfType<Cockpit>();
        scene.ClickOn(cockpit);
        scene.Click(10f, 10f, overUI: true);
        Assert.Same(cockpit, scene.SelectedPart);
        Assert.Equal(0, deselections);

        scene.Click(10f, 10f);
        Assert.Null(scene.SelectedPart);
        Assert.False(Outlined(cockpit));
        Assert.Equal(1, deselections);
    }

    [Fact]
    public void QuitTriggeredInAFrameRaisesQuitting()
    {
        int quits = 0;
        System.Action onQuit = () => quits++;
        Application.quitting += onQuit;
        try
        {
            BuilderScene.Tap(scene.Quit, 1f);
            Host.Frame();
            // Two frames run, yet quits must be 1, so the quit is raised once and not on every
            // later frame.
            Host.Frame();
            Assert.Equal(1, quits);
        }
        finally
        {
            Application.quitting -= onQuit;
        }
    }
}
