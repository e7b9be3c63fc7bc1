/*
 * Extends Beam, adding only the private float field _randOffset.
 */
using UnityEngine;
using Buildings;

namespace Bonuses
{
	public class ElectricShockFlash : Beam 
	{
		private float _randOffset;
	}
}
