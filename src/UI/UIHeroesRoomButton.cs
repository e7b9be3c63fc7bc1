/*
 * Heroes room entry button that stays hidden until it is first activated, then records that in
 * PlayerPrefs so it shows on later loads. Its character sprite pulses while the chosen hero has
 * unspent points, and clicks are reported to the help controller.
 */
using Global;
using UI.Help;
using UnityEngine;
using UI.Heroes;

namespace UI
{
	public class UIHeroesRoomButton : MonoBehaviourAG
	{
		public tk2dSprite charSprite;
		
		// Consts
		private const string _alreadyActiveKey = "HR_AlreadyActive";

		// Private vars
		private tk2dUIItem _uiItem;
		private Timer _easeTimer = new Timer();

		// Properties
		protected HelpController helpController { get { return MonoSingleton<HelpController>.GetInstance(); } }
		private tk2dUIItem uiItem { get { return _uiItem = _uiItem != null ? _uiItem : GetComponent<tk2dUIItem>(); } }

		public static bool alreadyActive
		{
			// Stored as 1 or 0 under a fixed key. A missing key reads as 0, which means false.
			get { return PlayerPrefs.GetInt(_alreadyActiveKey) == 1; }
			set { PlayerPrefs.SetInt(_alreadyActiveKey, value ? 1 : 0); }
		}

		private bool shouldLoopScale
		{
			get { return MonoSingleton<HeroesController>.Instance.remainingPointsOfBoughtHero > 0; }
		}

		// MonoBehaviour functions
		private void Awake()
		{
			SetActive(alreadyActive);
			Assert.IsAssigned(uiItem);
			uiItem.OnClick += OnClick;
		}

		protected virtual void Update()
		{
			if (shouldLoopScale) SetUniformScale(_easeTimer.Loop(0.85f, 1.05f, 0.25f));
		}

		// Functions
		public virtual void SetUniformScale(float _scale)
		{
			if (charSprite == null) return;
			// Scales the sprite in x and y but keeps this object's own z scale.
			charSprite.localScale = new Vector3(_scale, _scale, localScale.z);
		}

		// Event Handlers
		private void OnClick()
		{
			helpController.OnClickHeroesButton();
		}

		public override void SetActive(bool _active)
		{
			// Deactivating never clears the stored flag; only activation writes it.
			if (_active) alreadyActive = true;
			base.SetActive(_active);
		}
	}
}
