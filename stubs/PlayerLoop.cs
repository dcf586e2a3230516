/*
 * Stand-in for Unity (UnityEngine), which these machines do not have: the player loop, input,
 * screen and console. PlayerLoop.Frame, PlayerLoop.Clear, Input.SetMouse and Input.SetKey are the
 * stand-in's own: the host (the example) runs frames and feeds input through them.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        // One frame: Start for the behaviours that have not started, then Update, then LateUpdate.
        public static void Frame()
        {
            foreach (var behaviour in Live())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }

            foreach (var behaviour in Live())
            {
                behaviour.Call("Update");
            }

            foreach (var behaviour in Live())
            {
                behaviour.Call("LateUpdate");
            }

            Input.wasPressed = Input.pressed;
        }

        // Empties the scene, so that a new one can be built.
        public static void Clear()
        {
            objects.Clear();
            behaviours.Clear();
            Input.pressed = Input.wasPressed = false;
            Input.keys.Clear();
        }

        private static IEnumerable<MonoBehaviour> Live()
        {
            behaviours.RemoveAll(b => b.destroyed);
            foreach (var behaviour in behaviours.ToArray())
            {
                if (!behaviour.destroyed)
                {
                    yield return behaviour;
                }
            }
        }
    }

    public static class Input
    {
        internal static bool pressed, wasPressed;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && pressed;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && pressed && !wasPressed;
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static void SetMouse(Vector3 position, bool leftButtonPressed)
        {
            mousePosition = position;
            pressed = leftButtonPressed;
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }
    }

    public enum KeyCode
    {
        W,
        A,
        S,
        D,
        UpArrow,
        DownArrow
    }

    public static class Screen
    {
        public static int width, height;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
