/*
 * A decal drawn with one of several sprites, picked by level. Show makes the current sprite
 * opaque, eases its alpha through the Ease singleton and, when the ease completes, hands the
 * crater back to its recycler for reuse.
 */
using UnityEngine;

namespace Decals
{
	public class Crater : Decal
	{
		protected int level { get; set; }

		/// <summary>
		/// Returns the sprite for the current level, or null when the array is missing or level is
		/// out of range.
		/// </summary>
		public tk2dSprite sprite
		{
			get
			{
				if( sprites == null || level < 0 || level >= sprites.Length )
				{
					return null;
				}
				return sprites[ level ];
			}
		}

		public tk2dSprite[]		sprites;
		// Use this for initialization
		void Awake() 
		{
			Assert.IsAssigned( sprites );
			SetLevel( 0 );
		}
		
		public override void Show()
		{
			SetAlpha( 1f );
			
			SetActive( true );
			MonoSingletonPersistent<Ease>.GetInstance().Alpha( 7f, 0f, 6f / Time.timeScale, EaseType.Out, ( value ) => { SetAlpha( value ); }, ()=> {
				// Unity's overloaded comparison makes this false once the crater's object is
				// destroyed, so a late callback does not enqueue it.
				if( this != null )
				{
					recycler.EnqueueUnusedProjectile( this );							
				}
			}, true );
		}

		public override void SetActive( bool _active )
		{
            if( sprite == null )
				return;
           
            sprite.SetActive( _active );
		}

		public override void SetAlpha( float _alpha )
		{
            if( sprite == null )
                return;

			sprite.SetAlpha( _alpha );
		}

		/// <summary>
		/// Out-of-range levels are ignored and keep the previous level; otherwise every non-null
		/// sprite is hidden and reset to full alpha before the chosen one is shown.
		/// </summary>
		public void SetLevel( int _level )
		{
			if( sprites == null ||  _level < 0 || _level >= sprites.Length )
			{
				return;
			}
			level = _level;
			for( int i = 0; i < sprites.Length; ++i )
			{
				var crater = sprites[ i ];
				if( crater == null )
				{
					continue;
				}
				crater.SetActive( false );
				crater.SetAlpha( 1f );
			}
			sprites[ _level ].SetActive( true );
		}

		public override void Reset () 
		{
			base.Reset ();
		}
	}
}
