/*
 * Wraps a loading indicator: it checks the reference in Awake, starts with the indicator hidden,
 * and SetLoadingActive switches it on or off.
 */
using UnityEngine;

namespace UI
{
	public class UILoadingBar : MonoBehaviour {
	
		public UILoadingIndicator indicator;

		void Awake() {
			Assert.IsAssigned(indicator);
			SetLoadingActive(false);
		}

		void Update () {

		}

		public void SetLoadingActive(bool _active)
		{
			if (indicator==null)
				return;

			indicator.SetActive(_active);
		}

		private void SetButtonAlpha(float _a)
		{
			tk2dSprite[] components = indicator.GetComponentsInChildren<tk2dSprite>();
			foreach (tk2dSprite c in components) {
				if (c==null)
					continue;
				
				c.SetAlpha(_a);
			}
		}
	}
}
