/*
 * Shows the player's rounded lives and oxygen and a localized wave counter, rewriting each text
 * only when its value changes. It also exposes its on-screen box so other HUD pieces can be placed
 * against it.
 */
using UnityEngine;
using Libs;
using Levels;

namespace HUD
{
    public class Scoreboard : MonoSingleton<Scoreboard>
    {
        public tk2dTextMesh _lives;
        public tk2dTextMesh _oxygen;
        public tk2dTextMesh _wave;

        private Player _player = Player.GetInstance();

        protected BELRIVEXLocalization localization
        {
            get
            {
                return BELRIVEXLocalization.GetInstance();
            }
        }
        
        private BoxCollider _boxCollider;
        /// <summary>
        /// Box of the collider scaled by localScale, with the object's position as its top-left
        /// corner: size (2, 1) at position (0, 0) gives min (0, -1) and max (2, 0). Without a
        /// BoxCollider an empty Bounds is returned.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                if(_boxCollider == null)
                {
                    _boxCollider = collider as BoxCollider;
                }

                if(_boxCollider == null)
                {
                    return new Bounds();
                }

                Vector2 size = Vector3.Scale(_boxCollider.size, localScale);
                return new Bounds(position + new Vector3(size.x * 0.5f, -size.y * 0.5f), size);
            }
        }

        private LevelController _levelController;
        private string _waveLocalization;
        private int _lastCurrWave;
            
		/// <summary>
		/// These start at -1 so the first Update writes the texts for any non-negative value.
		/// </summary>
		private float _oldLives = -1;
        private float _oldOxygen = -1;

		private void Awake()
		{
            Assert.IsAssigned(_lives);
            Assert.IsAssigned(_oxygen);
            Assert.IsAssigned(_wave);
			
            _levelController = LevelController.GetInstance();

            _waveLocalization = localization.GetValue("wave");
            UpdateWaveText();
        }

        private void Update()
        {
			if(_oldLives != _player.lives)
			{				
				_lives.text = Mathf.Round(_player.lives) + "";
				_oldLives = _player.lives;
			}
			
			if(_oldOxygen != _player.oxygen)
			{				
				_oxygen.text = Mathf.Round(_player.oxygen) + "";
				_oldOxygen = _player.oxygen;
			}

            if(_lastCurrWave != _levelController.currWave)
            {
                UpdateWaveText();
                _lastCurrWave = _levelController.currWave;
            }
        }

        private void UpdateWaveText()
        {
            if(_wave == null)
            {
                return;
            }

            // Reads as the localized word, a space, then current/total, for example 3/10.
            _wave.text = _waveLocalization + " " + _levelController.currWave + "/" + _levelController.numWaves;
        }
    }
}
