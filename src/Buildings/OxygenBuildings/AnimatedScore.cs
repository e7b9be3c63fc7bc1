/*
 * Holds a text mesh whose string SetText replaces. Awake asserts it is assigned, and SetText does
 * nothing while it is null.
 */
namespace Buildings.OxygenBuildings
{
	using UnityEngine;

	public class AnimatedScore : MonoBehaviour
	{
		#region Fields

		public tk2dTextMesh text;

		#endregion

		#region Methods

		private void Awake()
		{
			Assert.IsAssigned(text);
		}

		public void SetText(string _text)
		{
			if (text == null) return;

			text.text = _text;
		}

		#endregion
	}
}
