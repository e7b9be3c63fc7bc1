/*
 * Tracks which other buildings overlap a parent building. The check repeats about every half
 * second from the Man_Update tick and raises OnBuildingInRadius or OnBuildingOutRadius when a
 * building enters or leaves. buildingsInRadius keeps the overlaps between scans. The building list
 * is fetched lazily from BuildingsController and then kept.
 */
using Buildings;
using System.Collections.Generic;
using MelleNex.ZeroOverhead;

namespace Triggers
{
	public class BuildingBuildingTrigger : IZOMonoBehaviourAG
	{
		public System.Action<Building> OnBuildingInRadius;
		public System.Action<Building> OnBuildingOutRadius;

		public HashSet<Building> buildingsInRadius = new HashSet<Building>();

		private List<Building> _buildings;

		protected Building parentBuilding;

		public BuildingBuildingTrigger(Building parentBuilding)
		{
			this.parentBuilding = parentBuilding;
		}

		protected BuildingsController buildingsController { get { return BuildingsController.GetInstance(); } }
		protected List<Building> buildings 
		{ 
			get
			{ 
				// The list reference is cached after the first fetch that succeeds, so later
				// changes to that same list are seen.
				if(_buildings == null && buildingsController != null) _buildings = buildingsController.buildings;
				return _buildings; 
			} 
		}
		private float _updateTimer;

		public bool used { get{return true;} set { } }

		#region IZOMonoBehaviourAG implementation

		public void Man_FixedUpdate ()
		{
		}

		public void Man_LateUpdate ()
		{
		}

		public void Man_Update ()
		{
			// Adds frame time until 0.5 is reached, then runs a scan and resets, so scans come
			// about every half second.
			if(_updateTimer < 0.5f)
			{
				_updateTimer += ZeroOverheadUpdateSingleton<BuildingsController>.deltaTime;
				return;
			}
			
			SearchForNeighbours();

			_updateTimer = 0;
		}

		#endregion

		public void SearchForNeighbours()
		{
			if(parentBuilding == null || buildings == null) return;

			// Entries that now compare equal to null are dropped without raising
			// OnBuildingOutRadius.
			buildingsInRadius.RemoveWhere(b => b == null);
			
			for(int i=0; i < buildings.Count; i++)
			{
				Building building = buildings[i];

				if (building == null || building == parentBuilding) continue;

				
				// The parent uses its radius and the other building its platformRadius, so two
				// buildings may judge their overlap differently.
				bool inRadius = EllipseCollisionTestSingleton.GetInstance().collision.CollideWithEllipse(
					parentBuilding.position, 
					parentBuilding.radius, 
					building.position, 
					building.placeController.platformRadius);

				
				if(inRadius)
				{
					if(!buildingsInRadius.Contains(building))
					{
						buildingsInRadius.Add(building);
						
						if(OnBuildingInRadius != null && building != null) OnBuildingInRadius(building);
					}
				}
				else
				{
					if(buildingsInRadius.Contains(building))
					{
						buildingsInRadius.Remove(building);
						
						if(OnBuildingOutRadius != null && building != null)  OnBuildingOutRadius(building);
					}
				}
			}
		}
	}
}
