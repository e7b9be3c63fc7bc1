/*
 * Wraps the bomb visuals. SetLevel picks one BombLevel child, and activate, deactivate, explode,
 * pulse and sprite calls go to that child. Any call is a no-op while level is outside levels. When
 * the child's explosion fires its callback, a Crater decal is placed at the bomb position at the
 * path depth.
 */
using UnityEngine;
using Decals;
using Buildings;
using WayPointPathNavigation;

namespace Bonuses
{
	public class BombExplosion : BonusDraggableObject 
	{
		public BombLevel[] levels;

		/// <summary>
		/// Rewires OnExploded on every read, so the currently selected level always reports back
		/// here.
		/// </summary>
		public BombLevel currLevel 
		{ 
			get 
			{
				if (level < 0 || level >= levels.Length)
					return null;

				var currLevel = levels[level];
				currLevel.OnExploded = OnExploded;
				return currLevel;
			}
		}

		public int level { set; get; }

		void Awake()
		{
			SetActiveSprite(false);
		}

		public void Activate()
		{
			if (currLevel == null)
				return;
			
			// Layer 15 while active; Deactivate uses 14 and Explode uses 0.
			SetLayer(15);
			SetActiveSprite(true);
		}
		
		public void Deactivate()
		{
			if (currLevel == null)
				return;
			
			SetLayer(14);
			SetActiveSprite(false);
		}
		
		public void Explode()
		{
			if (currLevel == null)
				return;
			
			SetLayer(0);
			SetActiveSprite(false);
			currLevel.Explode();
		}
		
		private void OnExploded()
		{
			MonoSingleton<DecalController>.GetInstance()
				.ShowDecal<Crater>("Crater", (Vector2)position, Singleton<Path>.GetInstance().depth);
		}
		
		public void ScaleUpDown()
		{
			if (currLevel == null)
				return;
			
			currLevel.ScaleUpDown();
		}

		/// <summary>
		/// Out-of-range values are ignored and keep the previous level. Otherwise only the chosen
		/// child stays active.
		/// </summary>
		public void SetLevel(int _level)
		{
			if (_level < 0 || _level >= levels.Length)
				return;
			
			level = _level;
			levels.ForEach(_l => _l.SetActive(false));
			levels[_level].SetActive(true);
		}

		public override void SetActive(bool _active)
		{
			if (currLevel == null)
				return;

			currLevel.SetActive(_active);
		}
		
		public virtual void SetActiveSprite(bool _active)
		{
			if (currLevel == null)
				return;

			currLevel.SetActiveSprite(_active);
		}
	}
}
