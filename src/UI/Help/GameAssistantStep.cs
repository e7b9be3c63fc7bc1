/*
 * Immutable record of one assistant step: its number, a show delay, and whether to hide the
 * assistant. All three are set by the constructor.
 */
using UnityEngine;

namespace UI.Help
{
	public class GameAssistantStep
	{
		public GameAssistantStep(int _step, float _showDelay, bool _hideAssistant)
		{
			step = _step;
			showDelay = _showDelay;
			hideAssistant = _hideAssistant;
		}

		public int step { get; private set; }
		public float showDelay{ get; private set; }
		public bool hideAssistant{ get; private set; }
	}
}
