/*
 * Maps a unit's y, taken as -1 to 1, to a z inside the layer and writes it back, only when the
 * unit reports a changed position.
 */
using UnityEngine;

namespace NewUnits
{
	public class DepthSortByAxis
	{
		public float layerStart = 0;
		public float layerRange = -1;
		
		float initialDepth;
		
		protected Unit parentUnit;
	
		public DepthSortByAxis( Unit parentUnit)
		{
			this.parentUnit = parentUnit;
			initialDepth = parentUnit.currPosition.z;
		}
		
		public void Sort()
		{
			if( parentUnit == null )
			{
				return;
			}
			
			if( !parentUnit.changedPosition )
			{
				return;
			}
			
			
			Vector3 position = parentUnit.currPosition;
			// With the defaults, y = 0 gives 0.5 and a depth of -0.5; if the unit started at z
			// -0.8, the smaller magnitude is replaced by -0.8.
			float axisPositionPercentage = ( position.y + 1 ) * 0.5f;
			float layerDepth = layerStart + ( layerRange * ( 1 - axisPositionPercentage ) );

			if (MelleNex.Mathf.MathfFast.Abs(layerDepth) < MelleNex.Mathf.MathfFast.Abs(initialDepth)){
				layerDepth = initialDepth;
			}

			position.z = layerDepth;

			parentUnit.currPosition = position;
		}
		
		public void Destroy()
		{
			parentUnit = null;
		}
	}
}
