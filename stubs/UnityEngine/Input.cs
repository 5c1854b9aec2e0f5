// Stand-in for UnityEngine.Input and KeyCode (not Unity): keys and mouse button 0 are set by the host
// (Host.PressKey, Host.SetMouse); a pressed key is "down" during the next frame only.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static bool heldRequest, held, heldBefore;
        public static Vector3 mousePosition { get; internal set; }

        internal static void BeginFrame()
        {
            down = pressed; pressed = new HashSet<KeyCode>();
            heldBefore = held; held = heldRequest;
        }
        internal static void Clear()
        {
            pressed.Clear(); down.Clear();
            heldRequest = held = heldBefore = false;
            mousePosition = Vector3.zero;
        }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// This gives the same result as GetKeyDown, so a key counts as held only in the frame
        /// after PressKey. Unity's GetKey stays true for every frame the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && held && !heldBefore; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !held && heldBefore; }
    }
}
