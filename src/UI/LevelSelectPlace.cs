/*
 * Clickable map spot that requires a collider and a tk2dUIItem on its GameObject, and exposes that
 * item's click as an OnClick event.
 */
namespace UI {
	namespace LevelSelect {
		using System;
		public class LevelSelectPlace : UnityEngine.MonoBehaviour{
			/// <summary>
			/// Handlers added before Awake has found uiItem, or while it is missing, are silently
			/// dropped.
			/// </summary>
			public event Action<tk2dUIItem> OnClick {
				add {
					if (uiItem != null) {
						uiItem.OnClickUIItem += value;
					}
				}
				remove {
					if (uiItem != null) {
						uiItem.OnClickUIItem -= value;
					}
				}
			}

			public tk2dUIItem uiItem { get; set; }
			public LevelSelector selector { get; set; }

			void Awake() {
				Assert.IsAssigned(collider);
				// uiItem
				uiItem = GetComponent<tk2dUIItem>();
				Assert.IsAssigned(uiItem);
			}

			void Start() {
			}
		}
	}
}
