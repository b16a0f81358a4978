// Stand-in for Unity's Input, Touch and TouchPhase: one finger (= mouse button 0) and keys, fed by the player.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Vector3 mouse;
        static Vector3 lastMouse;
        static bool held, down, up;
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        static Input()
        {
            Host.FrameEnded += EndFrame;
        }

        // One-frame states end with the frame.
        static void EndFrame()
        {
            down = false;
            up = false;
            keysDown.Clear();
            lastMouse = mouse;
        }

        /// <summary>Moves the mouse (and the held finger) to a screen position.</summary>
        public static void SetMouse(Vector2 pos)
        {
            mouse = new Vector3(pos.x, pos.y, 0f);
        }

        /// <summary>Holds or releases mouse button 0, which is also touch 0.</summary>
        public static void Press(bool isDown)
        {
            if (isDown == held)
                return;
            held = isDown;
            if (isDown)
                down = true;
            else
                up = true;
        }

        /// <summary>Makes GetKeyDown(k) true for this frame.</summary>
        public static void PressKey(KeyCode k)
        {
            keysDown.Add(k);
        }

        public static Vector3 mousePosition { get { return mouse; } }

        public static Vector3 acceleration { get { return Vector3.zero; } }

        public static bool GetMouseButton(int button) { return button == 0 && held; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        // No input axes or buttons are set up.
        public static bool GetButton(string buttonName) { return false; }

        public static int touchCount { get { return held || up ? 1 : 0; } }

        public static Touch GetTouch(int index)
        {
            TouchPhase phase = up ? TouchPhase.Ended
                : down ? TouchPhase.Began
                : mouse != lastMouse ? TouchPhase.Moved : TouchPhase.Stationary;
            return new Touch
            {
                fingerId = 0,
                position = new Vector2(mouse.x, mouse.y),
                deltaPosition = down ? new Vector2(0f, 0f) : new Vector2(mouse.x - lastMouse.x, mouse.y - lastMouse.y),
                phase = phase,
            };
        }
    }
}
