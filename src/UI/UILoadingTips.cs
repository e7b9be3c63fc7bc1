/*
 * Shows a tip prefab chosen for the level about to load inside a container. It switches the tips
 * background on and the other plate off, and HideTips reverses this.
 */
using UnityEngine;

namespace UI
{
	public class UILoadingTips : MonoBehaviour {

		// sprites to show/hide on tip load/destroy
		public tk2dSprite bloodPlateSprite;
		public tk2dSprite tipsBackground;

		public Transform tipsContainer;

		private GameObject currTipGO;

		public void ShowRandomTip()
		{
			UILoadingTipsController  tipsController = Singleton<UILoadingTipsController>.GetInstance();
			
			LoadingTipContainer randomTip = tipsController.GetRandomTipForLevel( UI.LevelSelect.LevelSelectController.currLevelIdToLoad );
			// When no tip covers the level, the tip area is reset to its hidden look.
			if (randomTip==null) {
				Debug.LogWarning("Suitable tip not found!");
				HideTips();
				return;
			}
			
			string path = "UI/Menu/LoadingTips/"+randomTip.ID;
			Debug.Log("Load tip "+path);
			currTipGO = Prefabs.Load( path );
			if (currTipGO == null)
					return;

			// keep the tip's local position inside the container
			Vector2 pos = currTipGO.transform.localPosition;
			currTipGO.transform.parent = tipsContainer;
			currTipGO.transform.localPosition = pos;

			currTipGO.SetActive(true);
			
			tipsBackground.SetActive(true);
			bloodPlateSprite.SetActive(false);						
		}

		public void HideTips(){
			if (tipsContainer==null)
				return;

			foreach (Transform t in tipsContainer) {
				if (t==null)
					continue;
				Destroy(t.gameObject);
			}
			
			tipsBackground.SetActive(false);
			bloodPlateSprite.SetActive(true);
		}

		public void DestroyCurrTip()
		{
			if (currTipGO!=null) {
				Destroy(currTipGO);
				currTipGO = null;
			}
		}
	}
}
