/*
 * A single score pill that switches between its active and inactive objects. When shown it plays a
 * sound and an animation, and it reports completion through its callback.
 */
using UnityEngine;

namespace UI
{
	public class Pill : PillBase {
		
		public void Show(System.Action _onShown)
		{
			if (animation == null)
				return;
			
			SetActive(true);
			
			sound.Play("SND_Get_Pill");
			
			Independent.Animation.Play(animation , delegate { 
				if (_onShown!=null) _onShown();
			});		
						
		}
		
		public override void SetActive(bool _active)
		{
			if (activeGO!=null)
				activeGO.SetActive(_active);
			if (inactiveGO!=null)
				inactiveGO.SetActive(!_active);
		}
	}
}
