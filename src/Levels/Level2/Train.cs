/*
 * Each frame hands the timer a delay of _randTime and a callback that plays the train animation
 * and sound and then draws the next delay between 2 and 50 seconds; the first delay is 2.
 */
using UnityEngine;

namespace Levels.Level2 {
    public class Train : MonoBehaviour 
    {
        public Animation animation;
        float _randTime = 2f;

        Timer _randomAnimationTimer = new Timer();

        protected SoundEffects.SoundManager sound { get { return SoundEffects.SoundManager.GetInstance(); } }

        void Update()
        {
            _randomAnimationTimer.Delay(_randTime, delegate () {
                animation.Play();
                sound.Play("SND_Level_2_Train");
                _randTime = Random.Range(2f, 50f);
            });
        }
    }
}
