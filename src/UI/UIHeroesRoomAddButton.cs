/*
 * Upgrade button that pulses its scale between 0.85 and 1.05 while active and returns to unit
 * scale when deactivated.
 */
using UnityEngine;

namespace UI
{
	public class UIHeroesRoomAddButton : UIDeactivableButton
	{
		private Timer _easeTimer = new Timer();

		// MonoBehaviour functions
		private void Update()
		{
			if (!isDeactivated) SetUniformScale(_easeTimer.Loop(0.85f, 1.05f, 0.25f));
		}

		private void SetUniformScale(float s)
		{
			localScale = new Vector3(s, s, s);
		}

		public override void SetDeactivated(bool _deactivated)
		{
			base.SetDeactivated(_deactivated);
			if (_deactivated) localScale = Vector3.one;
		}
	}
}
