/*
 * Shared base for heroes room tiles. It gives access to the room and reports the tile's size from
 * its box collider, or zero when there is none.
 */
using UnityEngine;

namespace UI.Heroes
{
	public class UIHeroesRoomTemplate : MonoBehaviourAG
	{
		public UIHeroesRoom	heroesRoom			{ get { return MonoSingletonFromScene<UIHeroesRoom>.GetInstance(); } }

		public Vector2	size				{
			get
			{
				BoxCollider collider = this.collider as BoxCollider;
				if (collider == null)
					return Vector2.zero;
				return collider.size;
			}
		}
	}
}
