/*
 * A text-bearing icon row for info tables that also carries its own layout padding.
 */
using UnityEngine;

namespace InfoTables
{
    public class InfoTableIcon : UIIconWithText
    {
        public Vector2 localPadding { get; set; }
    }
}
