using System;
using System.Linq;
using Assets.Scripts;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;

/// <summary>
/// The host's part of the builder scene: the objects, components and references that the Unity scene
/// holds, built in code, and the input that a player gives it.
/// </summary>
public class BuilderScene
{
    public static readonly Vector3 CameraTarget = new Vector3(0f, 3f, 0f);

    public readonly GameObject GameController;
    public readonly InputAction Select;
    public readonly InputAction Quit;
    public readonly InputAction Move;
    public readonly InputAction Rotate;
    public readonly MechBuilder Builder;
    public readonly Animator Animator;
    public readonly Camera Camera;
    public readonly GameObject Wheel;
    public readonly Camera IconCamera;
    public readonly IconMaker Icons;
    public readonly MechBuilderUIManager Menus;
    // The menus of legs, shoulders, cockpits, weapons and shoulder rockets.
    public readonly GameObject[] Panels;

    public BuilderScene()
    {
        Host.Clear();
        GameController = new GameObject("GameController") { tag = "GameController" };
        var input = GameController.AddComponent<PlayerInput>();
        Select = input.actions.AddAction("Select");
        Quit = input.actions.AddAction("Quit");
        Move = input.actions.AddAction("Move");
        Rotate = input.actions.AddAction("Rotate");
        Builder = GameController.AddComponent<MechBuilder>();
        Animator = GameController.AddComponent<Animator>();
        GameController.AddComponent<Movement>();

        // Where MechBuilderCameraControler leaves it: 7 back from its target, looking at it.
        var cameraObject = new GameObject("Main Camera") { tag = "MainCamera" };
        cameraObject.transform.position = CameraTarget + new Vector3(0f, 0f, -7f);
        Camera = cameraObject.AddComponent<Camera>();
        var orbit = cameraObject.AddComponent<MechBuilderCameraControler>();
        Host.Set(orbit, "target", CameraTarget);
        EventSystem.current = new GameObject("EventSystem").AddComponent<EventSystem>();

        InvokeEvents(Select, Builder.OnSelect);
        InvokeEvents(Rotate, orbit.OnRotate);

        Wheel = new GameObject("Wheel");
        Wheel.transform.position = new Vector3(2f, 0.4f, -1f);
        Wheel.AddComponent<Roll_Wheels>().wheelDiameter = 0.8f;

        // As an icon scene holds it: an IconMaker with a camera of its own, and no item set.
        IconCamera = new GameObject("Icon Camera").AddComponent<Camera>();
        IconCamera.pixelWidth = 640;
        IconCamera.pixelHeight = 480;
        Icons = new GameObject("IconMaker").AddComponent<IconMaker>();
        Host.Set(Icons, "cam", IconCamera);
        Host.Set(Icons, "rotation", new Vector3(0f, 150f, 0f));

        // The button prefab is an asset: it is kept under an inactive holder, out of sight.
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        var buttonPrefab = new GameObject("PartButton");
        buttonPrefab.transform.SetParent(prefabs.transform);
        buttonPrefab.AddComponent<Image>();
        buttonPrefab.AddComponent<Button>();
        var label = new GameObject("Text");
        label.transform.SetParent(buttonPrefab.transform);
        label.AddComponent<TextMeshProUGUI>().text = "Button";

        var canvas = new GameObject("Canvas");
        Menus = canvas.AddComponent<MechBuilderUIManager>();
        Host.Set(Menus, "mechBuilder", Builder);
        Host.Set(Menus, "buttonPrefab", buttonPrefab);
        Panels = new[] { "legListPannel", "shouldersListPannel", "cockpitListPannel", "weaponListPannel", "shoulderRocketsListPannel" }.Select(field =>
        {
            var panel = new GameObject(field);
            panel.transform.SetParent(canvas.transform);
            panel.SetActive(false);
            Host.Set(Menus, field, panel);
            return panel;
        }).ToArray();
    }

    // The wheel's turn about its x axis, in 0..360 degrees.
    public double WheelTurn => (2.0 * Math.Atan2(Wheel.transform.rotation.x, Wheel.transform.rotation.w) * 180.0 / Math.PI + 360.0) % 360.0;

    // Fails when more than one is shown.
    public GameObject ShownPanel => Panels.SingleOrDefault(p => p.activeSelf);

    public Part SelectedPart => (Part)Host.Get(Builder, "selectedPart");
    public GameObject IconItem => (GameObject)Host.Get(Icons, "item");

    // A mouse click at a screen point: Select is pressed and released there.
    public void Click(float x, float y, bool overUI = false)
    {
        Mouse.current.position.value = new Vector2(x, y);
        EventSystem.current.pointerOverUI = overUI;
        Tap(Select, 1f);
    }

    public void ClickOn(Component target)
    {
        var point = Camera.WorldToScreenPoint(target.transform.position);
        Click(point.x, point.y);
    }

    // A click on the shown menu button of a part: the mouse fires Select over the UI, then the button's onClick.
    public bool ClickButton(string partName)
    {
        var button = Menus.GetButtons().Find(b => b.name == partName + "_Button" && b.gameObject.activeInHierarchy);
        if (button == null) return false;
        Click(Mouse.current.position.value.x, Mouse.current.position.value.y, overUI: true);
        button.onClick.Invoke();
        return true;
    }

    // The control is actuated and released.
    public static void Tap(InputAction action, object value)
    {
        action.Press(value);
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
