/*
 * Shows or hides the shop button's content object and logs each change; does nothing if no content
 * is assigned.
 */
namespace UI {
	public class UIShopButton : MonoSingleton<UIShopButton> {
		public UnityEngine.GameObject content = null;
		
		public override void SetActive(bool _active) {
			if (content == null) return;
		
			UnityEngine.Debug.Log("UIShopButton.SetActive " + _active);

			content.SetActive(_active);
		}
	}
}
