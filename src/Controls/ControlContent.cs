using UnityEngine;

namespace Controls
{
	/// <summary>
	/// Control content, contains all info for one clickable button.
	/// </summary>
	public class ControlContent
	{
		public Control control;
		public ControlButton controlButton;

		public ControlContent(Control _control, ControlButton _controlButton)
		{
			control = _control;
			controlButton = _controlButton;
		}

		/// <summary>
		/// Id for the ControlContent, very important for identify ControlContent and will catch by PlaceControllers.
		/// </summary>
		/// <value>The name.</value>
		public string name
		{
			get { return controlButton.name; }
		}

		/// <summary>
		/// Price for current ControlContent. It is added to the player's oxygen when the button is clicked, so it is negative when the player spends oxygen.
		/// </summary>
		/// <value>The price.</value>
		public int price
		{
			get { return controlButton.price; }
		}

		/// <summary>
		/// Only for upgrade controls, _controlID is needed to update current building.
		/// </summary>
		/// <value>The I.</value>
		public int controlID
		{
			get { return controlButton.controlID; }
		}
	}
}
