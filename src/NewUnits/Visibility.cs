/*
 * Unit visibility: VisibleAll is zero and the default, Invisible is one.
 */
using UnityEngine;

namespace NewUnits
{
	public enum Visibility
	{
		VisibleAll,
		Invisible,
	}
}
