/*
 * Pulses the shop button once the player's diamonds reach the cheapest price among config fields
 * with the Shop. prefix. That price is looked up once and cached for the button's lifetime.
 */
namespace UI {
	using System.Collections.Generic;
	using System.Linq;
	using MoreLinq;

	public class PulsingShopButton : UIPulsingButton {
		private static PulsingShopButton _instance;

		private bool _lowestPriceObtained = false;
		private int _lowestPrice;
		
		public static PulsingShopButton GetInstance() {
			if (_instance == null) {
				_instance = UnityEngine.Object.FindObjectOfType<PulsingShopButton>();
			}
			
			return _instance;
		}
		
		public override int count {
			get { return player.diamonds; }
		}
		
		public int lowestPriceForActivation {
			get {
				// If there are no shop fields, the price stays 0 but the flag is still set, so the
				// lookup is not repeated and any diamond count of zero or more activates the
				// button.
				if (!_lowestPriceObtained) {
					
					List<Global.ConfigField> _configFields = Global.ConfigBase.GetConfigFields("Shop.");
					if (_configFields != null && _configFields.Count > 0) {
						// Picks the field with the smallest price property; prices of 30, 10 and
						// 20 give 10.
						Global.ConfigField _cheapestPriceField = _configFields.MinBy((_field) => {
							return _field.GetProperty<int>("price");
						});
						
						if (_cheapestPriceField != null) {
							_lowestPrice = _cheapestPriceField.GetProperty<int>("price");
						}
					}

					_lowestPriceObtained = true;
				}

				return _lowestPrice;
			}
		}
		
		protected override int countNeededForActivation {
			get { return lowestPriceForActivation; }
		}
		
		protected override void Start() {
			base.Start();
		}
	}
}
