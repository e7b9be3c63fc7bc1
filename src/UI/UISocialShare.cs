/*
 * Wires two buttons that each open a fixed web page in the system browser; both buttons must be
 * assigned before Awake subscribes to their clicks.
 */
using UnityEngine;

namespace UI {
    public class UISocialShare : MonoBehaviour {
        public tk2dUIItem fbButton = null;
        public tk2dUIItem twButton = null;

        void Awake() {
            Assert.IsAssigned(fbButton);
            Assert.IsAssigned(twButton);

            fbButton.OnClick += OnShareOnFacebook;
            twButton.OnClick += OnShareOnTwitter;
        }

        void OnShareOnFacebook() {
            Application.OpenURL("http://www.gamestudio.example/belrivex-facebook");
        }
        
        void OnShareOnTwitter() {
            Application.OpenURL("http://www.gamestudio.example/belrivex-twitter");
        }
        
        // Multiple Share Alert
        public void MultipleShareDialog(string text, string serviceType) {
            Debug.Log("Multiple share dialog supports only UNITY_IPHONE");
        }
    }
}
