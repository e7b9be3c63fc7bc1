using System.Collections;
using UnityEngine;

namespace Libs
{
	/// <summary>
	/// Loads a scene in place of the loaded ones (Application.LoadLevelAsync) and reports the load as
	/// it goes: OnLoadStarted when it starts, OnLoading(progress) each frame until it is done, then
	/// OnLoaded, on a later frame than LoadAsync. The loader is persistent, so it outlives the loads.
	/// </summary>
	public class LevelLoaderBase<T> : MonoSingletonPersistent<T>
	{
		public void LoadAsync(string _sceneName)
		{
			StartCoroutine(Load(_sceneName));
		}

		IEnumerator Load(string _sceneName)
		{
			AsyncOperation operation = Application.LoadLevelAsync(_sceneName);
			OnLoadStarted();

			while (!operation.isDone)
			{
				OnLoading(operation.progress);
				yield return null;
			}

			OnLoaded();
		}

		public virtual void OnLoadStarted()
		{
		}

		protected virtual void OnLoading(float _progress)
		{
		}

		protected virtual void OnLoaded()
		{
		}
	}
}
