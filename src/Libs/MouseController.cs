using UnityEngine;

namespace Libs
{
	/// <summary>
	/// The pointer (mouse, or the first touch as Unity reports it through mousePosition) in world
	/// space, through the main camera. Persistent from the level select on.
	/// </summary>
	public class MouseController : MonoSingletonPersistent<MouseController>
	{
		public Vector3 worldPosition
		{
			get { return Camera.main.ScreenToWorldPoint(Input.mousePosition); }
		}
	}
}
