// Stand-in for Unity's engine (UnityEngine), so that the game's scripts run without Unity.
// This file: the scene's objects (Object, GameObject, components, Transform) and coroutine yields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>Unity's null rule: a destroyed object equals null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null, bNull = (object)b == null;
            if (aNull || bNull)
            {
                return aNull ? bNull || b.destroyed : a.destroyed;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.Destroy(obj);

        /// <summary>Keeps the object (a root GameObject, or the one of a component) through scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if ((object)go != null)
            {
                go.kept = true;
            }
        }

        /// <summary>A copy of a GameObject's hierarchy (or of the one a component is on), named with "(Clone)".</summary>
        public static Object Instantiate(Object original)
        {
            if (original is GameObject go)
            {
                return Engine.Copy(go);
            }
            if (original is Component c)
            {
                GameObject copy = Engine.Copy(c.gameObject);
                return copy.components[c.gameObject.components.IndexOf(c)];
            }
            Object clone = (Object)original.MemberwiseClone();
            clone.name = original.name + "(Clone)";
            return clone;
        }

        /// <summary>Every GameObject or component of this type on an active object; the array is of that type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in Engine.objects.FindAll(g => g.activeInHierarchy))
            {
                found.Add(go);
                found.AddRange(go.components);
            }
            found.RemoveAll(o => !type.IsInstanceOfType(o));
            Array array = Array.CreateInstance(type, found.Count);
            Array.Copy(found.ToArray(), array, found.Count);
            return (Object[])array;
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] found = FindObjectsOfType(type);
            return found.Length > 0 ? found[0] : null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;
        readonly Transform ownTransform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            ownTransform = AddComponent<Transform>();
        }

        public string tag { get; set; } = "Untagged";
        public GameObject gameObject => this;
        public Transform transform => ownTransform;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy);

        /// <summary>Activates or deactivates the object; its behaviours wake, enable or disable as their state changes.</summary>
        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                Engine.HierarchyChanged(this);
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.owner = this;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>Depth first, this object included; inactive objects are skipped unless asked for.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(ownTransform, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy)
            {
                return;
            }
            found.AddRange(t.gameObject.GetComponents<T>());
            foreach (Transform child in t.children)
            {
                Collect(child, includeInactive, found);
            }
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = ownTransform; t != null; t = t.parent)
            {
                if (t.gameObject.activeInHierarchy && t.gameObject.components.OfType<T>().Any())
                {
                    return t.gameObject.GetComponent<T>();
                }
            }
            return default(T);
        }

        /// <summary>Calls the method on every behaviour of the object that has one taking no argument.</summary>
        public void SendMessage(string methodName) => Engine.Send(this, methodName, null, false);

        /// <summary>Calls the method on every behaviour of the object that has one taking the value (or nothing).</summary>
        public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value, true);

        /// <summary>The first active object with this name, or null.</summary>
        public static GameObject Find(string name) => Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
        public void SendMessage(string methodName) => owner.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        bool enabledSelf = true;

        /// <summary>On an active object, enabling calls OnEnable and disabling OnDisable.</summary>
        public bool enabled
        {
            get { return enabledSelf; }
            set
            {
                if (enabledSelf != value)
                {
                    enabledSelf = value;
                    Refresh();
                }
            }
        }

        /// <summary>Brings the behaviour up to date with its object's state.</summary>
        internal virtual void Refresh()
        {
        }
    }

    /// <summary>The base of the game's scripts. The engine calls their messages (Awake, Start, Update...) by name.</summary>
    public class MonoBehaviour : Behaviour
    {
        // Where the behaviour is in its life: Awake called, OnEnable called (and no OnDisable since), Start called.
        [NonSerialized] internal bool awake, running, started;

        internal override void Refresh() => Engine.Refresh(this);

        /// <summary>Runs the routine up to its first yield now, then on as the engine's frames go.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopAllCoroutines() => Engine.StopCoroutines(this);
    }

    /// <summary>An object that is not in the scene: scene loads leave it alone.</summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
    }

    /// <summary>Position and rotation, local to the parent. There is no scale here.</summary>
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
            set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            Attach(p);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
            Engine.HierarchyChanged(gameObject);
        }

        internal void Attach(Transform p)
        {
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
        }

        /// <summary>The direct child with this name, or null.</summary>
        public Transform Find(string name) => children.Find(c => c.name == name);

        /// <summary>Unity's older name for Find.</summary>
        public Transform FindChild(string name) => Find(name);

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public Vector3 TransformPoint(Vector3 point) => rotation * point + position;
        public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction != Vector3.zero)
            {
                rotation = Quaternion.LookRotation(direction);
            }
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }

    public class YieldInstruction
    {
    }

    /// <summary>Resumes the coroutine once this much game time has passed.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Resumes the coroutine at the end of the frame, after the GUI has been drawn.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>A running coroutine, as StartCoroutine returns it.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int frame;
        internal double resumeAt;
        internal bool done;
    }
}
