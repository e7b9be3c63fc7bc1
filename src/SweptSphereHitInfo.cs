/*
 * Result of a swept sphere test: the collider that was hit and the hit time.
 */
using UnityEngine;

public struct SweptSphereHitInfo
{
	public SphereColliderAG collider;
	public float            time;
}
