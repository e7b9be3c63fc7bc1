/*
 * Common base for pills that holds the objects for the active and inactive looks, checks them in
 * Awake and gives subclasses the SoundManager. Subclasses decide how SetActive switches between
 * the two objects.
 */
using UnityEngine;

namespace UI
{
	public abstract class PillBase : MonoBehaviour {
		
		public GameObject activeGO;
		public GameObject inactiveGO;

		protected SoundEffects.SoundManager sound {
			get { return SoundEffects.SoundManager.GetInstance(); }
		}

		protected virtual void Awake()
		{
			Assert.IsAssigned(activeGO);
			Assert.IsAssigned(inactiveGO);
		}
		
		public virtual void SetHidden(bool _hidden)
		{
			if (activeGO!=null)
				activeGO.SetActive(_hidden);
			if (inactiveGO!=null)
				inactiveGO.SetActive(_hidden);
		}
		
		public abstract void SetActive(bool _active);
	}
}
