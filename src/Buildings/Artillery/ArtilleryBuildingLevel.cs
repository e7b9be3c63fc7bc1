/*
 * Holds the projectile component that an artillery level fires.
 */
using UnityEngine;
using Buildings;

namespace Buildings.Artillery
{
	public class ArtilleryBuildingLevel : MonoBehaviour
	{
		//FIELDS
		public BallisticProjectile projectile;
	}
}
