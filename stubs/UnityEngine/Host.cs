// Stand-in for Unity's player loop and scene: the objects of the open scene, Instantiate and Destroy,
// and the frame that the host runs (Start once, then Update, then the destroys of the frame).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();

        // Opens a new, empty scene.
        public static void Clear()
        {
            scene.Clear();
            destroying.Clear();
        }

        /// <summary>
        /// Unlike Unity, no Awake, OnEnable, LateUpdate or other message is sent here: only Start,
        /// Update and OnDestroy are called.
        /// </summary>
        public static void Frame()
        {
            List<Behaviour> waiting;
            // Behaviours created by a Start are started in the same frame, before any Update.
            while ((waiting = Components<Behaviour>().Where(b => b.enabled && !b.started).ToList()).Count > 0)
            {
                foreach (var behaviour in waiting)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (var behaviour in Components<Behaviour>().Where(b => b.enabled && b.started).ToList())
            {
                if (!behaviour.destroyed) Call(behaviour, "Update");
            }
            foreach (var obj in destroying.ToList()) DestroyNow(obj);
            destroying.Clear();
            Time.frameCount++;
        }

        // What a scene or prefab file does: sets a serialized field of a component.
        public static void Set(Component component, string field, object value) => SerializedField(component.GetType(), field).SetValue(component, value);

        // What Unity's inspector shows: a serialized field of a component.
        public static object Get(Component component, string field) => SerializedField(component.GetType(), field).GetValue(component);

        internal static FieldInfo SerializedField(Type type, string name) => SerializedFields(type).First(f => f.Name == name);

        internal static IEnumerable<T> Components<T>() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>();

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (; type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Unlike Unity, a public field that is readonly or marked NonSerialized still
                    // counts as serialized here.
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField), false)) yield return field;
                }
            }
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            var copies = new Dictionary<Object, Object>();
            var root = CopyTree(original, copies);
            root.name = original.name + "(Clone)";
            // References to objects inside the copied hierarchy point at the copies.
            foreach (var (from, to) in copies.Where(pair => pair.Key is not Transform && pair.Key is Component))
            {
                foreach (var field in SerializedFields(from.GetType()))
                {
                    var value = field.GetValue(from);
                    field.SetValue(to, value is Object reference && copies.TryGetValue(reference, out var copy) ? copy : value);
                }
            }
            root.transform.SetParent(parent, false);
            return root;
        }

        private static GameObject CopyTree(GameObject from, Dictionary<Object, Object> copies)
        {
            var to = new GameObject(from.name) { tag = from.tag };
            to.SetActive(from.activeSelf);
            to.transform.localPosition = from.transform.localPosition;
            to.transform.localRotation = from.transform.localRotation;
            copies[from] = to;
            copies[from.transform] = to.transform;
            foreach (var component in from.components) copies[component] = to.AddComponent(component.GetType());
            foreach (var child in from.transform.children) CopyTree(child.gameObject, copies).transform.SetParent(to.transform, false);
            return to;
        }

        internal static void DestroyNow(Object target)
        {
            // A destroyed component is only marked. Unlike in Unity, it stays in its object's
            // component list, so GetComponent still finds it even though it compares equal to
            // null.
            if (target.destroyed || target is not GameObject obj)
            {
                target.destroyed = true;
                return;
            }
            obj.transform.parent?.children.Remove(obj.transform);
            foreach (var g in obj.Tree(false).ToList())
            {
                foreach (var component in g.components)
                {
                    if (component is Behaviour { started: true } behaviour) Call(behaviour, "OnDestroy");
                    component.destroyed = true;
                }
                g.destroyed = g.transform.destroyed = true;
                scene.Remove(g);
            }
        }

        // Unity calls these messages whatever their access, on the class or a base class.
        private static void Call(Behaviour behaviour, string message)
        {
            for (var type = behaviour.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    // A Start written as an IEnumerator only returns its iterator here, and the
                    // iterator is dropped, so unlike in Unity its body never runs.
                    method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public static class Time
    {
        public static int frameCount { get; internal set; }
    }
}
