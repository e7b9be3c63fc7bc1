// Stand-in for the Unity engine (UnityEngine): Renderer, MeshRenderer, LineRenderer, MeshFilter, Mesh and Material,
// which keep their values (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material m_SharedMaterial;
        Material instanceMaterial;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public Material sharedMaterial { get { return m_SharedMaterial; } set { m_SharedMaterial = value; instanceMaterial = null; } }
        // As in Unity: the first use makes this renderer's own copy of the shared material.
        public Material material
        {
            get
            {
                if (instanceMaterial == null)
                {
                    instanceMaterial = new Material(m_SharedMaterial);
                    m_SharedMaterial = instanceMaterial;
                }
                return instanceMaterial;
            }
            set { m_SharedMaterial = instanceMaterial = value; }
        }
        // The world-space bounds of the MeshFilter's mesh on the same object (a point when there is none).
        public Bounds bounds
        {
            get
            {
                MeshFilter filter = GetComponent<MeshFilter>();
                if (filter == null || filter.sharedMesh == null) return new Bounds(transform.position, Vector3.zero);
                Bounds local = filter.sharedMesh.bounds;
                Vector3 e = local.extents;
                var b = new Bounds(transform.TransformPoint(local.center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    b.Encapsulate(transform.TransformPoint(local.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
                return b;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    // Keeps the line's points, widths and colours.
    public sealed class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];
        float startWidth = 1f, endWidth = 1f;
        Color startColor = Color.white, endColor = Color.white;

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
    }

    public sealed class MeshFilter : Component
    {
        [SerializeField] Mesh m_Mesh;
        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
        /// <summary>
        /// The existing shared mesh is returned here without copying, unlike Unity, which
        /// duplicates an assigned mesh on the first read of this property.
        /// </summary>
        public Mesh mesh { get { return m_Mesh ?? (m_Mesh = new Mesh()); } set { m_Mesh = value; } }
    }

    public sealed class Mesh : Object
    {
        [SerializeField] Bounds m_Bounds;
        public Bounds bounds { get { return m_Bounds; } set { m_Bounds = value; } }
    }

    public class Material : Object
    {
        [SerializeField] Color m_Color = Color.white;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        Material() { }
        public Material(Material source)
        {
            if (source == null) return;
            name = source.name;
            m_Color = source.m_Color;
            foreach (var pair in source.floats) floats[pair.Key] = pair.Value;
        }

        public Color color { get { return m_Color; } set { m_Color = value; } }
        public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
        public float GetFloat(string propertyName) { return floats.TryGetValue(propertyName, out float v) ? v : 0f; }
    }
}
