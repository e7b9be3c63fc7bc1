/*
 * Oxygen payout effect that plays a pickup sound with each burst and gives its target point in
 * main-camera world space.
 */
using UnityEngine;
using HUD;

namespace Buildings.OxygenBuildings
{
	public class OxygenAdditionEffect : UI.UIAnimatedResource
	{
		/// <summary>
		/// Both positions fall back to Vector3.zero when their transform is unset, and the setters
		/// ignore a missing transform.
		/// </summary>
		public override Vector3 startPosition
		{
			get
			{
				if (start == null) return Vector3.zero;
				
				return start.position;
			}

			set
			{
				if (start != null)
				{
					start.position = value;
				}
			}
		}

		public override Vector3 endPosition
		{
			get
			{
				if (end == null) return Vector3.zero;

				// The end transform is seen through the HUD camera, so its position is converted
				// to where it appears in the main camera's world.
				return WorldToCameraPosition(end);
			}

			set
			{
				if (end != null)
				{
					end.position = value;
				}
			}
		}

		protected SoundEffects.SoundManager sound
		{
			get { return SoundEffects.SoundManager.GetInstance(); }
		}
		
		protected override void Update()
		{
			base.Update();
		}
		
		public override void Play(int _numPrefabs)
		{
			base.Play(_numPrefabs);

			sound.Play("SND_Get_Oxygen");
		}

		/// <summary>
		/// Projects the point through the HUD camera's viewport into the main camera; with no main
		/// camera, HUD controller or HUD camera, it returns the raw position.
		/// </summary>
		Vector3 WorldToCameraPosition(Transform _t)
		{
			var tCamera = Camera.main;
			if (MonoSingletonFromScene<HUDController>.IsNull || tCamera == null)
				return _t.position;

			var cameraHud = HUDController.GetInstance().camera.camera;
			if (cameraHud == null)
				return _t.position;

			return tCamera.ViewportToWorldPoint(cameraHud.WorldToViewportPoint(_t.position));
		}
	}
}
