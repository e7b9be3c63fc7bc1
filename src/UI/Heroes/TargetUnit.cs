/*
 * Button on the unit info panel that tells BuildingsController to target the panel's selected
 * unit.
 */
using UnityEngine;
using Buildings;

namespace UI.Heroes
{
    using HUD;

    public class TargetUnit : MonoBehaviourAG
    {
        public UIAboutUnitPanel parentPanel;
        public tk2dUIItem targetUnitButton;

        private void Awake()
        {
            Assert.IsAssigned(parentPanel);
            Assert.IsAssigned(targetUnitButton);

            targetUnitButton.OnClick += OnClick;
        }

        private void OnClick()
        {
            if(parentPanel == null)
            {
                return;
            }

            BuildingsController.Instance.TargetEnemy(parentPanel.selectedUnit);
        }

        /// <summary>
        /// Lets the panel recognise clicks on this button and stay open.
        /// </summary>
        public bool IsTargetButton(tk2dUIItem item)
        {
            return item == targetUnitButton;
        }
    }
}
