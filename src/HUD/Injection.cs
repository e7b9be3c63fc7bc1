/*
 * Draws a fill bar that grows with level time toward the time of the last wave, with a marker
 * placed along it for each main wave.
 */
using UnityEngine;
using Levels;
using Waves;

namespace HUD
{
    public class Injection : MonoBehaviourAG
    {
        private const float _fluidSize = 450f;
        
        public tk2dSlicedSprite fluidSprite;
        public Transform thumbContainer;
        
        private float _fluidPercents = 0.0f;
        private WaveConfig _waveConfig;

        protected LevelController levelController
        {
            get
            {
                return LevelController.GetInstance();
            }
        }

        void Start()
        {
            Assert.IsAssigned(fluidSprite);
            Assert.IsAssigned(thumbContainer);
            
            _waveConfig = WaveConfig.GetInstance();
            
            SetFluidSize(0f);
            SetWaves();
        }
        
        private void Update()
        {
            // Fraction of the timeline elapsed: levelTime 90 with lastWaveTime 180 gives 0.5 and a
            // bar 225 wide. Once the fraction passes 1 the bar is left at its last width.
            _fluidPercents = levelController.levelTime / _waveConfig.lastWaveTime;
			
			if(_fluidPercents <= 1f)
			{
				SetFluidSize(_fluidPercents);
			}
        }
        
        private void SetFluidSize(float _percents)
        {
            // Clamped to 0..1, so the width ranges from 0 to 450.
            _percents = Mathf.Clamp01(_percents);

            fluidSprite.dimensions = new Vector2(_fluidSize * _percents, fluidSprite.dimensions.y);
        }
        
        private void SetWaves()
        {
            foreach(var wave in _waveConfig.waves)
            {
                if(!wave.mainWave)
                {
                    continue;
                }
                
                var go = ResourceManager.GetInstance().GetObject(ResourceType.UI, "InjectionWaveThumb");
                if(go == null)
                {
                    Debug.Log("Error, prefab InjectionWaveThumb not found!");
                    // A missing prefab ends the whole loop, so later main waves also get no
                    // marker.
                    return;
                }
                
                // The marker's x is this wave's share of the timeline, scaled into the thumb
                // container's local space.
                var percents = wave.time / _waveConfig.lastWaveTime;

                go.transform.parent = thumbContainer;
                go.transform.localPosition = new Vector3(percents * 0.5512398f, 0, 0);
                go.transform.localScale = Vector3.one;
            }
        }
    }
}
