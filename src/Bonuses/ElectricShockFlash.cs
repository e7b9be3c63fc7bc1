using UnityEngine;
using Buildings;
using Weaponry;

namespace Bonuses
{
	/// <summary>
	/// Beam effect used for the electric shock.
	/// </summary>
	public class ElectricShockFlash : Beam 
	{
		private float _randOffset;
	}
}
