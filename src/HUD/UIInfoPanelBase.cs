/*
 * Generic singleton panel that shows a selected unit. While shown, LateUpdate hides it once the
 * unit is gone or dead, treats a mouse press as a click outside, and refreshes the subclass's
 * properties each frame.
 */
using UnityEngine;

namespace HUD
{
    public class UIInfoPanelBase<T> : MonoSingleton<T> where T : UnityEngine.Component
    {
        public GameObject content;

        private float _shownTimestamp = 0f;

        public bool shown { get; private set; }

        public NewUnits.Unit selectedUnit { get; protected set; }

        protected virtual void Awake()
        {
            SetActive(false);
        }

        protected virtual void LateUpdate()
        {
            if ( shown )
            {
                // Check mouse click out
                if ( Input.GetMouseButtonDown(0) && ( ( Time.realtimeSinceStartup - _shownTimestamp  ) > 0.25f ) && (selectedUnit != null) )
                {
                    OnClickMissed( tk2dUIManager.Instance.PressedUIItem );
                }
				
                if( selectedUnit == null || (selectedUnit != null && selectedUnit.state == NewUnits.UnitState.Dead))
				{
					Hide();
                    return;
				}

                UpdateProperties();
            }
        }

        public virtual void Show(NewUnits.Unit unit)
        {
            _shownTimestamp = Time.realtimeSinceStartup;
            SetActive( true );
            selectedUnit = unit;
            
            UpdateProperties();

            shown = true;
        }

        public virtual void Hide()
        {
            // Only clears the flag; hiding the content is left to subclasses.
            shown = false;
        }

        protected virtual void UpdateProperties()
        {

        }

        protected virtual void OnClickMissed(tk2dUIItem item)
        {
            Hide();
        }

        public override void SetActive(bool _active)
        {
            if (content == null)
            {
                return;
            }
			
            content.SetActive(_active);
        }
    }
}
