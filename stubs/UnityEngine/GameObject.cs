// Stand-in for UnityEngine.GameObject: a named holder of components with a transform. Every new
// one joins the running scene; the host can mark one as a prefab asset (Engine.Asset).
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public int layer;
        [System.NonSerialized] internal List<Component> components = new List<Component>();
        [System.NonSerialized] internal bool asset, kept;
        readonly Transform _transform;

        public GameObject(string name)
        {
            this.name = name;
            _transform = new Transform();
            Attach(_transform);
            Engine.Register(this);
        }

        public Transform transform { get { return _transform; } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T t) return t;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        /// <summary>The first live object of the running scene with that name.</summary>
        public static GameObject Find(string name) { return Engine.Find(name); }

        /// <summary>Calls the named method, private ones too, on every script of this object.</summary>
        public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value); }
    }
}
