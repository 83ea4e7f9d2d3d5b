// Stand-in for Unity's GameObject: name, tag, active state, components and the hierarchy lookups.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name) : this(name, false)
        {
        }

        // An asset, loaded from Resources, is not in the scene: it gets no Start or Update.
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (!asset) Host.scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        // Self first, then the children depth first; unless asked for, inactive objects and what is under them are left out.
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Tree(!includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t is not null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        public static GameObject FindGameObjectWithTag(string tag) => Host.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        internal IEnumerable<GameObject> Tree(bool activeOnly)
        {
            if (activeOnly && !activeSelf) return Enumerable.Empty<GameObject>();
            return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree(activeOnly)));
        }
    }
}
