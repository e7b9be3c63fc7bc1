/*
 * Per-type singleton holding a config list: GetInstance finds an existing U in the scene or
 * creates a GameObject named after U and T, and OnDestroy clears the cache so the next call
 * resolves again.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonoConfigBase<T, U> : MonoBehaviour where T : class where U : class {
	public List<T> config = new List<T>();

	protected static U instance;
	public static U GetInstance() {
		if(instance == null) {
			instance = FindObjectOfType(typeof (U)) as U;

			if(instance == null) {
				GameObject obj = new GameObject("#" + typeof(U).ToString() + " - " + typeof(T).ToString());
				instance = obj.AddComponent(typeof (U)) as U;
			} 
		}
		return instance;
	}

	public virtual void OnDestroy()
	{
		instance = null;
	}
}
