// Stand-ins for UnityEngine's Component, Behaviour, MonoBehaviour, Collider, BoxCollider and
// Rigidbody. Scripts' messages (Start, FixedUpdate, Update, triggers...) are found by name and
// called by the engine stand-in's frame (Engine.Frame).
namespace UnityEngine
{
    public class Component : Object
    {
        [System.NonSerialized] GameObject _gameObject;

        public GameObject gameObject { get { return _gameObject; } internal set { _gameObject = value; } }
        public Transform transform { get { return _gameObject.transform; } }
        public Collider collider { get { return _gameObject.collider; } }
        public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return _gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [System.NonSerialized] internal bool started;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }
}
