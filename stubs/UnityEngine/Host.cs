// The host's side (not a Unity API, and not Unity): what the Unity player does around the scripts. Scenes and
// prefabs are registered by the host, frames are run with a given delta, input and screen are set, and Reset
// clears everything between runs. Engine below is the stand-in's frame loop and script lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static void RegisterScene(string name, Action build) { Engine.scenes[name] = build; }
        public static void RegisterPrefab(string resourcesPath, Object asset) { Engine.prefabs[resourcesPath] = asset; }

        // While open, every new GameObject is an asset (a prefab): outside any scene, no callbacks.
        public static IDisposable BuildingAssets() { Engine.assetDepth++; return new AssetScope(); }
        sealed class AssetScope : IDisposable
        {
            bool closed;
            public void Dispose() { if (!closed) { closed = true; Engine.assetDepth--; } }
        }

        public static void LoadScene(string name) { Engine.LoadSceneNow(name); }
        public static void Frame(float deltaTime = 1f / 60f) { Engine.Frame(deltaTime); }
        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            for (double t = 0; t < seconds - 1e-6; t += deltaTime) Engine.Frame(deltaTime);
        }

        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void PressKey(KeyCode key) { Input.pressed.Add(key); }
        public static void SetMouse(bool held, Vector3 position) { Input.heldRequest = held; Input.mousePosition = position; }

        public static string PlayerPrefsPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RagdollGame", "PlayerPrefs.json");

        public static void Reset()
        {
            foreach (GameObject go in Engine.objects.ToArray())
                if (!go.destroyed && go.tf.parentT == null) Engine.DestroyNow(go);
            Engine.objects.Clear(); Engine.behaviours.Clear(); Engine.coroutines.Clear(); Engine.timers.Clear();
            Engine.toDestroy.Clear(); Engine.scenes.Clear(); Engine.prefabs.Clear(); Engine.cameras.Clear(); Engine.bodies.Clear();
            Engine.building = null; Engine.assetDepth = 0; Engine.pendingScene = null;
            Engine.time = Engine.realtime = Engine.fixedAcc = 0; Engine.frame = 0;
            Time.frameDelta = Time.unscaledDelta = 0; Time.timeScale = 1; Time.fixedDeltaTime = 0.02f;
            Input.Clear(); SetScreen(1080, 1920);
            Random.rng = new System.Random(0);
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    internal static class Engine
    {
        internal sealed class Timer { public MonoBehaviour owner; public string method; public Object target; public double due; }

        internal static readonly List<GameObject> objects = new List<GameObject>();          // creation order
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>(); // scene scripts, creation order
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Camera> cameras = new List<Camera>();
        internal static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        internal static List<GameObject> building;   // objects made while a scene is built
        internal static int assetDepth;
        internal static long seq, frame, stamp;
        internal static double time, realtime, fixedAcc;
        internal static string pendingScene;
        const double Eps = 1e-5;

        internal static void Check(Object o)
        {
            if (o.destroyed) throw new MissingReferenceException("The object of type '" + o.GetType().Name + "' has been destroyed but you are still trying to access it.");
        }

        internal static void Register(GameObject go)
        {
            go.isAsset = assetDepth > 0;
            if (!go.isAsset && building != null) { go.pending = true; building.Add(go); }
            objects.Add(go);
            foreach (Component c in go.components)
                if (c is MonoBehaviour b) { b.order = ++seq; if (!go.isAsset) behaviours.Add(b); }
        }

        // ---- script calls (private methods too), exceptions logged as Unity logs them ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static MethodInfo Find(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == args && !mi.ContainsGenericParameters) { m = mi; break; }
            return methods[(type, name, args)] = m;
        }
        internal static object Call(MonoBehaviour b, string name, object value, bool lifecycle)
        {
            MethodInfo m = Find(b.GetType(), name, 0);
            if (!lifecycle && (value != null || m == null)) m = Find(b.GetType(), name, 1) ?? m;
            if (m == null) return null;
            try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }

        // ---- lifecycle ----
        internal static void Wake(MonoBehaviour b)
        {
            if (b.awoken || b.destroyed) return;
            b.awoken = true;
            Call(b, "Awake", null, true);
        }
        internal static void Enable(MonoBehaviour b)
        {
            if (b.isOn || !b.awoken || b.destroyed || !b._enabled || !b.go.activeInHierarchy) return;
            b.isOn = true;
            Call(b, "OnEnable", null, true);
        }
        internal static void Disable(MonoBehaviour b)
        {
            if (!b.isOn) return;
            b.isOn = false;
            Call(b, "OnDisable", null, true);
        }
        static List<GameObject> Tree(GameObject go, bool activeOnly, List<GameObject> list = null)
        {
            list = list ?? new List<GameObject>();
            list.Add(go);
            foreach (Transform c in go.tf.children.ToArray())
                if (!activeOnly || c.go.activeSelf) Tree(c.go, activeOnly, list);
            return list;
        }
        internal static void Activated(GameObject go)
        {
            foreach (GameObject g in Tree(go, true))
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour b && g.activeInHierarchy) { Wake(b); Enable(b); }
        }
        internal static void Deactivated(GameObject go)
        {
            foreach (GameObject g in Tree(go, true))
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour b) { Disable(b); b.StopAllCoroutines(); }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                List<GameObject> tree = Tree(go, false);
                foreach (GameObject g in tree) foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour b) Disable(b);
                foreach (GameObject g in tree) foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour b && b.awoken && !b.destroyed) Call(b, "OnDestroy", null, true);
                foreach (GameObject g in tree) { foreach (Component c in g.components) Kill(c); g.destroyed = true; }
                go.tf.SetParentRaw(null);
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c)
            {
                if (c is MonoBehaviour b) { Disable(b); if (b.awoken) Call(b, "OnDestroy", null, true); }
                Kill(c);
                c.go.components.Remove(c);
            }
            else o.destroyed = true;
        }
        static void Kill(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour b) { b.StopAllCoroutines(); timers.RemoveAll(t => t.owner == b); }
        }
        static void Sweep()
        {
            objects.RemoveAll(g => g.destroyed); behaviours.RemoveAll(b => b.destroyed);
            coroutines.RemoveAll(c => c.done); cameras.RemoveAll(c => c.destroyed); bodies.RemoveAll(r => r.destroyed);
        }

        internal static void LoadSceneNow(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered by the host.");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && !go.isAsset && go.tf.parentT == null && !go.dontDestroy) DestroyNow(go);
            Sweep();
            var made = new List<GameObject>();
            building = made;
            try { build(); }
            finally { building = null; }
            foreach (GameObject g in made) g.pending = false;
            foreach (GameObject g in made)
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour b && !g.destroyed && g.activeInHierarchy) { Wake(b); Enable(b); }
        }

        // ---- coroutines ----
        internal static Coroutine StartRoutine(MonoBehaviour b, IEnumerator routine, string name)
        {
            if (!b.go.activeInHierarchy || !b.go.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + b.go.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { routine = routine, owner = b, methodName = name };
            b.routines.Add(co);
            coroutines.Add(co);
            Step(co);
            return co;
        }
        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                bool more;
                try { more = co.routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; }
                if (co.done) return;
                if (!more) { Finish(co); return; }
                object y = co.routine.Current;
                co.wait = y; co.frame = frame; co.stamp = stamp;
                if (y is WaitForSeconds ws) co.until = time + ws.seconds;
                else if (y is WaitForSecondsRealtime wr) co.until = realtime + wr.seconds;
                else if (y is Coroutine || y is IEnumerator)
                {
                    Coroutine child = y as Coroutine ?? StartRoutine(co.owner, (IEnumerator)y, null);
                    if (child == null || child.done) continue;
                    child.parent = co;
                    co.wait = child;
                }
                return;
            }
        }
        static void Finish(Coroutine co)
        {
            co.done = true;
            co.owner.routines.Remove(co);
            if (co.parent != null && !co.parent.done && co.parent.wait == co) Step(co.parent);
        }
        internal static void Stop(Coroutine co)
        {
            co.done = true;
            co.owner.routines.Remove(co);
        }
        static bool ReadyAfterUpdate(Coroutine c)
        {
            if (c.done || c.frame >= frame) return false;
            switch (c.wait)
            {
                case WaitForSeconds _: return time >= c.until - Eps;
                case WaitForSecondsRealtime _: return realtime >= c.until - Eps;
                case WaitForFixedUpdate _: case WaitForEndOfFrame _: case Coroutine _: return false;
                default: return true;   // null or any other value: the next frame
            }
        }
        static void ResumeWaiting<T>()
        {
            long s = ++stamp;
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.wait is T && c.stamp < s) Step(c);
        }

        static void Each(string method, bool needStarted)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.isOn && !b.destroyed && (b.started || !needStarted)) Call(b, method, null, true);
        }

        // ---- one frame ----
        internal static void Frame(float dt)
        {
            // Destroy / LoadScene called by the host between frames belong to the frame before (as a UI
            // click inside Unity's frame would), so they take effect before this frame runs.
            EndOfFrame();
            frame++;
            realtime += dt;
            Time.unscaledDelta = dt;
            Time.frameDelta = dt * Time.timeScale;
            time += Time.frameDelta;
            Input.BeginFrame();

            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.isOn && !b.started && !b.destroyed)
                {
                    b.started = true;
                    if (Call(b, "Start", null, true) is IEnumerator e) StartRoutine(b, e, null);
                }

            // The accumulator has no cap, so one long frame runs every fixed step it covers. For
            // example, dt 0.1 at timeScale 1 with fixedDeltaTime 0.02 gives five FixedUpdate
            // passes, while Unity first limits a frame's time to Time.maximumDeltaTime.
            fixedAcc += Time.frameDelta;
            while (Time.fixedDeltaTime > 0 && fixedAcc >= Time.fixedDeltaTime - 1e-6)
            {
                fixedAcc -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                try
                {
                    Each("FixedUpdate", true);
                    foreach (Rigidbody2D rb in bodies.ToArray())
                        if (!rb.destroyed && rb.simulated && rb.go.IsLive && rb.go.activeInHierarchy)
                        {
                            // Bodies move by their velocity and angular velocity alone, with no
                            // gravity, drag or collisions, unlike Unity's 2D physics.
                            rb.go.tf.position = rb.go.tf.position + (Vector3)(rb.velocity * Time.fixedDeltaTime);
                            if (rb.angularVelocity != 0) rb.go.tf.Rotate(0, 0, rb.angularVelocity * Time.fixedDeltaTime);
                        }
                    ResumeWaiting<WaitForFixedUpdate>();
                }
                finally { Time.inFixedStep = false; }
            }

            Each("Update", true);
            foreach (Coroutine c in coroutines.ToArray()) if (ReadyAfterUpdate(c)) Step(c);
            foreach (Timer t in timers.ToArray())
            {
                if (time < t.due - Eps || !timers.Remove(t)) continue;
                if ((object)t.target != null) Object.Destroy(t.target);
                else if (!t.owner.destroyed) Call(t.owner, t.method, null, false);
            }
            Each("LateUpdate", true);
            ResumeWaiting<WaitForEndOfFrame>();
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            while (toDestroy.Count > 0)
            {
                Object[] list = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object o in list) DestroyNow(o);
            }
            Sweep();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadSceneNow(name);
            }
        }
    }
}
