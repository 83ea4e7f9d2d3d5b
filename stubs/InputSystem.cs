// Stand-in for Unity's Input System and EventSystem: actions that the host presses and releases,
// PlayerInput's actions by name, the mouse position, and whether the pointer is over the UI.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public enum InputActionPhase
    {
        Started,
        Performed,
        Canceled
    }

    public class InputAction
    {
        private object value;
        private int performedFrame = -1;

        public InputAction(string name)
        {
            this.name = name;
        }

        public string name { get; }

        public event Action<CallbackContext> started;
        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        // True in the frame the action was performed in.
        public bool triggered => performedFrame == Time.frameCount;

        public TValue ReadValue<TValue>() where TValue : struct => value is TValue held ? held : default;

        // The host's part: the control is actuated or changes (started once, then performed) ...
        public void Press(object newValue)
        {
            bool starting = value == null;
            value = newValue;
            performedFrame = Time.frameCount;
            if (starting) started?.Invoke(new CallbackContext(this, InputActionPhase.Started));
            performed?.Invoke(new CallbackContext(this, InputActionPhase.Performed));
        }

        // ... or is released.
        public void Release()
        {
            value = null;
            canceled?.Invoke(new CallbackContext(this, InputActionPhase.Canceled));
        }

        public struct CallbackContext
        {
            private readonly InputAction action;

            public CallbackContext(InputAction action, InputActionPhase phase)
            {
                this.action = action;
                this.phase = phase;
            }

            public InputActionPhase phase { get; }
            public bool performed => phase == InputActionPhase.Performed;

            public TValue ReadValue<TValue>() where TValue : struct => action.ReadValue<TValue>();
        }
    }

    public class InputActionAsset : ScriptableObject
    {
        private readonly List<InputAction> actions = new List<InputAction>();

        public InputAction this[string actionNameOrId] => actions.Find(a => a.name == actionNameOrId) ?? throw new KeyNotFoundException($"Cannot find action '{actionNameOrId}'");

        public InputAction AddAction(string name)
        {
            actions.Add(new InputAction(name));
            return actions[^1];
        }
    }

    public class PlayerInput : MonoBehaviour
    {
        public InputActionAsset actions { get; } = new InputActionAsset();
    }

    public class Vector2Control
    {
        public Vector2 value;

        public Vector2 ReadValue() => value;
    }

    public class Mouse
    {
        public static Mouse current { get; } = new Mouse();

        public Vector2Control position { get; } = new Vector2Control();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        // The host tells whether the pointer is over the UI.
        public bool pointerOverUI;

        public bool IsPointerOverGameObject() => pointerOverUI;
    }
}
