/*
 * Sets a sprite's alpha each frame from a looping timer over 0 to 1, and disables itself when no
 * sprite is assigned.
 */
using UnityEngine;

namespace Buildings {
	public class PulsingGlow : MonoBehaviour
	{
		public tk2dSprite sprite;
		Timer _loopTimer = new Timer();

		void Update()
		{
			if (sprite == null)
			{
				enabled = false;
				return;
			}

			float alpha = _loopTimer.Loop(0f, 1f, 0.5f);
			sprite.SetAlpha(alpha);
		}

	}

}
