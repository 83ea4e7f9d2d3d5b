using Assets.Scripts;
using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// The host's part of the builder scene: the objects, components and references that the Unity scene
/// holds, built in code.
/// </summary>
public class BuilderScene
{
    public readonly GameObject GameController;
    public readonly InputAction Select;
    public readonly InputAction Quit;
    public readonly MechBuilder Builder;

    public BuilderScene()
    {
        Host.Clear();
        GameController = new GameObject("GameController") { tag = "GameController" };
        var input = GameController.AddComponent<PlayerInput>();
        Select = input.actions.AddAction("Select");
        Quit = input.actions.AddAction("Quit");
        Builder = GameController.AddComponent<MechBuilder>();
    }
}
