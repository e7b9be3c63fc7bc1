/*
 * Enemy tip window that displays baseTip's content the first time a unit name is asked for.
 * ShowTip(string) waits 5 seconds if the game is paused or another window is up, then checks again
 * and drops the tip if still busy. ShowContent decides whether there is anything new to show.
 * _uniqueSpawnedUnits blocks repeats within a session, and the content's PlayerPrefs flag blocks
 * them across sessions. The window scales out of the HUD encyclopedia button, and stat icons are
 * laid out only after the show transition ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Tips;

namespace UI
{
	public class EnemyTips: TipsBase<EnemyTips>
	{
		public tk2dTextMesh title;
		public tk2dTextMesh description;
		public tk2dUIItem okButton;
		public Vector3 initScale;
		public EnemyTipContent baseTip;

		private HashSet<string> _uniqueSpawnedUnits = new HashSet<string>();

		protected SoundEffects.SoundManager sound { get { return SoundEffects.SoundManager.GetInstance(); } }
		
		public static void LoadScene()
		{
			LoadScene("UIEnemyTips", new UITransitionWithScale(new Vector2(1.459644f, 0.876707f), new Vector2(0, 0), 0.5f));
		}
		
		protected override void Awake()
		{
			base.Awake();
			
			Assert.IsAssigned(title);
			Assert.IsAssigned(description);
			Assert.IsAssigned(okButton);
			
			okButton.OnClickUIItem += OnClick;
		}

		protected virtual void Start()
		{
			this.ScaleByDPI();

			// Captured after ScaleByDPI so that show and hide transitions scale between zero and
			// the DPI-adjusted size.
			initScale = content.transform.localScale;
		}
		
		protected virtual void OnClick(tk2dUIItem _item)
		{
			switch (_item.name)
			{
				case "OKButton":
					Hide();
					break;
			}
		}
		
		protected override void ExecuteShowTransition()
		{
			var encyclopediaButton = HUD.HUDController.Instance.encyclopediaButton;
			
			// The transition starts from the button position. Content scale is set to zero first
			// so it grows from nothing.
			if (encyclopediaButton != null)
				transition.min = encyclopediaButton.position;
			
			var customTransition = transition as UITransitionWithScale;
			
			if (customTransition != null)
			{
				SetContentScale(Vector3.zero);
				customTransition.Show(initScale, SetContentPosition, SetContentScale, OnShowTransitionEnd);
			}
		}
		
		protected override void ExecuteHideTransition()
		{
			var customTransition = transition as UITransitionWithScale;
			
			if (customTransition != null)
			{
				SetContentScale(initScale);
				customTransition.Hide(initScale, SetContentPosition, SetContentScale, OnHideTransitionEnd);
			}
		}

		protected override void _OnShow()
		{
			base._OnShow();
			
			sound.Play("SND_Help_Shown");
		}
		
		protected override void _OnHide()
		{
			base._OnHide();
			
			sound.Play("SND_Help_Hidden");
		}
		
		protected override void _OnShown()
		{
			base._OnShown();
			
			if (baseTip != null)
				baseTip.UpdateIconPositions();
		}

		public void ShowTip(string _tipName)
		{
			if (tips == null)
				return;

			if (AutoSerializedAsset<ConfigDebug>.Asset.allUnlimited || _uniqueSpawnedUnits.Contains(_tipName))
				return;

			// ok, everything seems ok, show it :)
			float delay = 0;
			
			if (GameController.gamePaused || windowController.anyWindowShown)
				delay = 5f;

			Timer.DelayAsync(delay, () => {
				if (GameController.gamePaused || windowController.anyWindowShown)
					return;
				
				DelayedShowTip(_tipName);
			});
		}

		private void DelayedShowTip(string _tipName)
		{
			if (baseTip == null)
				return;

			// A name is recorded as shown only when ShowContent succeeds, so refused names can be
			// asked for again.
			bool showContent = baseTip.ShowContent(this, _tipName);

			if (showContent)
			{
				Show();
				_uniqueSpawnedUnits.Add(_tipName);
			}
		}
	}
}
