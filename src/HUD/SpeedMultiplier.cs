/*
 * Controls the game-speed button. Each click doubles the speed up to 4x and then wraps back to the
 * level's minimum, which comes from the wave config's speed restriction. The chosen speed is kept
 * in a static field readable as multiplier, shown as text such as 2x, and applied to
 * GameController.timeScale.
 */
using UnityEngine;
using Libs;
using Levels;

namespace HUD
{
    public class SpeedMultiplier : MonoSingleton<SpeedMultiplier>
    {
        /// <summary>
        /// Static, so the value outlives this object and is shared by every instance.
        /// </summary>
        private static float _multiplier = 1.0f;
        
        private const float _maxMultiplier = 4f;

        protected UI.Help.HelpController helpController
        {
            get
            {
                return UI.Help.HelpController.GetInstance();
            }
        }

        protected Waves.WaveConfig waveConfig
        {
            get
            {
                return Waves.WaveConfig.GetInstance();
            }
        }
        
        protected Levels.LevelStateController stateController
        {
            get
            {
                return Levels.LevelStateController.GetInstance();
            }
        }

        public tk2dTextMesh speedText;
        public GameObject container;
        private tk2dUIItem _uiItem;
        /// <summary>
        /// Lowest speed the level allows (1, 2 or 4); Awake starts the game at this speed.
        /// </summary>
        private int _minimumMultiplier = 1;

        public static float multiplier
        {
            get {
                return _multiplier;
            }
            private set
            {
                _multiplier = value;
            }
        }
        
        private void Awake()
        {
            _uiItem = GetComponentInChildren<tk2dUIItem>();
            _uiItem.OnClickUIItem += OnClick;
            _minimumMultiplier = waveConfig.levelRestrictions.GetSpeedMultiplierRestriction();
            SetMultiplier( _minimumMultiplier, _changeTimeScale: true );
        }
		
        private void OnClick(tk2dUIItem _item)
        {
            if (GameController.gamePaused)
            {
                return;
            }

            // With a minimum of 1 the cycle is 1, 2, 4, then 8 exceeds the cap and wraps to 1;
            // with a minimum of 4 the speed stays at 4.
            _multiplier *= 2.0f;
            if(_multiplier > _maxMultiplier) {
                _multiplier = _minimumMultiplier;
            }
			
			// set and update current speed
			SetMultiplier( BelrivexConfigHelper.RoundToInt(_multiplier) );
			
            // The help controller receives the float value after any wrap.
            helpController.OnClickedSpeedMultiplier(_multiplier);
        }

        public void ResetMultiplier()
        {
            SetMultiplier( _minimumMultiplier );
        }

        public void SetDefaultMultiplier()
        {
            SetMultiplier( 1 );
        }
        
		public void SetMultiplier( int _multiplier )
		{
            SetMultiplier( _multiplier, true );
		}

        public void SetMultiplier( int _multiplier, bool _changeTimeScale )
        {
			// Values outside 0..4, or a missing text mesh, are logged and ignored, so neither the
			// speed nor the time scale changes.
			if( (speedText == null) || (_multiplier < 0) || (_multiplier > _maxMultiplier) ) 
			{
				Debug.Log("Error, unable to set multiplier " + _multiplier );
				return;
			}
			
            // While paused (loading, menus) the speed is only stored; GameController.Play applies it.
            if(_changeTimeScale && !GameController.gamePaused)
            {
			    GameController.timeScale = _multiplier;
            }

            multiplier = _multiplier;
			speedText.text = _multiplier +"x";
		}
        
        public override void SetActive(bool _active)
		{
			if( container == null)
				{
					return;
				}
			container.SetActive(_active);
		}
    }
}
