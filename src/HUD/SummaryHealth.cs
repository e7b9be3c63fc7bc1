/*
 * Panel holding a lives text and a glow sprite; its content object starts hidden in Awake and is
 * toggled by SetActive.
 */
using UnityEngine;

namespace HUD
{
    public class SummaryHealth : MonoBehaviourAG
    {
        private bool _active = false;
        
        public GameObject content;
        public tk2dTextMesh lives;
        
        public tk2dSprite glow;

        #region private variables

        private Player _player = Player.GetInstance();
		private float _oldLives = -1;
        private Timer _glowTimer = new Timer();

        #endregion
		
		private void Awake()
		{
			Assert.IsAssigned(lives);
            Assert.IsAssigned(glow);
			
			SetActive(false);
		}

        public override void SetActive(bool _active)
		{
			// Without content nothing changes, including the stored active flag.
			if( content == null)
			{
				return;
			}
			
			content.SetActive(_active);
            this._active = _active;
		}
    }
}
