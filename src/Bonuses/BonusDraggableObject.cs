using UnityEngine;

namespace Bonuses
{
	/// <summary>
	/// Base for objects placed by power-ups; only holds the invalid-position sprite.
	/// </summary>
	public class BonusDraggableObject : MonoBehaviourAG 
	{
		public tk2dSprite invalidPositionSprite;

		private bool _shownInvalidSprite;
	}
}
