/*
 * Describes a level's footprint box, with its center raised above localPosition by half the extent
 * height, and copies it onto a BoxCollider's x and y while keeping the collider's own depth.
 */
using UnityEngine;
using MelleNex.ZeroOverhead;

namespace Buildings {
    public class BuildingBounds: MonoBehaviourAG {
        public Vector3 extents = new Vector3(0.1f, 0.1f, 0.1f);
        public Vector3 localPosition;
        public Vector3 worldPosition {
            get {
                return position + center;
            }
        }

        public Vector3 center {
            get {
                return localPosition +  new Vector3 (0 , extents.y * 0.5f, 0);
            }
        }

        /// <summary>
        /// Example: localPosition zero, extents 0.1 each, scale 1.1 give center (0, 0.055) and size
        /// (0.11, 0.11), with z kept from the collider.
        /// </summary>
        public void SetColliderProperties(BoxCollider _collider, Vector3 _scale) {
            if(_collider == null)
                return;
            
            Vector3 _center = Vector3.Scale(center, _scale);
            _center.z = _collider.center.z;

            Vector3 _size = Vector3.Scale(extents, _scale);
            _size.z =  _collider.size.z;

            _collider.center = _center;
            _collider.size = _size;
        }
    }
}
