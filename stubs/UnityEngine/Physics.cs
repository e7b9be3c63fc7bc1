// Stand-in for the Unity engine (UnityEngine): colliders, Rigidbody and the sphere queries of Physics
// over the enabled colliders of active objects.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] bool m_IsTrigger;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }
        /// <summary>
        /// This getter and its overrides give the shape's box whether or not the collider is
        /// enabled or its object active, unlike Unity, which gives an empty box for a disabled
        /// collider or an inactive object.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        // The distance from `point` to the collider's surface (0 inside).
        internal virtual float DistanceTo(Vector3 point) { return Vector3.Distance(point, transform.position); }

        // The world-space box of a local box, as an axis-aligned bounds.
        internal Bounds WorldBounds(Vector3 localCenter, Vector3 localSize)
        {
            Vector3 e = localSize * 0.5f;
            var b = new Bounds(transform.TransformPoint(localCenter), Vector3.zero);
            for (int i = 0; i < 8; i++)
                b.Encapsulate(transform.TransformPoint(localCenter + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
            return b;
        }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center = Vector3.zero;
        [SerializeField] Vector3 m_Size = Vector3.one;
        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public Vector3 size { get { return m_Size; } set { m_Size = value; } }
        public override Bounds bounds { get { return WorldBounds(m_Center, m_Size); } }

        internal override float DistanceTo(Vector3 point)
        {
            Vector3 half = Vector3.Scale(m_Size, transform.lossyScale) * 0.5f;
            Vector3 local = Quaternion.Inverse(transform.rotation) * (point - transform.TransformPoint(m_Center));
            var outside = new Vector3(Math.Max(0, Math.Abs(local.x) - Math.Abs(half.x)),
                                      Math.Max(0, Math.Abs(local.y) - Math.Abs(half.y)),
                                      Math.Max(0, Math.Abs(local.z) - Math.Abs(half.z)));
            return outside.magnitude;
        }
    }

    public class SphereCollider : Collider
    {
        [SerializeField] Vector3 m_Center = Vector3.zero;
        [SerializeField] float m_Radius = 0.5f;
        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public float radius { get { return m_Radius; } set { m_Radius = value; } }
        float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return m_Radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }
        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(m_Center), Vector3.one * (2 * WorldRadius)); } }
        internal override float DistanceTo(Vector3 point) { return Math.Max(0, Vector3.Distance(point, transform.TransformPoint(m_Center)) - WorldRadius); }
    }

    // Tested as the box of its mesh's bounds.
    public class MeshCollider : Collider
    {
        [SerializeField] Mesh m_SharedMesh;
        public Mesh sharedMesh { get { return m_SharedMesh; } set { m_SharedMesh = value; } }
        Bounds Local { get { return m_SharedMesh != null ? m_SharedMesh.bounds : new Bounds(Vector3.zero, Vector3.zero); } }
        public override Bounds bounds { get { return WorldBounds(Local.center, Local.size); } }
        internal override float DistanceTo(Vector3 point)
        {
            Bounds b = bounds;
            Vector3 closest = Vector3.Max(b.min, Vector3.Min(b.max, point));
            return Vector3.Distance(point, closest);
        }
    }

    public class Rigidbody : Component
    {
        [SerializeField] bool m_IsKinematic;
        public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Engine.sceneComponents.OfType<Collider>()
                .Where(c => Object.Alive(c) && c.enabled && c.gameObject.Live && c.DistanceTo(position) <= radius).ToArray();
        }
        public static bool CheckSphere(Vector3 position, float radius) { return OverlapSphere(position, radius).Length > 0; }
    }
}
