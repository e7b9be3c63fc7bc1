/*
 * Wave path visibility; Visible is zero and the default, Hidden is one.
 */
using UnityEngine;

namespace Waves
{
	public enum PathVisibility
	{
		Visible,
		Hidden,
	}
}
