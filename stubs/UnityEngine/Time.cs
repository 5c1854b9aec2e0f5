// Stand-in for UnityEngine.Time (not Unity): driven by Host.Frame, not by the wall clock.
namespace UnityEngine
{
    public static class Time
    {
        internal static float frameDelta, unscaledDelta;
        internal static bool inFixedStep;
        // Inside FixedUpdate and WaitForFixedUpdate resumptions, deltaTime is the fixed step, as in Unity.
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
        public static float unscaledDeltaTime { get { return unscaledDelta; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float time { get { return (float)Engine.time; } }
        public static float realtimeSinceStartup { get { return (float)Engine.realtime; } }
    }
}
