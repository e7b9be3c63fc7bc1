/*
 * Panel for the current hero showing its thumbnail, experience level and progress bar, dimming the
 * thumbnail while the hero is missing or dead. Each LateUpdate raises the level when progress
 * reaches 1 and rewrites the level text and bar only when they change. It also moves the panel
 * beside the scoreboard whenever the wave config's orientation differs from the one last applied.
 * Clicking the panel asks the heroes controller to select the current hero.
 */
using UnityEngine;

namespace UI.Heroes
{
    using HUD;
    using Waves;
    
    public class HeroPanel : UIInfoPanelBase<HeroPanel>
    {
        public UIProgressbar levelProgress;
        public tk2dTextMesh levelText;
        public tk2dSprite thumbnailSprite;
        public tk2dUIItem uiItem;
        public ParticleSystem particleEffect;
        
        protected NewUnits.HeroExpable currHero;
        /// <summary>
        /// Starts at a value matching no Orientation member, so the first LateUpdate always
        /// positions the panel.
        /// </summary>
        private Orientation orientation = (Orientation) 100;
        /// <summary>
        /// Starts true so the thumbnail keeps its own colour until the hero first becomes missing
        /// or dead.
        /// </summary>
        private bool _panelThumbActive = true;

        public Scoreboard scoreboard;

        private int lastExpLevel = -1;
        private float lastExpLevelProgress = -1;

        public enum Orientation
        {
            Left,
            Top
        }

        protected HeroesController heroesController
        {
            get
            {
                return HeroesController.GetInstance();
            }
        }

        protected SoundEffects.SoundManager sound
        {
            get
            {
                return SoundEffects.SoundManager.GetInstance();
            }
        }

        protected WaveConfig waveConfig
        {
            get
            {
                return WaveConfig.GetInstance();
            }
        }

        protected override void Awake ()
        {
            base.Awake();
            if(uiItem!=null){
                uiItem.OnClick += OnClick;
            }
        }

        private void SetPanelThumbActive(bool active)
        {
            if (thumbnailSprite == null || _panelThumbActive == active)
            {
                return;
            }

            _panelThumbActive = active;
            thumbnailSprite.color = active ? Color.white : new Color(0.3f, 0.3f, 0.3f);
        }

        /// <summary>
        /// Does not call the base LateUpdate, so the base panel's click-outside and auto-hide
        /// checks do not run here.
        /// </summary>
        protected override void LateUpdate ()
        {
            SetPanelThumbActive(currHero != null && currHero.state != NewUnits.UnitState.Dead);
            
            if(currHero == null || levelText == null)
            {
                return;
            }

            if(currHero.expLevelProgress >= 1f)
            {
                // After the increment, expLevel differs from lastExpLevel, so the level text below
                // updates in the same frame.
                OnLevelUp();
            }

            var expLevel = currHero.expLevel;
            if (lastExpLevel != expLevel)
            {
                levelText.text = expLevel.ToString();
                lastExpLevel = expLevel;
            }

            var progress = currHero.expLevelProgress;
            if (lastExpLevelProgress != progress)
            {
                levelProgress.value = progress;
                lastExpLevelProgress = progress;
            }

            if(orientation != waveConfig.heroPanelOrientation) {
                orientation = waveConfig.heroPanelOrientation;
                // Left places the panel 0.095 to the right of the scoreboard's bottom-left corner;
                // Top places it at the scoreboard's top-right corner, lowered slightly.
                switch(orientation) {
                    case Orientation.Left:
                        position = new Vector3(scoreboard.bounds.min.x + 0.095f, scoreboard.bounds.min.y, 0);
                        break;
                    case Orientation.Top:
                        position = new Vector3(scoreboard.bounds.max.x, scoreboard.bounds.max.y - 0.08141959f, 0);
                        break;
                } 
            }
        }
        
        public void Setup(NewUnits.HeroExpable hero)
        {
            if(hero == null)
            {
                return;
            }
            
            currHero = hero;
            
			// The sprite name is the hero's type name followed by _Thumb.
			tk2dExtensions.SetSpriteByID(thumbnailSprite, hero.typeName + "_Thumb");

            base.Show(hero);
        }
        
        private void OnClick()
        {
            heroesController.SelectCurrentHero();
        }
        
        private void OnLevelUp()
        {
            if(currHero == null)
            {
                return;
            }
            
            ++currHero.expLevel;
            
            if(particleEffect != null)
            {
                particleEffect.Play();
            }
            
            sound.Play("SND_HUD_HeroLevelUp");
        }
    }
}
