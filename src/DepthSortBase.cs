/*
 * Holds a layer's start, range and current depth for subclasses that compute depth in Sort; Set
 * resets depth to 0. With range 10, depth 3 and start -2, inverseLayerDepth is 10 - 3 - 2 = 5.
 */
using UnityEngine;

public abstract class DepthSortBase 
{
	public float layerStart { get; protected set; }
	public float layerRange { get; protected set; }
	public float depth { get; protected set; }
	public float inverseLayerDepth { get { return layerRange - depth - Mathf.Abs( layerStart ); } }


	public abstract void Sort( Vector3 _position );

	public void Set( float _layerStart, float _layerRange )
	{
		layerStart = _layerStart;
		layerRange = _layerRange;
		depth = 0;
	}
}
