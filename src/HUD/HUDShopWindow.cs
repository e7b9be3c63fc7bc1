/*
 * Popup that holds the HUD shop icons and fades in and out over 0.2 seconds. Awake links each icon
 * to the window, caches child sprites and text meshes for fading, and hides the content. Each
 * frame, releasing the left mouse button anywhere other than an icon or the shop bonus button
 * closes the window if it is shown.
 */
namespace HUD
{
	using System.Collections.Generic;
	using Bonuses;
	using UI.Help;
	using UnityEngine;

	public class HUDShopWindow : MonoBehaviourAG
	{
		#region Fields

		public GameObject content;
		public HUDShopIcon[] icons;
		public Shop shopBonus;

		/// <summary>
		/// Holds both sprites and text meshes, so it is typed as Object, and SetAlpha casts each
		/// entry back.
		/// </summary>
		private List<System.Object> _cachedSprites = new List<System.Object>();

		#endregion

		#region Properties

		public bool shown { get; private set; }

		protected HelpController helpController { get { return HelpController.GetInstance(); } }

		/// <summary>
		/// The shop button counts as a valid click so that this close does not undo the button's
		/// own toggle.
		/// </summary>
		private bool _validClick
		{
			get
			{
				tk2dUIItem pressed = tk2dUIManager.Instance.PressedUIItem;
				if (pressed == null || pressed.gameObject == null) return false;

				foreach (HUDShopIcon icon in icons)
				{
					if (icon == null) continue;
					if (icon.gameObject == pressed.gameObject) return true;
				}
				if (shopBonus != null && shopBonus.gameObject == pressed.gameObject) return true;

				return false;
			}
		}

		#endregion

		#region Methods

		protected virtual void Awake()
		{
			foreach (HUDShopIcon icon in icons)
			{
				if (icon == null) continue;
				icon.shop = this;
			}

			_cachedSprites.AddRange(content.GetComponentsInChildren<tk2dBaseSprite>());
			_cachedSprites.AddRange(content.GetComponentsInChildren<tk2dTextMesh>());

			SetActive(false);
		}

		protected virtual void Update()
		{
			if (Input.GetMouseButtonUp(0) && !_validClick && shown) OnClickMissed();
		}

		public void Show()
		{
			if (shown) return;

			// The content is activated before the fade-in so the alpha changes are visible. Help
			// is notified only after the fade finishes.
			SetActive(true);
			shown = true;

			MonoSingletonPersistent<Independent.Ease>.GetInstance().Alpha(0, 1, 0.2f, Independent.EaseType.In, SetAlpha, () =>
			{
				helpController.OnClickHUDShop();
			}, false);
		}

		public void Hide()
		{
			if (!shown) return;

			MonoSingletonPersistent<Independent.Ease>.GetInstance().Alpha(1, 0, 0.2f, Independent.EaseType.Out, SetAlpha, () =>
			{
				SetActive(false);
			}, false);
			// Shown is cleared at once, while the content stays active until the fade-out callback
			// runs.
			shown = false;
		}

		public override void SetActive(bool _active)
		{
			if (content == null) return;

			content.SetActive(_active);
		}

		public virtual void SetAlpha(float _alpha)
		{
			if (_cachedSprites == null) return;

			foreach (System.Object sprite in _cachedSprites)
			{
				// Only tk2dSprite and tk2dTextMesh are faded. Other tk2dBaseSprite kinds cached in
				// Awake fail both casts and are skipped.
				tk2dSprite s = sprite as tk2dSprite;
				tk2dTextMesh t = sprite as tk2dTextMesh;

				if (s == null && t == null) continue;

				if (s != null) s.SetAlpha(_alpha);
				if (t != null) t.SetAlpha(_alpha);
			}
		}

		private void OnClickMissed()
		{
			Hide();
		}

		#endregion
	}
}
