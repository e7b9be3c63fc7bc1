/*
 * Muzzle flame flash driven by Man_Update: Shoot places, rotates and activates the sprite, then
 * alpha ramps up to 1 and back down to 0 at fadeSpeed per second. Shoot calls made while a flash
 * is running are ignored.
 */
using UnityEngine;
using MelleNex.ZeroOverhead;

namespace Buildings.ShootingBuildings
{
	/// <summary>
	/// Flame base class.
	/// </summary>
	public class Flame : IZOMonoBehaviourAG
	{
		protected tk2dSprite flame;

		protected bool beingShown;
		float alpha;
		/// <summary>
		/// Starts false, so the first flash after construction skips the fade-in; each finished
		/// fade-out sets it to true for the next flash.
		/// </summary>
		bool showing;

		float beingUsedTimer;
		
		/// <summary>
		/// Alpha units per second, so a full fade in or out takes about 1/15 s.
		/// </summary>
		float fadeSpeed = 15f;

		public Flame(tk2dSprite _flame)
		{
			if (_flame == null)
				throw new System.ArgumentNullException("flame");

			flame = _flame;
			SetActive(false);
		}

		public bool used
		{
			get;
			set;
		}

		public void Man_FixedUpdate()
		{
		}

		public void Man_Update()
		{
			if (beingShown)
			{
				if (showing)
				{
					if (alpha < 1f)
					{
						alpha += ZeroOverheadUpdateSingleton<BuildingsController>.deltaTime * fadeSpeed;
					}
					else
					{
						alpha = 1f;
						showing = false;
					}
				}
				else
				{
					if (alpha > 0f)
					{
						alpha -= ZeroOverheadUpdateSingleton<BuildingsController>.deltaTime * fadeSpeed;
					}
					else
					{
						alpha = 0f;
						showing = true;
						beingShown = false;
					}
				}

				SetAlpha(alpha);
				beingUsedTimer = 0f;
			}
			else
			{
				if (beingUsedTimer > 0.5f)
				{
					SetActive(false);
					beingUsedTimer = 0f;
				}
			}
		}

		public void Man_LateUpdate()
		{
		}

		public void Shoot(Vector3 _flamePosition, Vector2 _flameDirection)
		{
			if (beingShown)
				return;

			if (flame == null)
				throw new System.ArgumentNullException("flame");

			beingShown = true;
			flame.position = _flamePosition;
			
			// Local z is forced to -3 after the world position is placed.
			Vector3 flamePosition = flame.localPosition;
			flamePosition.z = -3f;
			flame.localPosition = flamePosition;

			// The direction's angle plus 90 degrees: direction (1, 0) gives a 90-degree rotation.
			float angle = Mathf.Atan2(_flameDirection.y, _flameDirection.x) * Mathf.Rad2Deg + 90f;
			flame.transform.rotation = Quaternion.Euler(0, 0, angle);

			SetActive(true); 
		}

		protected virtual void SetAlpha(float _a)
		{
			if (flame == null)
				return;

			flame.SetAlpha(_a);
		}

		protected virtual void SetActive(bool _active)
		{
			// Skips activation changes that would not change anything.
			if (flame == null || flame.activeSelf == _active)
				return;
			
			flame.SetActive(_active);
		}
	}
}
