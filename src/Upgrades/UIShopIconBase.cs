/*
 * Gives shop icons a persistent bought count in Storage keyed "US_Icon_" plus the object name.
 * Setting it saves the value, then calls OnBoughtCountChanged.
 */
using UnityEngine;

namespace Upgrades
{
	public abstract class UIShopIconBase: UI.UISelectableIconBase
	{
		public const string prefix = "US_Icon_";
		
		public string id { get { return prefix + name; } }
		public bool hasBeenAlreadyBought { get { return Storage.HasKey(id); } }

		public int boughtCount
		{
			get { return Storage.GetInt(id, 0); }
			set
			{
				Storage.SetInt(id, value);
				OnBoughtCountChanged();
			}
		}

		protected abstract void OnBoughtCountChanged();
	}
}
