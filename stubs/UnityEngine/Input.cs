// Stand-in for the Unity engine: input. The host sets the coming frame's touch, key and mouse
// button through Engine; they hold for that one frame.
namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        internal static Touch? touch;
        internal static KeyCode key;
        internal static bool mouseDown;
        internal static bool mouseUp;
        internal static Vector3 mouse;

        internal static void Clear()
        {
            touch = null;
            key = KeyCode.None;
            mouseDown = false;
            mouseUp = false;
        }

        public static int touchCount { get { return touch.HasValue ? 1 : 0; } }

        public static Touch GetTouch(int index)
        {
            if (!touch.HasValue || index != 0) throw new System.ArgumentException("Index out of bounds.");
            return touch.Value;
        }

        public static bool GetKeyDown(KeyCode k) { return k != KeyCode.None && key == k; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

        /// <summary>Stays where the last mouse event put it.</summary>
        public static Vector3 mousePosition { get { return mouse; } }
    }
}
