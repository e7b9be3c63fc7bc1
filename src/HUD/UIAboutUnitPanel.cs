/*
 * Info panel for one selected unit that shows its localized name, lives, attack and speed, and
 * offers the target button only for enemy units. It extends the shared panel base with click
 * filtering and with change detection, so the texts are rebuilt only when a shown stat changes.
 */
using UnityEngine;
using UI.Heroes;
using NewUnits;

namespace HUD
{
    public class UIAboutUnitPanel : UIInfoPanelBase<UIAboutUnitPanel>
    {
        public tk2dTextMesh unitName;
        public tk2dTextMesh unitLives;
        public tk2dTextMesh unitAttack;
        public tk2dTextMesh unitSpeed;
        
        public UI.Heroes.TargetUnit targetUnit;

        private float _lastLives = -1;
        private float _lastAttack = -1;
        private float _lastSpeed = -1;
		
        protected override void Awake()
        {
            Assert.IsAssigned(unitName);
            Assert.IsAssigned(unitLives);
            Assert.IsAssigned(unitAttack);
            Assert.IsAssigned(unitSpeed);

            base.Awake();
        }

        protected override void OnClickMissed(tk2dUIItem item)
        {
            bool ignoreHide = false;
            // Clicks on the target button, or on a UI item belonging to a hero, do not count as
            // missed, so the panel stays open.
            if ((targetUnit != null) && (targetUnit.IsTargetButton(item))) {
                ignoreHide = true;
            }

            Hero hero = null;
            if (item != null && item.parent != null) {
                hero = item.parent.GetComponent<Hero>();
            }

            if (hero != null && hero.IsMineUIItem(item)) {
                ignoreHide = true;
            }

            if (!ignoreHide) {
                base.OnClickMissed(item);
            }
        }
		
		public override void Show(Unit unit)
		{
            // Reselecting the unit already shown does nothing; switching units unselects the
            // previous one first.
            if(unit == null || selectedUnit == unit)
            {
                return;
            }

            targetUnit.SetActive(unit is EnemyUnit);

            if (selectedUnit != null && selectedUnit != unit)
            {
                selectedUnit.OnUnselect();
            }
			
			string key = unit.typeName;
            string translation = Localization.GetInstance().GetValue(key);
            // Falls back to the raw type name when no translation exists.
            unitName.text = translation == null ? key : translation;
			
			base.Show(unit);
		}

        public override void Hide()
        {
            if (!shown)
            {
                return;
            }

            if(selectedUnit != null)
            {
                selectedUnit.OnUnselect();
            }
            selectedUnit = null;

            SetActive(false);
            base.Hide();

            // Resetting the caches makes the next UpdateProperties rewrite all texts.
            _lastLives = _lastAttack = _lastSpeed = -1f;
        }
		
        protected override void UpdateProperties()
		{
            if(selectedUnit == null)
            {
                return;
            }
			
            base.UpdateProperties();

            // Skips the rebuild while lives, attack and speed all equal the cached values.
            if (_lastLives == selectedUnit.lives && _lastAttack == selectedUnit.attack && _lastSpeed == selectedUnit.speed)
            {
                return;
            }
            
            _lastLives = selectedUnit.lives;
            _lastAttack = selectedUnit.attack;
            _lastSpeed = selectedUnit.speed;

            int lives = BelrivexConfigHelper.RoundToInt(selectedUnit.lives);

            // Lives are shown as at least 1, so 0.4 lives reads 1/max instead of 0.
            if (lives < 1) {
                lives = 1;
            }

            unitLives.text = lives + "/" + BelrivexConfigHelper.RoundToInt(selectedUnit.maxLives);
            
            // One decimal place, so 12.34 shows as 12.3.
            unitAttack.text = _lastAttack.ToString("F1");

            unitSpeed.text = BelrivexConfigHelper.ToSpeedStringValue(_lastSpeed);
        }
    }
}
