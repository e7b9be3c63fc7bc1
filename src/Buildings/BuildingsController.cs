/*
 * Keeps the list of placed buildings, loads new ones through a coroutine and passes enemy
 * targeting on to every building in the list. LoadBuilding sets loadingBuilding and starts
 * LoadBuildingWorker. The worker plays the place's purchase particle effect and waits until half
 * of it has played. It then fetches the prefab from ResourceManager, attaches it under the given
 * parent, registers it through AddBuilding and hands it to the callback. After OnDestroy the list
 * is null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MelleNex.ZeroOverhead;
using NewUnits;
using SoundEffects;
using UnityEngine;

namespace Buildings
{
    public class BuildingsController : ZeroOverheadUpdateSingleton<BuildingsController>
    {
        /// <summary>
        /// Raised once for each building that AddBuilding really adds; null and duplicate buildings
        /// return before it fires.
        /// </summary>
        public System.Action<Building> OnBuildingAdded   = null;
        /// <summary>
        /// Raised for any non-null building passed to RemoveBuilding, even one that is not in the
        /// list, before it is removed and destroyed.
        /// </summary>
        public System.Action<Building> OnBuildingRemoved = null;

        /// <summary>
        /// True while a LoadBuildingWorker run is in progress; the worker clears it on success and
        /// on each early exit.
        /// </summary>
        public bool loadingBuilding;

        public List<Building> buildings = new List<Building>();

        /// <summary>
        /// The enemy last passed to TargetEnemy. When it changes, the previous one gets
        /// OnUnTargeted first.
        /// </summary>
        public Unit targetedUnit { get; private set; }
        protected SoundManager sound
        {
            get
            {
                return SoundManager.GetInstance();
            }
        }
        private void Start()
        {
            // Preloads the sound that LoadBuildingWorker plays when a purchase starts.
            sound.Load("SND_Build_Building");
            BloodElevator.footPrintActive = false;
        }

        public void AddBuilding(Building _building)
        {
            if (_building == null)
                return;

            // A building already in the list is ignored, so OnBuildingAdded never fires twice for
            // the same building.
            if (buildings.Contains(_building) == true)
                return;

            buildings.Add(_building);

            if (OnBuildingAdded != null)
                OnBuildingAdded(_building);
        }
        public void RemoveBuilding(Building _building)
        {
            if (_building == null)
                return;

            // Listeners are notified while the building is still in the list and its GameObject
            // still exists.
            if (OnBuildingRemoved != null)
                OnBuildingRemoved(_building);

            buildings.Remove(_building);

            Destroy(_building.gameObject);
            _building = null;
        }

        public void LoadBuilding(PlaceController _placeController, string _prefabPath, Transform _parent, System.Action<Building> _onLoaded)
        {
            // Set before the coroutine starts, so callers see the flag at once.
            loadingBuilding = true;

            StartCoroutine(LoadBuildingWorker(_placeController, _prefabPath, _parent, _onLoaded));
        }

        /// <summary>
        /// loadingBuilding, and the place's own, are reset on success and on every early exit.
        /// </summary>
        private IEnumerator LoadBuildingWorker(PlaceController _placeController, string _prefabPath, Transform _parent, System.Action<Building> _onLoaded)
        {
            if (_placeController == null)
            {
                // With no place controller there is no place flag to clear, so only this
                // controller's flag is reset.
                loadingBuilding = false;
                yield break;
            }

            ParticleSystem _buyBuildingPS = _placeController.buyBuildingParticleSystem;
            if (_buyBuildingPS == null)
            {
                loadingBuilding = false;
                _placeController.loadingBuilding = false;
                yield break;
            }

            sound.Play("SND_Build_Building");

            _buyBuildingPS.Play();
            // Waits until half of the effect's duration has played. For example, with a duration
            // of 2 s the loop exits once time reaches 1 s.
            while (_buyBuildingPS.time < _buyBuildingPS.duration - (_buyBuildingPS.duration * 0.5f))
            {
                yield return null;
            }

            // The building is fetched only after the effect's halfway point.
            Building _building = ResourceManager.GetInstance().GetObject<Building>(ResourceType.Buildings, _prefabPath);
            if (_building == null)
            {
                Debug.LogError("Error, " + _prefabPath + " not found!");
                loadingBuilding = false;
                _placeController.loadingBuilding = false;
                yield break;
            }

            // The building sits at the origin of the given parent and takes its place's controller
            // and controls.
            _building.parent = _parent;
            _building.localPosition = Vector3.zero;
            _building.placeController = _placeController;
            _building.controls = _placeController.controls;

            // Registration raises OnBuildingAdded before the caller's _onLoaded callback runs.
            AddBuilding(_building);

            if (_onLoaded != null)
                _onLoaded(_building);

            // On success only this controller's flag is cleared; the place controller's flag is
            // left as it is.
            loadingBuilding = false;
        }

        public void TargetEnemy(NewUnits.Unit enemyUnit)
        {
            if (targetedUnit != null )
                targetedUnit.OnUnTargeted();

            // Passing null clears the target: the previous unit is un-targeted and every building
            // receives null.
            targetedUnit = enemyUnit;

            for (int i = 0; i < buildings.Count; i++)
            {
                Building building = buildings[i];

                if (building != null)
                {
                    if (enemyUnit != null)
                    enemyUnit.OnTargeted();

                    building.TargetEnemy(enemyUnit);
                }
            }


        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            foreach (Building _b in buildings)
            {
                // Entries whose objects are already destroyed are skipped.
                if (_b == null)
                    continue;

                Destroy(_b.gameObject);
            }

            buildings.Clear();
            buildings = null;
        }
    }
}
