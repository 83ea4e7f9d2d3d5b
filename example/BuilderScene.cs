using System;
using System.Reflection;
using Assets.Scripts;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;

/// <summary>
/// The host's part of the builder scene: the objects, components and references that the Unity scene
/// holds, built in code, and the input that a player gives it.
/// </summary>
public class BuilderScene
{
    public readonly GameObject GameController;
    public readonly InputAction Select;
    public readonly InputAction Quit;
    public readonly MechBuilder Builder;
    public readonly Camera Camera;

    public BuilderScene()
    {
        Host.Clear();
        GameController = new GameObject("GameController") { tag = "GameController" };
        var input = GameController.AddComponent<PlayerInput>();
        Select = input.actions.AddAction("Select");
        Quit = input.actions.AddAction("Quit");
        Builder = GameController.AddComponent<MechBuilder>();

        // Where MechBuilderCameraControler leaves it: 7 back from its target, looking at it.
        var cameraObject = new GameObject("Main Camera") { tag = "MainCamera" };
        cameraObject.transform.position = new Vector3(0f, 3f, -7f);
        Camera = cameraObject.AddComponent<Camera>();
        EventSystem.current = new GameObject("EventSystem").AddComponent<EventSystem>();

        InvokeEvents(Select, Builder.OnSelect);
    }

    public Part SelectedPart => (Part)typeof(MechBuilder).GetField("selectedPart", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Builder);

    // A mouse click at a screen point: Select is pressed and released there.
    public void Click(float x, float y, bool overUI = false)
    {
        Mouse.current.position.value = new Vector2(x, y);
        EventSystem.current.pointerOverUI = overUI;
        Tap(Select);
    }

    public void ClickOn(Component target)
    {
        var point = Camera.WorldToScreenPoint(target.transform.position);
        Click(point.x, point.y);
    }

    public static void Tap(InputAction action)
    {
        action.Press(1f);
        action.Release();
    }

    // PlayerInput in "Invoke Unity Events" mode: each phase of the action calls the handler.
    private static void InvokeEvents(InputAction action, Action<InputAction.CallbackContext> handler)
    {
        action.started += handler;
        action.performed += handler;
        action.canceled += handler;
    }
}
