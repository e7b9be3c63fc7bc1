/*
 * Sprite-animated projectile that fades in before firing and fades out on deactivation. A counter
 * token is bumped by every shot and every deactivation, so a new shot cancels the pending hide of
 * an earlier fade-out.
 */
using UnityEngine;
using NewUnits;

namespace Buildings {
	public class ProjectileAnimated : ProjectileBase {
		public tk2dSpriteAnimator projectile { get; private set; }

		/// <summary>
		/// The fade-out callbacks act only while this still equals the value they captured.
		/// </summary>
		private int fadeOutToken;

		protected override void Awake()
		{
			Assert.IsAssigned(base.projectile);

			projectile = base.projectile.GetComponent<tk2dSpriteAnimator>();

			Assert.IsAssigned(projectile);

			follow = true;
			projectile.Play();
			SetActive(false);
		}

		public void Shoot(EnemyUnit _unitToAttack, float _damage, float _scale)
		{
			fadeOutToken++;
			// Fades in over 0.1 s and then fires; the scale below is set at once, not after the
			// fade.
			Ease.GetInstance().Alpha(0, 1, 0.1f, EaseType.Out, (t) => {
				SetAlpha(t);
			}, () => {
				Shoot(_unitToAttack, _damage);
			}, false);

			var scale = projectile.transform.localScale;
			scale.x = scale.y = _scale;
			projectile.transform.localScale = scale;
		}

		public override void Shoot(EnemyUnit _unitToAttack, float _damage)
		{
			fadeOutToken++;
			base.Shoot(_unitToAttack, _damage);
		}

		public override void Deactivate()
		{
			unitToAttack = null;
			move = false;

			int token = ++fadeOutToken;
			Ease.GetInstance().Alpha(1, 0, 0.2f, EaseType.Out, (a) => {
				if (token == fadeOutToken) SetAlpha(a);
			}, () => {
				if (token != fadeOutToken) return;
				// The projectile is reset and hidden only if no shot or newer deactivation
				// happened during the 0.2 s fade.
				projectileLocalPosition = Vector3.zero;
				SetActive(false);
			}, false);
		}

		public void SetAlpha(float _alpha)
		{
			tk2dBaseSprite spr = projectile.Sprite;

			Color c = spr.color;
			c.a = _alpha;
			spr.color = c;
		}
	}
}
