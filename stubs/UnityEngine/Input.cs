// Stands in for Unity's Input System: keys W, A, S, D and the mouse, which the host sets, and actions bound to a 2D-vector composite.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.InputSystem
{
    public class ButtonControl
    {
        int pressedFrame = -1;
        public bool isPressed { get; private set; }
        public bool wasPressedThisFrame => pressedFrame == Time.frameCount;

        public void Set(bool pressed)
        {
            if (pressed && !isPressed) pressedFrame = Time.frameCount + 1;
            isPressed = pressed;
        }
    }

    public class Vector2Control
    {
        public Vector2 value;

        public Vector2 ReadValue() => value;
    }

    public class Keyboard
    {
        public static Keyboard current { get; } = new();
        readonly Dictionary<string, ButtonControl> keys = "wasd".ToDictionary(key => key.ToString(), key => new ButtonControl());

        public ButtonControl this[string path] => keys[path];
    }

    public class Mouse
    {
        public static Mouse current { get; } = new();
        public readonly Vector2Control position = new();
        public readonly ButtonControl leftButton = new();
    }

    public class InputAction
    {
        static readonly HashSet<InputAction> enabledActions = new();
        readonly List<(Vector2 direction, ButtonControl key)> parts = new();
        Vector2 value;
        public event Action<CallbackContext> performed, canceled;

        public CompositeSyntax AddCompositeBinding(string composite) => new CompositeSyntax { action = this };

        public void Enable() => enabledActions.Add(this);

        public void Disable()
        {
            enabledActions.Remove(this);
            Change(Vector2.zero);
        }

        internal static void Update()
        {
            foreach (InputAction action in enabledActions.ToList())
            {
                action.Change(action.parts.Where(part => part.key.isPressed).Aggregate(Vector2.zero, (sum, part) => sum + part.direction).normalized);
            }
        }

        void Change(Vector2 next)
        {
            if (next.x == value.x && next.y == value.y) return;
            value = next;
            (next.magnitude > 0f ? performed : canceled)?.Invoke(new CallbackContext { value = next });
        }

        public struct CallbackContext
        {
            internal object value;

            public TValue ReadValue<TValue>() where TValue : struct => (TValue)value;
        }

        // Up, Down, Left and Right, each bound to a key path such as "<Keyboard>/w".
        public struct CompositeSyntax
        {
            internal InputAction action;

            public CompositeSyntax With(string name, string binding)
            {
                Vector2 direction = name == "Up" ? new Vector2(0f, 1f) : name == "Down" ? new Vector2(0f, -1f) : name == "Left" ? new Vector2(-1f, 0f) : new Vector2(1f, 0f);
                // Only w, a, s and d exist here; any other key path throws KeyNotFoundException,
                // where Unity binds any keyboard control.
                action.parts.Add((direction, Keyboard.current[binding.Substring(binding.IndexOf('/') + 1)]));
                return this;
            }
        }
    }
}
