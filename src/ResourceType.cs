/*
 * Sorts resources into seven groups, Buildings through Units, numbered zero to six.
 */
using UnityEngine;

public enum ResourceType
{
	Buildings,
	Icons,
	Particles,
	UI,
	Other,
	Decal,
	Units,
}
