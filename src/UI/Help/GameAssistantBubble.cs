/*
 * Animates the assistant bubble's scale so each text change pops it in. From Hidden it grows from
 * zero to one over 0.3. From Shown it first shrinks to zero over 0.1 while already showing the new
 * text, then grows again.
 */
using UnityEngine;

namespace UI.Help
{
	public class GameAssistantBubble : Bubble
	{	
		protected State state;

		#region Init
		protected override void Awake()
		{		
			base.Awake();

			state = State.Hidden;
			ResetScale();
		}
		#endregion

		#region Actions
		public override void SetText(string _localizationID)
		{
			base.SetText(_localizationID);

			if(state == State.Hidden)
				Show();
			else if(state == State.Shown)
				Hide();
		}

		private void Show()
		{
			ResetScale();

			Ease.GetInstance().Vector (
				Vector2.zero, Vector2.one, 
				0.3f, EaseType.In,
				(Vector2 _scale) => {UpdateScale(_scale);},
				()=> {state = State.Shown;},
				false
				);
		}

		private void Hide()
		{
			Ease.GetInstance().Vector(
				Vector2.one, Vector2.zero, 
				0.1f, EaseType.Out, 
				(Vector2 _scale) => {UpdateScale(_scale);},
				()=> {state = State.Hidden; Show(); },
				false
				);
		}

		private void UpdateScale(Vector2 _scale)
		{
			// Clamping keeps both axes within 0..1 whatever the ease passes in. The bubble and its
			// text mesh get the same scale, with z fixed at 1.
			_scale.x = Mathf.Clamp01(_scale.x);
			_scale.y = Mathf.Clamp01(_scale.y);

			Vector3 scale = _scale;
			scale.z = 1;

			localScale = scale;
			text.localScale = scale;
		}

		public void ResetScale()
		{
			state = State.Hidden;
			UpdateScale(Vector2.zero);
		}
		#endregion

		public enum State
		{
			Shown,
			Hidden
		}
	}
}
