/*
 * Shows one of two arrow sprites, or neither, and only touches them when the requested state
 * differs from the current one.
 */
using UnityEngine;

namespace Buildings
{
	public class UpgradeArrow : MonoBehaviour
	{
		public tk2dSprite activeArrow;
		public tk2dSprite inactiveArrow;

		public enum State
		{
			Active   =0,
			Inactive =1,
			Disabled =2,
			None     =3
		}

		/// <summary>
		/// Starting at None makes the first real SetState apply; SetState(None) stores None but
		/// leaves both sprites unchanged.
		/// </summary>
		private State _state = State.None;

		public void SetState(State state)
		{
			if(_state == state) return;
			_state = state;

			switch(state)
			{
			case State.Active:
				activeArrow.SetActive(true);
				inactiveArrow.SetActive(false);
				break;
			case State.Inactive:
				activeArrow.SetActive(false);
				inactiveArrow.SetActive(true);
				break;
			case State.Disabled:
				activeArrow.SetActive(false);
				inactiveArrow.SetActive(false);
				break;
			}
		}
	}
}
