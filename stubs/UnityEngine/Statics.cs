// Stands in for Unity's engine, which can't run here: time, input, saved values, the console,
// the cursor, physics queries and scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// deltaTime and time are scaled by timeScale; a frame is 1/60 s.
    /// </summary>
    public static class Time
    {
        public static float deltaTime, smoothDeltaTime, time, timeScale = 1;
    }

    public enum KeyCode
    {
        A, D, E, G, M, O, S, V, W, Space, Tab, Escape, LeftShift, F3, Mouse0
    }

    /// <summary>
    /// What the host holds this frame against the last; mouse button 0 is KeyCode.Mouse0.
    /// </summary>
    public static class Input
    {
        internal static HashSet<KeyCode> now = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
        internal static float mouseX, mouseY;

        // The cursor is locked to the centre of the screen.
        public static Vector3 mousePosition => Vector3.zero;

        public static bool GetKey(KeyCode key) => now.Contains(key);

        public static bool GetKey(string name) => GetKey(Enum.Parse<KeyCode>(name, true));

        public static bool GetKeyDown(KeyCode key) => now.Contains(key) && !last.Contains(key);

        public static bool GetKeyUp(KeyCode key) => !now.Contains(key) && last.Contains(key);

        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);

        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Mouse X": return mouseX;
                case "Mouse Y": return mouseY;
                case "Horizontal": return (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0);
                case "Vertical": return (GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.S) ? 1 : 0);
                default: return 0;
            }
        }
    }

    /// <summary>
    /// Saved values in memory; an unset key reads 0.
    /// </summary>
    public static class PlayerPrefs
    {
        public static int GetInt(string key) => Engine.Prefs.GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            Engine.Prefs[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        // Ends the host.
        public static void Quit()
        {
            Engine.Quit = true;
        }
    }

    public static class Screen
    {
        public static bool lockCursor;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Engine.Raycast(ray, out hitInfo, maxDistance);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene changes at the end of the frame, through the builder the host registered.
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}
