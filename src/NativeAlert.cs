/*
 * Persistent singleton that passes alert requests to the static Alert overloads and reports the
 * pressed button back through OnClick. ButtonClicked receives the button number as a string.
 */
using UnityEngine;

public class NativeAlert : MonoSingletonPersistent<NativeAlert>
{
	public System.Action<int> OnClick = null;

	#region Main

	protected override void Awake()
	{
		base.Awake();
	}

	#endregion

	#region Show Alert

	public void Show(string _title, string _message, string _okButton, string _cancelButton)
	{
		Alert.Show(_title, _message, _okButton, _cancelButton);
	}

	public void Show(string _title, string _message, string _okButton)
	{
		Alert.Show(_title, _message, _okButton);
	}

	#endregion

	#region Button Callback

	public void ButtonClicked(string _buttonStr)
	{
		int buttonNum = 0;
		// A string that does not parse leaves buttonNum at 0, so it reaches OnClick as button 0.
		int.TryParse(_buttonStr, out buttonNum);

		if (OnClick != null)
		{
			OnClick(buttonNum);
		}
	}

	#endregion
}
