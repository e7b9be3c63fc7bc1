/*
 * Base for recyclable decals that forwards visibility and alpha to one tk2dSprite and does nothing
 * while it is unassigned; subclasses supply Show.
 */
using UnityEngine;

namespace Decals
{
	public abstract class Decal : IRecyclablePrefab<Decal>
	{
		public tk2dSprite		sprite;
		public abstract void Show();

        public override void SetActive(bool _active)
        {
            if (sprite == null)
                return;

            sprite.SetActive(_active);
        }

		public virtual void SetAlpha( float _alpha )
		{
            if (sprite == null)
                return;

			sprite.SetAlpha( _alpha );
		}

		public override void Reset () 
		{

		}
	}
}
