using UnityEngine;

namespace Controls
{
	public class ControlWithUpgradeIndicators : Control {
		public UpgradeIndicator[] upgradeIndicators;

		public int level {
			get;
			set;
		}

		protected override void Start()
		{
			base.Start();

			OnIndicator((_id, _indicator) => {
				_indicator.gameObject.SetActive(false);
			});
		}

		/// <summary>
		/// level is capped at the indicator count. Example: with 3 indicators it goes 1, 2, 3 and
		/// then stops. Ids start at 0, so after level 1 only id 0 is shown.
		/// </summary>
		public void IncreaseLevel()
		{
			if(level < upgradeIndicators.Length) {
				level++;

				Debug.Log("indicator on level " + level);

				OnIndicator((_id, _indicator) => {
					if(_id < (level)) {
						_indicator.gameObject.SetActive(true);
					} else {
						_indicator.gameObject.SetActive(false);
					}
				});
			}
		}

		protected void OnIndicator(System.Action<int, UpgradeIndicator> _action)
		{
			if (_action == null || upgradeIndicators.Length <= 0) {
				return;
			}

			// Ids count only non-null entries, so a null slot shifts the ids of the indicators
			// after it.
			int id = 0;
			foreach(var upgradeIndicator in upgradeIndicators) {
				if (upgradeIndicator != null) {
					_action(id++, upgradeIndicator);
				}
			}
		}
	}
}
