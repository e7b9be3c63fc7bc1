/*
 * Marks a scene point for info tables; anchor picks which table corner or edge centre lines up
 * with it.
 */
using Controls;
using Bonuses;
using Buildings;

namespace InfoTables
{
    public class InfoContainer : MonoBehaviourAG
    {
        public enum Anchor
        {
            UpperLeft,
            UpperRight,
            LowerLeft,
            LowerRight,
            LowerCenter,
            UpperCenter
        }

        public Anchor anchor;
    }
}
