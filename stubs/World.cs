// Stand-in for the Unity player loop (UnityEngine): the one static world of objects, the frame
// order, coroutines, Invoke timers, destruction and scene loading, and the host's side of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class World
    {
        /// <summary>
        /// Every frame counts exactly this much unscaled time, where Unity measures the real time
        /// that has passed.
        /// </summary>
        internal const float FrameTime = 1f / 60f;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public Coroutine handle;
            public int frame;
            public double until;
            public bool realtime;
        }

        class Timer
        {
            public MonoBehaviour owner;
            public Action action;
            public double due;
            public bool realtime;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(int, int)> overlaps = new HashSet<(int, int)>();

        internal static bool building;
        internal static string activeScene = "";
        internal static string sceneToLoad;
        internal static int frame;
        internal static double time;
        internal static double realtime;
        internal static float timeScale = 1f;
        internal static float deltaTime;
        internal static float unscaledDeltaTime;
        internal static Touch[] touches = new Touch[0];
        internal static readonly List<Touch> nextTouches = new List<Touch>();
        internal static readonly HashSet<string> keys = new HashSet<string>();
        internal static readonly HashSet<string> nextKeys = new HashSet<string>();
        internal static readonly List<string> errors = new List<string>();

        internal static void Register(GameObject go)
        {
            go.bornFrame = frame;
            objects.Add(go);
        }

        internal static List<GameObject> Live() { return objects.Where(go => !go.destroyed).ToList(); }

        static IEnumerable<MonoBehaviour> Scripts(GameObject go) { return go.components.OfType<MonoBehaviour>().ToArray(); }

        internal static void Error(string message)
        {
            errors.Add(message);
            Console.Error.WriteLine("error: " + message);
        }

        // Calls a script's method by name, public or not, with the value where it takes one.
        internal static bool Call(MonoBehaviour script, string name, object value)
        {
            MethodInfo method = Find(script.GetType(), name);
            if (method == null || script.destroyed) return method != null;
            try
            {
                object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                if (method.Invoke(script, args) is IEnumerator routine && name == "Start") StartCoroutine(script, routine);
            }
            catch (TargetInvocationException e)
            {
                Error(script.GetType().Name + "." + name + ": " + e.InnerException);
            }
            return true;
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
                if (found != null) break;
            }
            methods[(type, name)] = found;
            return found;
        }

        // The object has just become active in the hierarchy (or c was added to an active one).
        internal static void Wake(GameObject go, Component only)
        {
            foreach (Component c in only == null ? go.components.ToArray() : new[] { only })
            {
                if (go.destroyed || !go.activeInHierarchy) return;
                if (c is MonoBehaviour script)
                {
                    if (!script.awoken)
                    {
                        script.awoken = true;
                        script.awokenFrame = frame;
                        Call(script, "Awake", null);
                    }
                    if (script.isEnabled && go.activeInHierarchy) Call(script, "OnEnable", null);
                }
                else if (!(c is Behaviour b) || b.isEnabled)
                {
                    c.OnEngineEnable();
                }
            }
        }

        internal static void Sleep(GameObject go)
        {
            foreach (MonoBehaviour script in Scripts(go))
            {
                StopCoroutines(script);
                if (script.awoken && script.isEnabled) Call(script, "OnDisable", null);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            if (owner.destroyed || !owner.gameObject.activeInHierarchy) return null;
            var routine = new Routine { owner = owner, steps = steps, handle = new Coroutine() };
            routines.Add(routine);
            Step(routine);
            return routine.handle;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine r in routines.Where(r => r.owner == (object)owner)) r.handle.done = true;
        }

        static void Step(Routine r)
        {
            r.frame = frame;
            try
            {
                if (!r.steps.MoveNext())
                {
                    r.handle.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                r.handle.done = true;
                Error(r.owner.GetType().Name + " coroutine: " + e);
                return;
            }
            switch (r.steps.Current)
            {
                case WaitForSeconds wait:
                    r.realtime = false;
                    r.until = time + wait.seconds;
                    break;
                case WaitForSecondsRealtime wait:
                    r.realtime = true;
                    r.until = realtime + wait.seconds;
                    break;
                // Any other yielded value, a Coroutine or WaitUntil included, waits a single
                // frame, where Unity would wait for that coroutine to end or that condition to
                // hold.
                default:
                    r.realtime = false;
                    r.until = 0;
                    break;
            }
        }

        internal static void After(float seconds, bool real, MonoBehaviour owner, Action action)
        {
            timers.Add(new Timer { owner = owner, action = action, realtime = real, due = (real ? realtime : time) + seconds });
        }

        internal static void CancelInvokes(MonoBehaviour owner)
        {
            timers.RemoveAll(t => t.owner == (object)owner);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            if (t <= 0f) doomed.Add(obj);
            else After(t, false, null, () => doomed.Add(obj));
        }

        /// <summary>
        /// No script hears OnDestroy here, where Unity sends it to every destroyed script that has
        /// awoken.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (GameObject part in go.Subtree())
                {
                    if (part.activeInHierarchy) Sleep(part);
                }
                foreach (GameObject part in go.Subtree())
                {
                    part.destroyed = true;
                    foreach (Component c in part.components) c.destroyed = true;
                }
                go.transform.parent?.children.Remove(go.transform);
                objects.RemoveAll(o => o.destroyed);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour script)
                {
                    StopCoroutines(script);
                    if (script.awoken && script.isEnabled && script.gameObject.activeInHierarchy) Call(script, "OnDisable", null);
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                // Any other object, a Transform included, is only flagged as destroyed, where
                // Unity refuses to destroy a Transform and logs an error.
                obj.destroyed = true;
            }
        }

        // Copies a prefab or scene object: the fields Unity serializes, inner references re-pointed.
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            // The copy's root is always made active, where Unity's clone keeps the original's
            // active state.
            copy.active = true;
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
            {
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            }
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            if (!building)
            {
                foreach (GameObject go in copy.Subtree())
                {
                    if (go.activeInHierarchy) Wake(go, null);
                }
            }
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, map).transform.parentTransform = copy.transform;
                copy.transform.children.Add(((GameObject)map[child.gameObject]).transform);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engine = from.GetType().Assembly == typeof(Object).Assembly;
            if (from is Behaviour b) ((Behaviour)to).isEnabled = b.isEnabled;
            if (from is RectTransform rect) ((RectTransform)to).sizeDelta = rect.sizeDelta;
            if (from is Transform t)
            {
                to.transform.localPosition = t.localPosition;
                to.transform.localScale = t.localScale;
                to.transform.rotation = t.rotation;
                return;
            }
            for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (engine || Serialized(f)) f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static bool Serialized(FieldInfo f)
        {
            return (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Array array:
                    Array copy = (Array)array.Clone();
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                    return copy;
            }
            Type type = value.GetType();
            if (type.IsClass && type != typeof(string) && type.IsDefined(typeof(SerializableAttribute)) && !(value is Delegate))
            {
                object copy = Activator.CreateInstance(type, true);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    f.SetValue(copy, CopyValue(f.GetValue(value), map));
                }
                return copy;
            }
            return value;
        }

        /// <summary>
        /// The old roots are destroyed and activeScene changes before the name is checked, so an
        /// unknown name leaves an emptied world, where Unity keeps the current scene.
        /// </summary>
        internal static void Build(string scene)
        {
            foreach (GameObject go in Live().Where(go => go.transform.parent == null && !go.kept)) DestroyNow(go);
            activeScene = scene;
            if (!builders.TryGetValue(scene, out Action build))
            {
                Error("no scene named " + scene);
                return;
            }
            int first = objects.Count;
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.Skip(first).ToArray())
            {
                if (go.activeInHierarchy) Wake(go, null);
            }
            Host.OnSceneLoaded(scene);
        }

        /// <summary>
        /// Physics and trigger messages come after Update, coroutines and timers here, where Unity
        /// steps physics before Update; no FixedUpdate or LateUpdate is ever called.
        /// </summary>
        internal static void Frame()
        {
            frame++;
            unscaledDeltaTime = FrameTime;
            deltaTime = FrameTime * timeScale;
            realtime += unscaledDeltaTime;
            time += deltaTime;
            touches = nextTouches.ToArray();
            nextTouches.Clear();
            keys.Clear();
            keys.UnionWith(nextKeys);
            nextKeys.Clear();

            StartScripts();
            foreach (GameObject go in Live())
            {
                foreach (MonoBehaviour script in Scripts(go))
                {
                    if (script.started && script.isEnabled && go.activeInHierarchy && !script.destroyed) Call(script, "Update", null);
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (r.handle.done || r.owner.destroyed || r.frame == frame) continue;
                if (r.until > 0 && (r.realtime ? realtime : time) < r.until - 1e-6) continue;
                Step(r);
            }
            routines.RemoveAll(r => r.handle.done || r.owner.destroyed);
            foreach (Timer timer in timers.ToArray())
            {
                if ((timer.realtime ? realtime : time) < timer.due - 1e-6) continue;
                timers.Remove(timer);
                if (timer.owner is null || !timer.owner.destroyed) timer.action();
            }
            PhysicsStep();
            foreach (Animator animator in Live().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Animator>()).ToArray())
            {
                animator.Step();
            }
            foreach (Object obj in doomed.ToArray()) DestroyNow(obj);
            doomed.Clear();
            touches = new Touch[0];
            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                Build(scene);
            }
        }

        static void StartScripts()
        {
            foreach (GameObject go in Live())
            {
                foreach (MonoBehaviour script in Scripts(go))
                {
                    if (script.awoken && !script.started && script.awokenFrame < frame && script.isEnabled && go.activeInHierarchy && !script.destroyed)
                    {
                        script.started = true;
                        Call(script, "Start", null);
                    }
                }
            }
        }

        /// <summary>
        /// Only OnTriggerEnter2D is sent, never the stay or exit messages or any collision message,
        /// and no Rigidbody2D is needed on either object, where Unity requires one for trigger
        /// messages.
        /// </summary>
        static void PhysicsStep()
        {
            List<GameObject> live = Live().Where(go => go.activeInHierarchy).ToList();
            foreach (Rigidbody2D body in live.SelectMany(go => go.components.OfType<Rigidbody2D>()).ToArray())
            {
                body.Step(deltaTime);
            }
            List<Collider2D> colliders = live.Where(go => go.bornFrame < frame)
                .SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.isEnabled).ToList();
            var now = new HashSet<(int, int)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    var key = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
                    now.Add(key);
                    if (!overlaps.Contains(key)) entered.Add((a, b));
                }
            }
            overlaps = now;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                if (Touching(a, b)) a.gameObject.SendMessage("OnTriggerEnter2D", b, SendMessageOptions.DontRequireReceiver);
                if (Touching(a, b)) b.gameObject.SendMessage("OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
            }
        }

        static bool Touching(Collider2D a, Collider2D b)
        {
            return a != null && b != null && a.isEnabled && b.isEnabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy;
        }

        internal static RaycastHit2D Raycast(Vector2 point, int mask)
        {
            foreach (GameObject go in Live().Where(go => go.activeInHierarchy && (mask & (1 << go.layer)) != 0))
            {
                foreach (Collider2D c in go.components.OfType<Collider2D>())
                {
                    if (c.isEnabled && c.Holds(point)) return new RaycastHit2D { collider = c, point = point };
                }
            }
            return new RaycastHit2D();
        }

        internal static void Quit()
        {
            // Quitting only raises the flag: nothing is torn down, Host.Frame still runs frames,
            // and only Host.Run stops.
            Host.quitRequested = true;
            foreach (GameObject go in Live()) foreach (MonoBehaviour script in Scripts(go)) Call(script, "OnApplicationQuit", null);
        }

        internal static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            routines.Clear();
            timers.Clear();
            doomed.Clear();
            overlaps.Clear();
            errors.Clear();
            nextTouches.Clear();
            nextKeys.Clear();
            keys.Clear();
            activeScene = "";
            sceneToLoad = null;
            building = false;
            frame = 0;
            time = realtime = 0;
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = 0f;
            Host.quitRequested = false;
            GoogleMobileAds.Api.RewardBasedVideoAd.instance = null;
            Advertisements.Advertisement.ready = true;
            Advertisements.Advertisement.result = Advertisements.ShowResult.Finished;
        }

        internal static void Register(string scene, Action build) { builders[scene] = build; }
    }

    /// <summary>
    /// The host's side of the stand-in (not Unity's API): what the Unity player would do.
    /// </summary>
    public static class Host
    {
        internal static bool quitRequested;

        /// <summary>True once Application.Quit has been called.</summary>
        public static bool QuitRequested { get { return quitRequested; } }

        /// <summary>Errors the scripts raised or sent (a message with no receiver), in order.</summary>
        public static IReadOnlyList<string> Errors { get { return World.errors; } }

        public static void RegisterScene(string name, Action build) { World.Register(name, build); }

        /// <summary>Hears the name of each scene once it is built and awake.</summary>
        public static event Action<string> SceneLoaded;

        internal static void OnSceneLoaded(string scene) { SceneLoaded?.Invoke(scene); }

        /// <summary>Loads a scene at once, as the player does with its first scene.</summary>
        public static void LoadScene(string name) { World.Build(name); }

        /// <summary>A prefab asset: instantiated by the scripts, itself out of the scene.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name) { template = true }; }

        public static void Frame() { World.Frame(); }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / World.FrameTime) && !quitRequested; i++) World.Frame();
        }

        /// <summary>
        /// Each touch is seen in the next frame alone, in phase Began, and no Moved or Ended phase
        /// follows, unlike a touch in Unity.
        /// </summary>
        public static void Touch(float x, float y) { World.nextTouches.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began }); }

        public static void Key(string name) { World.nextKeys.Add(name); }

        /// <summary>Ends the game as the player does: scripts hear OnApplicationQuit.</summary>
        public static void Quit() { World.Quit(); }

        public static void Reset() { World.Reset(); }
    }
}
