/*
 * Holds a text mesh and reports the combined bounds of what lies under this object, either in
 * world space from child renderers or in this object's local space from child meshes.
 */
using UnityEngine;

public class UIIconWithText : MonoBehaviourAG {
    public tk2dTextMesh text = null;

    private Renderer[] _cachedRenderers;
    private MeshFilter[] _cachedMeshFilters;    

    public Bounds bounds {
        get {
            Bounds resultBounds = new Bounds();            

            // Unity treats a destroyed object as equal to null, so a destroyed icon yields an
            // empty bounds at the origin.
            if(this == null || transform == null) {
                return resultBounds;
            }                

            // Children are collected once on first use, so ones added later are missed; destroyed
            // ones are skipped below.
            if(_cachedRenderers == null) {
                _cachedRenderers = GetComponentsInChildren<Renderer>();
            }
                        
            // Starting from a zero-size box at position means the result always contains that
            // point, even when no renderer lies near it.
            resultBounds.center = position;
            resultBounds.extents = Vector3.zero;

            foreach(Renderer renderer in _cachedRenderers) {
                if(renderer == null) continue;                
                resultBounds.Encapsulate(renderer.bounds);
            }
            
            return resultBounds;
        }
    }

    public Bounds localSpaceBounds {
        get {
            Bounds resultBounds = new Bounds();            

            if(this == null || transform == null) {
                return resultBounds;
            }                

            if(_cachedMeshFilters == null) {
                _cachedMeshFilters = GetComponentsInChildren<MeshFilter>();
            }
                        
            // Mesh bounds are in each mesh's own space, so their corners are carried into this
            // object's local space before merging.
            resultBounds.center = Vector3.zero;
            resultBounds.extents = Vector3.zero;

            foreach(MeshFilter meshFilter in _cachedMeshFilters) {
                if(meshFilter == null) continue;                
                Bounds meshBounds = meshFilter.sharedMesh.bounds;
                // The low three bits of i pick the sign on each axis, so i from 0 to 7 visits all
                // eight corners; i = 5 gives (+x, -y, +z).
                for(int i = 0; i < 8; i++) {
                    Vector3 corner = meshBounds.center + Vector3.Scale(meshBounds.extents, new Vector3((i & 1) == 0 ? -1f : 1f, (i & 2) == 0 ? -1f : 1f, (i & 4) == 0 ? -1f : 1f));
                    resultBounds.Encapsulate(transform.InverseTransformPoint(meshFilter.transform.TransformPoint(corner)));
                }
            }
            
            return resultBounds;
        }
    }

    public Vector2 size {
        get {
            // Only x and y of the world bounds are kept.
            return bounds.size;
        }
    }

    virtual protected void Awake() {
        Assert.IsAssigned(text);
    }
}
