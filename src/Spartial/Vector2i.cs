/*
 * Integer 2D grid coordinate that is also its own equality comparer, so an instance can be handed
 * to a dictionary or set keyed by Vector2i.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spartial
{
    public struct Vector2i: IEqualityComparer<Vector2i>
    {
        public int x;
        public int y;

        public Vector2i(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public Vector2i(float x, float y)
        {
            this.x = x.ToInt();
            this.y = y.ToInt();
        }

        public Vector2i(Vector2 v)
        {
            x = v.x.ToInt();
            y = v.y.ToInt();
        }

        public bool Equals(Vector2i x, Vector2i y)
        {
            return x.Equals(y);
        }

        public int GetHashCode(Vector2i obj)
        {
            return obj.GetHashCode();
        }

        public bool Equals(Vector2i other)
        {
            return x.Equals(other.x) && y.Equals(other.y);
        }

        /// <summary>
        /// Mixes y shifted two bits into x: (1, 2) gives 1 ^ 8 = 9. Different points can share a
        /// hash; (8, 0) and (0, 2) both give 8.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return x.GetHashCode() ^ (y.GetHashCode()<<2);
            }
        }

        public override string ToString()
        {
            return string.Format("({0}, {1})", x, y);
        }
    }
}
