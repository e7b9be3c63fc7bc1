using System;
using UnityEngine;

/// <summary>
/// Persistent from the first menu on: when the application goes to the background it frees the
/// assets that nothing references any more, as the level loader does between scenes.
/// </summary>
public class MemoryManager : MonoSingletonPersistent<MemoryManager>
{
	void OnApplicationPause(bool _paused)
	{
		if (!_paused)
			return;

		Resources.UnloadUnusedAssets();
		GC.Collect();
	}
}
