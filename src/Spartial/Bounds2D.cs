/*
 * Axis-aligned 2D box that stores centre, extents, min and max together. Callers keep them
 * consistent by going through the constructor or SetMinMax.
 */
using UnityEngine;

namespace Spartial
{
    public struct Bounds2D
    {
        public Vector2 center;
        public Vector2 extents;
        public Vector2 min;
        public Vector2 max;
 
        /// <summary>
        /// Here extents is the full size: center (0,0) with extents (2,4) gives min (-1,-2) and max
        /// (1,2).
        /// </summary>
        public Bounds2D(Vector2 center, Vector2 extents)
        {
            this.center = center;
            this.extents = extents;

            this.max = this.center + this.extents*0.5f;
            this.min = this.center - this.extents*0.5f;
        }

        public void SetMinMax(Vector2 min, Vector2 max) {
            // Here extents becomes half of max - min: min (0,0) with max (2,4) gives extents (1,2)
            // and center (1,2).
            extents = (max-min)*0.5f;
            center = min+extents;
            this.min = min;
            this.max = max;
        }

        public bool Contains(Vector2 point)
        {
            // Half-open: min edges count as inside and max edges as outside.
            return ( (point.x >= min.x) && (point.x < max.x) && (point.y >= min.y) && (point.y < max.y) );
        }

        /// <summary>
        /// Returns true whenever the boxes overlap or touch on both axes, the same test Intersects
        /// performs.
        /// </summary>
        public bool Contains(Bounds2D bounds)
        {
            if (max.x < bounds.min.x || min.x > bounds.max.x)
            {
                return false;
            }
    
            if (max.y < bounds.min.y || min.y > bounds.max.y)
            {
                return false;
            }
    
            return true;
        }

        public bool Intersects(Bounds2D bounds)
        {
            if (max.x < bounds.min.x || max.y < bounds.min.y ||
                min.x > bounds.max.x || min.y > bounds.max.y)
            {
                return false;
            }
            
            return true;
        }
    }
}
