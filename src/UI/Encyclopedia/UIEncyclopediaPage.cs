/*
 * Wires a page's buttons so that each click is passed, with the clicked item, to the encyclopedia
 * singleton's window button handler. When the page is destroyed, it removes the button GameObjects
 * and destroys the page's items.
 */
using UnityEngine;

namespace UI.Encyclopedia
{
	public class UIEncyclopediaPage : MonoBehaviourAG
	{
		public tk2dUIItem[] buttons;
		public EncyclopediaItem[] items;

		protected UIEncyclopedia encyclopedia
		{
			get { return UIEncyclopedia.GetInstance(); }
		}

		//=========================================================================
		// Events
		//=========================================================================
		protected virtual void Awake()
		{
			Assert.IsAssigned(buttons);

			foreach(tk2dUIItem item in buttons)
			{
				if(item == null)
					continue;
				
				item.OnClickUIItem += OnClick;
			}
		}

		protected virtual void OnClick(tk2dUIItem _item)
		{
			encyclopedia.OnClickWindowButton(_item);
		}

		/// <summary>
		/// Null entries in either array are skipped. Buttons lose their whole GameObject, while
		/// items go through their own Destroy.
		/// </summary>
		protected override void OnDestroy()
		{
			if(buttons != null)
			{
				foreach(tk2dUIItem item in buttons)
				{
					if(item != null)
						Destroy(item.gameObject);
				}
			}

			if(items != null)
			{
				foreach(var item in items)
				{
					if(item != null)
						item.Destroy();
				}
			}
		}
	}
}
