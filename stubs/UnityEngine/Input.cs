// Stand-in for the Unity engine: the mouse, as the engine reads it once a frame.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition;
        static bool held, wasHeld;
        static Vector3 hostPosition;
        static bool hostHeld;

        // The host's side: where the mouse is and whether the left button is held.
        public static void SetMouse(Vector3 position, bool leftButtonHeld)
        {
            hostPosition = position;
            hostHeld = leftButtonHeld;
        }

        internal static void NextFrame()
        {
            wasHeld = held;
            held = hostHeld;
            mousePosition = hostPosition;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && held && !wasHeld;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !held && wasHeld;
        }
    }
}
