/*
 * AlcoholA enemy unit that, in Start, fetches an Alcohol from the units controller and keeps it
 * inactive, invisible and unregistered. Each update it scans for allies, and when an AlcoholB
 * comes into radius it merges with it. The merge shows and activates the Alcohol with this unit's
 * parent, node, path, position and animation, registers it, shows an enemy tip for it, and then
 * destroys both this unit and the AlcoholB. Start must run before AttachTogether, because
 * _mergedAlcohol is assigned there.
 */
using NewUnits;
using UnityEngine;

namespace NewUnits
{
    public class AlcoholA : EnemyUnit
    {
        public Alcohol _mergedAlcohol;

        protected override void Awake()
        {
            lives = Global.Config.Units.AlcoholA.lives;
            attack = Global.Config.Units.AlcoholA.attack;
            defense = Global.Config.Units.AlcoholA.defense;
            teleportWeight = Global.Config.Units.AlcoholA.teleportWeight;
            speed = Global.Config.Units.AlcoholA.speed;
            oxygenAddition = Global.Config.Units.AlcoholA.oxygenAddition;
            livesAttack = Global.Config.Units.AlcoholA.livesAttack;
            base.Awake();
        }


        protected override void Start()
        {
            base.Start();
            // Assert.IsAssigned checks that the units controller returned an Alcohol for this
            // transform.
            _mergedAlcohol = unitsController.GetUnit<Alcohol>("Alcohol", transform);
            Assert.IsAssigned(_mergedAlcohol);

            _mergedAlcohol.SetActive(false);

            _mergedAlcohol.visibility = Visibility.Invisible;
            unitsController.UnregisterUnit(_mergedAlcohol);
        }

        public override void Man_Update()
        {
            base.Man_Update();

            // This scan drives OnAllyInRadius and so triggers the merge.
            FindNearbyAllyUnits();
        }

        protected override void OnAllyInRadius(EnemyUnit _allyUnit)
        {
            if (_allyUnit is AlcoholB)
                AttachTogether(_allyUnit);
        }

        public void AttachTogether(Unit _withUnit)
        {
            if (_withUnit == null || gameObject == null)
            {
                return;
            }

            _mergedAlcohol.visibility = Visibility.VisibleAll;
            // Cleared so that the Alcohol's SetOnStart skips its base call once the unit is
            // activated below.
            _mergedAlcohol.useSetOnStart = false;

            _mergedAlcohol.SetActive(true);
            // Parent, node, path, position index, position and current animation are copied from
            // this unit before OnSpawn.
            _mergedAlcohol.parent = parent;
            _mergedAlcohol.nodeIndex = nodeIndex;
            _mergedAlcohol.SetPath(pathIndex);
            _mergedAlcohol.SetPositionIndex(positionIndex);
            _mergedAlcohol.SetPosition(position);
            _mergedAlcohol.PlayAnimationOnUnit(currAnimationID);
            _mergedAlcohol.OnSpawn();

            unitsController.RegisterUnit(_mergedAlcohol);
            var _enemyTips = MonoSingletonFromScene<UI.EnemyTips>.GetInstance();
            if (_enemyTips != null)
            {
                _enemyTips.ShowTip(_mergedAlcohol.typeName);
            }


            // Both source units are destroyed, leaving the Alcohol as their single replacement.
            Destroy(_withUnit.gameObject);
            Destroy(gameObject);
        }
    }
}
