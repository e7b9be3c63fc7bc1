/*
 * Generic tip window holding an array of tip pages. ShowTip(int) hides every page and activates
 * one, but only while the game is running and no other window is shown. The index must not exceed
 * maxLevel and must fall inside the array. Once the window is shown the game is paused, and it
 * resumes when hiding starts.
 */
using UnityEngine;
using UI;

namespace Tips
{
	public class TipsBase<T>: UIAnimatedWindow<T> where T: IMonoSingleton
	{
		public TipContentBase[] tips;

		public int maxLevel { get; private set; }

		protected override void Awake()
		{
			base.Awake();
			
			Assert.IsAssigned(tips);
			
			this.ScaleByDPI();
		}

		public void SetMaxLevel(int _maxLevel)
		{
			maxLevel = _maxLevel;
		}

		public void ShowTip(int _tipIndex)
		{
			// this will prevent to display more than one tip per level
			if (GameController.gamePaused || windowController.anyWindowShown)
				return;

			// maxLevel starts at 0 until SetMaxLevel is called, so only index 0 passes before
			// then.
			if (_tipIndex > maxLevel)
			{
				Debug.LogWarning("Error, unable to show tip with index " + _tipIndex);
				return;
			}
			
			if (tips == null || _tipIndex < 0 || _tipIndex >= tips.Length)
				return;
			
			// hide
			Generic.ForEach(tips, (go) => go.SetActive(false));
			// show desired tip
			tips[_tipIndex].SetActive(true);
		}
		
		protected override void _OnShow()
		{
			base._OnShow();
		}
		
		protected override void _OnShown()
		{
			base._OnShown();
			
			GameController.Pause();
		}
		
		protected override void _OnHide()
		{
			base._OnHide();
			
			GameController.Play();
		}
		
		protected override void _OnHidden()
		{
			base._OnHidden();
		}
	}
}
