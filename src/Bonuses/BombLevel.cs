/*
 * Holds one bomb upgrade level: the sprite, which pulses between scale 0.85 and 1 through a
 * looping timer, and the particle system. After Explode restarts the particles, Update raises
 * OnExploded once, as soon as the particle time reaches 10% of the duration.
 */
using UnityEngine;
using System;

namespace Bonuses
{
	public class BombLevel : MonoBehaviourAG 
	{
		public const float minScale = 0.85f;
		public const float maxScale = 1f;

		public Action OnExploded;
		public tk2dSprite bombSprite;
		public ParticleSystem explosionParticles;

		private bool _exploded;
		private Timer _scaleTimer = new Timer();

		void Awake()
		{
			Assert.IsAssigned(bombSprite);
			Assert.IsAssigned(explosionParticles);
		}
		
		void Update()
		{
			// For example, with a 2 s particle duration the callback fires at 0.2 s of playback.
			// Then _exploded blocks repeats until the next Explode.
			if (!_exploded && explosionParticles.time >= (explosionParticles.duration * .1f))
			{
				if (OnExploded != null)
					OnExploded.Invoke();
				
				_exploded = true;
			}
		}

		
		public void ScaleUpDown()
		{
			// Only x and y are scaled; z keeps its value.
			var scale = _scaleTimer.Loop(minScale, maxScale, 1f);
			var spriteScale = bombSprite.localScale;
			spriteScale.x = spriteScale.y = scale;
			bombSprite.localScale = spriteScale;
		}

		public void Explode()
		{
			if (explosionParticles == null)
				return;

			_exploded = false;
			explosionParticles.Play();
		}
		
		public void SetActiveSprite(bool _active)
		{
			if (bombSprite == null)
				return;

			bombSprite.SetActive(_active);
		}
	}
}
