// Stand-in for Unity's engine (UnityEngine), so that the game's scripts run without Unity.
// It is no renderer and no physics engine: it keeps the scene's objects, runs the player loop
// (scene loads, Awake/OnEnable/Start/Update/LateUpdate/OnGUI, coroutines, destroys), records what
// the GUI draws and takes the player's input from the host. Engine is the host's side of it, a
// class that real Unity does not have: the example and the tests use it, game code never.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> sleepers = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), List<MethodInfo>> messages = new Dictionary<(Type, string), List<MethodInfo>>();
        static int sleep, pendingLoad = -1;
        static bool inFrame, loading, endOfFrame;
        internal static int frameCount;
        static string prefsFile;

        /// <summary>While a scene is built, what is added stays asleep.</summary>
        internal static bool Asleep => sleep > 0;

        /// <summary>Registers a scene; its build index is the order of adding.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Loads the scene at the end of the current frame, or at once when no frame is running.</summary>
        public static void Load(string name) => Load(scenes.FindIndex(s => s.name == name), name);

        internal static void Load(int index, string name = null)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError("Level '" + name + "' (" + index + ") couldn't be loaded because it has not been added to the build settings.");
            }
            else if (inFrame || loading)
            {
                pendingLoad = index;
            }
            else
            {
                LoadNow(index);
            }
        }

        /// <summary>Held touches, as GUI points (y down). The host adds and removes them.</summary>
        public static List<Vector2> Touches { get; } = new List<Vector2>();

        /// <summary>The GUI calls of the last frame.</summary>
        public static List<DrawnItem> Drawn { get; private set; } = new List<DrawnItem>();

        /// <summary>The PlayerPrefs file (null: memory only); read at the first use after it is set.</summary>
        public static string PrefsFile
        {
            get { return prefsFile; }
            set { prefsFile = value; PlayerPrefs.unread = value != null; }
        }

        /// <summary>Set by Application.Quit().</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>A mouse press at this GUI point (y down) in the next frame.</summary>
        public static void Click(Vector2 guiPoint) => Input.nextClick = guiPoint;

        /// <summary>The focused GUI.TextField returns this text in the next frame.</summary>
        public static void Type(string text) => Input.nextText = text;

        /// <summary>Input.GetKeyDown(key) is true in the next frame.</summary>
        public static void KeyDown(KeyCode key) => Input.nextKeys.Add(key);

        /// <summary>One frame of 1/30 s times Time.timeScale.</summary>
        public static void Frame()
        {
            inFrame = true;
            try
            {
                frameCount++;
                // Every frame lasts exactly 1/30 s of game time scaled by Time.timeScale, so at
                // timeScale 0.5 deltaTime is 1/60; Unity measures deltaTime from the real time
                // that has passed.
                Time.deltaTime = 1f / 30 * Time.timeScale;
                Time.now += Time.deltaTime;
                Input.BeginFrame();

                MonoBehaviour[] list = behaviours.ToArray();
                foreach (MonoBehaviour b in list.Where(b => b.running && !b.started))
                {
                    Start(b);
                }
                Run(list, "Update");
                Resume(false);
                // Bodies are only moved by their velocity and angular velocity, once per frame
                // after Update and its coroutines, with no gravity, forces or collisions, whereas
                // Unity's physics steps at fixed intervals before Update.
                foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody)))
                {
                    body.transform.position += body.velocity * Time.deltaTime;
                    body.transform.rotation = Quaternion.Euler(body.angularVelocity * Time.deltaTime) * body.transform.rotation;
                }
                Run(list, "LateUpdate");
                GUI.BeginFrame();
                // OnGUI runs once per frame here, whereas Unity calls it several times per frame,
                // once for each GUI event such as layout, repaint and input.
                Run(list, "OnGUI");
                Drawn = GUI.drawn;

                endOfFrame = true;
                Resume(true);
                endOfFrame = false;
                DestroyDoomed();
                if (pendingLoad >= 0)
                {
                    int index = pendingLoad;
                    pendingLoad = -1;
                    LoadNow(index);
                }
            }
            finally
            {
                Input.EndFrame();
                inFrame = false;
            }
        }

        /// <summary>Starts clean: destroys everything (kept objects too) and forgets scenes, prefs, time and input.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            behaviours.Clear();
            sleepers.Clear();
            coroutines.Clear();
            doomed.Clear();
            scenes.Clear();
            messages.Clear();
            sleep = 0;
            pendingLoad = -1;
            inFrame = loading = endOfFrame = false;
            frameCount = 0;
            PrefsFile = null;
            PlayerPrefs.values.Clear();
            QuitRequested = false;
            Time.now = 0;
            Time.deltaTime = 1f / 30;
            Time.timeScale = 1;
            Touches.Clear();
            Input.Reset();
            // A fixed screen size, whereas in Unity it comes from the window or display.
            Screen.width = 1280;
            Screen.height = 720;
            Application.absoluteURL = "";
            Application.platform = RuntimePlatform.WindowsPlayer;
            Application.loadedLevel = -1;
            AudioListener.volume = 1;
            Drawn = new List<DrawnItem>();
            GUI.Reset();
            // Random restarts from a fixed seed on every reset, so runs repeat, whereas Unity
            // seeds it differently at each start.
            Random.InitState(Random.StartSeed);
        }

        static void LoadNow(int index)
        {
            loading = true;
            DestroyDoomed();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.kept)
                {
                    DestroyNow(go);
                }
            }
            Application.loadedLevel = index;
            sleep++;
            try
            {
                scenes[index].build();
            }
            finally
            {
                WakeUp();
                loading = false;
            }
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour b)
            {
                behaviours.Add(b);
                if (sleep > 0)
                {
                    sleepers.Add(b);
                }
                else
                {
                    Refresh(b);
                }
            }
            else if (sleep == 0 && c is Behaviour other)
            {
                other.Refresh();
            }
        }

        /// <summary>Wakes what was added while asleep: Awake on every active one in order, then OnEnable.</summary>
        static void WakeUp()
        {
            if (--sleep > 0)
            {
                return;
            }
            MonoBehaviour[] list = sleepers.ToArray();
            sleepers.Clear();
            foreach (MonoBehaviour b in list.Where(b => !b.destroyed && b.gameObject.activeInHierarchy))
            {
                Awake(b);
            }
            Array.ForEach(list, Refresh);
            AudioSource.RefreshAll();
        }

        /// <summary>Brings a behaviour's life up to date with its object's state: Awake, OnEnable, OnDisable.</summary>
        internal static void Refresh(MonoBehaviour b)
        {
            if (b.destroyed || sleep > 0 && !b.awake)
            {
                return;
            }
            if (b.gameObject.activeInHierarchy)
            {
                Awake(b);
            }
            else
            {
                StopCoroutines(b);
            }
            bool run = b.awake && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed;
            if (run && !b.running)
            {
                b.running = true;
                Call(b, "OnEnable");
            }
            else if (!run && b.running)
            {
                b.running = false;
                Call(b, "OnDisable");
            }
        }

        static void Awake(MonoBehaviour b)
        {
            if (!b.awake)
            {
                b.awake = true;
                Call(b, "Awake");
            }
        }

        internal static void HierarchyChanged(GameObject go)
        {
            Array.ForEach(go.GetComponents<Behaviour>(), b => b.Refresh());
            foreach (Transform child in go.transform)
            {
                HierarchyChanged(child.gameObject);
            }
        }

        static void Start(MonoBehaviour b)
        {
            b.started = true;
            if (Call(b, "Start") is IEnumerator routine)
            {
                StartCoroutine(b, routine);
            }
        }

        static void Run(MonoBehaviour[] list, string message)
        {
            foreach (MonoBehaviour b in list)
            {
                if (b.running && Method(b.GetType(), message, null, false) != null)
                {
                    if (!b.started)
                    {
                        Start(b);
                    }
                    if (b.running)
                    {
                        // Each OnGUI starts from the identity matrix and white, as in Unity.
                        GUI.matrix = Matrix4x4.identity;
                        GUI.color = Color.white;
                        Call(b, message);
                    }
                }
            }
        }

        internal static void Send(GameObject go, string message, object arg, bool hasArg)
        {
            foreach (MonoBehaviour b in go.activeInHierarchy ? go.GetComponents<MonoBehaviour>() : new MonoBehaviour[0])
            {
                Call(b, message, arg, hasArg);
            }
        }

        /// <summary>Calls a message; an exception in it is logged, as Unity does, and the frame goes on.</summary>
        static object Call(MonoBehaviour b, string message, object arg = null, bool hasArg = false)
        {
            MethodInfo m = Method(b.GetType(), message, arg, hasArg);
            try
            {
                return m?.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        /// <summary>
        /// Only the exception's type name and message are logged, without the stack trace that
        /// Unity's log shows.
        /// </summary>
        static void Report(Exception e) => Debug.LogError(e.GetType().Name + ": " + e.Message);

        /// <summary>The most derived method of that name, public or not, taking the argument (or nothing).</summary>
        static MethodInfo Method(Type type, string name, object arg, bool hasArg)
        {
            if (!messages.TryGetValue((type, name), out List<MethodInfo> found))
            {
                found = new List<MethodInfo>();
                for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1));
                }
                messages[(type, name)] = found;
            }
            return found.Find(m => m.GetParameters().Length == 1 && hasArg && (arg == null ? !m.GetParameters()[0].ParameterType.IsValueType
                : m.GetParameters()[0].ParameterType.IsInstanceOfType(arg))) ?? found.Find(m => m.GetParameters().Length == 0);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines.FindAll(c => c.owner == (object)owner))
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        static void Step(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (co.done)
            {
                return;
            }
            if (!more)
            {
                co.done = true;
                coroutines.Remove(co);
                return;
            }
            co.wait = co.routine.Current;
            co.frame = frameCount;
            if (co.wait is WaitForSeconds w)
            {
                co.resumeAt = Time.now + w.seconds;
            }
            else if (co.wait is WaitForEndOfFrame && (!inFrame || endOfFrame))
            {
                co.frame = frameCount + 1;
            }
        }

        /// <summary>Resumes the coroutines that are due: after Update, or at the end of the frame.</summary>
        static void Resume(bool atEndOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                bool due = co.wait is WaitForEndOfFrame ? atEndOfFrame && frameCount >= co.frame
                    : !atEndOfFrame && frameCount > co.frame
                        && (!(co.wait is WaitForSeconds) || Time.now >= co.resumeAt - 1e-6);
                if (due && !co.done)
                {
                    Step(co);
                }
            }
        }

        internal static void Destroy(Object o)
        {
            if ((object)o != null && !o.destroyed && !doomed.Contains(o))
            {
                doomed.Add(o);
            }
        }

        static void DestroyDoomed()
        {
            while (doomed.Count > 0)
            {
                Object o = doomed[0];
                doomed.RemoveAt(0);
                DestroyNow(o);
            }
        }

        /// <summary>OnDisable on the behaviours concerned, then the objects are gone.</summary>
        static void DestroyNow(Object o)
        {
            // Destroying a Transform is skipped without a message, whereas Unity logs an error.
            if (o.destroyed || o is Transform)
            {
                return;
            }
            GameObject[] gos = (o as GameObject)?.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToArray() ?? new GameObject[0];
            Component[] parts = o is Component c ? new[] { c } : gos.SelectMany(g => g.components).ToArray();
            MonoBehaviour[] scripts = parts.OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour b in scripts.Where(b => b.running))
            {
                b.running = false;
                Call(b, "OnDisable");
            }
            // No OnDestroy message is sent to the destroyed behaviours, unlike Unity.
            o.destroyed = true;
            Array.ForEach(parts, p => p.destroyed = true);
            foreach (MonoBehaviour b in scripts)
            {
                behaviours.Remove(b);
                StopCoroutines(b);
            }
            foreach (GameObject g in gos)
            {
                g.destroyed = true;
                objects.Remove(g);
            }
            if (o is Component part)
            {
                part.gameObject.components.Remove(part);
            }
            else if (o is GameObject root)
            {
                root.transform.Attach(null);
            }
        }

        /// <summary>Copies a GameObject's hierarchy and its components' fields; references inside it point to the copies.</summary>
        internal static GameObject Copy(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            sleep++;
            GameObject clone = CopyTree(original, null, map);
            clone.name = original.name + "(Clone)";
            clone.transform.localPosition = original.transform.position;
            clone.transform.localRotation = original.transform.rotation;
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Every instance field not marked NonSerialized is copied, private ones
                        // too, whereas Unity's Instantiate copies only serialized fields, such as
                        // public ones or those marked SerializeField.
                        if (!f.IsDefined(typeof(NonSerializedAttribute), false))
                        {
                            f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
                        }
                    }
                }
            }
            WakeUp();
            return clone;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(original.name) { tag = original.tag, active = original.active };
            go.transform.Attach(parent);
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localRotation = original.transform.localRotation;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component c in original.components.Skip(1))
            {
                map[c] = go.AddComponent(c.GetType());
            }
            foreach (Transform child in original.transform)
            {
                CopyTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object copy) ? copy : o;
            }
            if (value is Object[] array)
            {
                Object[] copy = (Object[])array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy[i] = (Object)Remap(copy[i], map);
                }
                return copy;
            }
            return value;
        }
    }

    /// <summary>One GUI call of a frame, with its rectangle on screen.</summary>
    public class DrawnItem
    {
        public string Kind;
        public string Text;
        public string Texture;
        public bool State;
        public Rect Rect;

        public override string ToString()
        {
            string text = string.IsNullOrEmpty(Text) ? "" : " \"" + Text + "\"";
            string texture = Texture == null ? "" : " [" + Texture + "]";
            string state = Kind == "Toggle" ? (State ? " on" : " off") : "";
            return Kind + text + texture + state + string.Format(CultureInfo.InvariantCulture,
                " ({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", Rect.x, Rect.y, Rect.width, Rect.height);
        }
    }
}
