/*
 * Base for clickable icons that carry a Status. It takes the tk2dUIItem on the same object and
 * routes its clicks to OnClick. While focused, any mouse release not on this icon calls
 * OnClickMissed when canMissClick allows. SetStatus runs the hook for the new status only when the
 * status actually changes.
 */
using UnityEngine;

namespace UI
{
	public abstract class UISelectableIconBase: MonoBehaviourAG
	{
		public enum Status
		{
			Disabled,
			Locked,
			Focus,
			Unlocked
		}
		
		
		public Status status;
		
		protected tk2dUIItem uiItem;

		public abstract bool canMissClick { get; }

		protected Player player { get { return Singleton<Player>.GetInstance(); } }
		protected BELRIVEXLocalization localization { get { return BELRIVEXLocalization.GetInstance(); } }
		
		protected virtual void Awake()
		{
			uiItem = GetComponent<tk2dUIItem>();
			
			Assert.IsAssigned(uiItem);
			
			uiItem.OnClickUIItem += OnClick;
		}
		
		protected virtual void Update()
		{
			// PressedUIItem is read on the release frame to tell a tap on this icon from a tap
			// elsewhere.
			if (status == Status.Focus && Input.GetMouseButtonUp(0))
			{
				var item = tk2dUIManager.Instance.PressedUIItem;
				
				if (item != uiItem && canMissClick)
					OnClickMissed();
			}
		}
		
		protected abstract void OnClick(tk2dUIItem _item);
		protected abstract void OnClickMissed();

		protected virtual void OnLocked() {}
		protected virtual void OnFocused() {}
		protected virtual void OnUnlocked() {}

		public virtual void SetStatus(Status _status)
		{
			if (_status == status)
				return;
			
			// Disabled has no hook. Setting it only updates the field.
			switch (_status)
			{
				case Status.Locked:
					OnLocked();
					break;
				case Status.Focus:
					OnFocused();
					break;
				case Status.Unlocked:
					OnUnlocked();
					break;
			}

			// Assigned after the hook runs, so hooks still see the old status in the field.
			status = _status;
		}
	}
}
