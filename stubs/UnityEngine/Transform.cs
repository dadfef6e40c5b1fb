// Stand-in for UnityEngine.Transform: local position, z turn and scale under a parent, and the
// world position those give. Setting the parent keeps the local values.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;
        [System.NonSerialized] Transform _parent;
        [System.NonSerialized] internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return _parent; }
            // Unity's parent setter keeps the world position and changes the local values; this
            // one does the opposite, so the object jumps with its new parent.
            set
            {
                if (_parent != null) _parent.children.Remove(this);
                _parent = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Transform root { get { return _parent == null ? this : _parent.root; } }

        /// <summary>
        /// Only z turns count here; Unity also applies x and y.
        /// </summary>
        internal float angle { get { return (_parent == null ? 0f : _parent.angle) + localEulerAngles.z; } }

        internal Vector3 lossyScale
        {
            get
            {
                if (_parent == null) return localScale;
                Vector3 p = _parent.lossyScale;
                return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
            set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            return position + Turn(new Vector3(p.x * s.x, p.y * s.y, p.z * s.z), angle);
        }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 t = Turn(p - position, -angle);
            return new Vector3(t.x / s.x, t.y / s.y, t.z / s.z);
        }

        internal static Vector3 Turn(Vector3 v, float degrees)
        {
            double r = degrees * System.Math.PI / 180.0;
            float c = (float)System.Math.Cos(r), s = (float)System.Math.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }

        /// <summary>Moves along the object's own axes by world units.</summary>
        public void Translate(Vector3 translation) { position = position + Turn(translation, angle); }

        public void Rotate(Vector3 eulerAngles) { localEulerAngles = localEulerAngles + eulerAngles; }
    }
}
