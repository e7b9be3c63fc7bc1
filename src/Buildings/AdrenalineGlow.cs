using Bonuses;
using UnityEngine;

namespace Buildings
{
	/// <summary>
	/// Manages the feedback of the buildings which are affected by the adrenaline(do not confuse this glow with the 
	/// glow of the adrenaline pod speed upgrade that also appears on the buildings when the pod is dropped into them)
	/// </summary>
	public class AdrenalineGlow : MonoBehaviourAG 
	{
		/// <summary>
		/// Current status
		/// </summary>
		enum Status
		{
			Hidden,
			Hiding,
			Shown,
			Showing,
		}

		public tk2dSprite glow;
		
		/// <summary>
		/// Current status glow
		/// </summary>
		Status _status = Status.Hidden;
		float _time;
		bool _swap = true;

		
		/// <summary>
		/// The glow child is enabled once. After that, visibility is controlled by this object's
		/// own active state.
		/// </summary>
		void Awake()
		{
			Assert.IsAssigned(glow);

			SetGlowActive(true);
			SetActive(false);
		}

		void Update()
		{
            if (_status == Status.Showing)
            {
                if (_time < 1)
                {
                    // Fades at 6 units per second, so the full 0 to 1 range takes about 1/6 s.
                    _time += Time.deltaTime * 6;
                }
				
                if (_time >= 1)
                {
                    _time = 1;
                    _status = Status.Shown;
                }
				
                SetAlpha(_time);
            }
            else if (_status == Status.Hiding)
            {
                if (_time > 0)
                {
                    _time -= Time.deltaTime * 6;
                }
				
                if (_time <= 0)
                {
                    _time = 0;
                    SetActive(false);
                    _status = Status.Hidden;
                }
				
                SetAlpha(_time);
            }
            else if (_status == Status.Shown)
            {
                // While shown, the alpha value oscillates between about 0.6 and 2 at 0.25 per
                // second, which is about 5.6 s per half cycle (1.4 / 0.25).
                if (!_swap)
                {
                    if (_time >= 0.6f)
                        _time -= Time.deltaTime * 0.25f;
                    else
                        _swap = true;
                }
                else
                {
                    if (_time <= 2)
                        _time += Time.deltaTime * 0.25f;
                    else
                        _swap = false;

                }

                SetAlpha(_time);
            }
		}

		/// <summary>
		/// Starts from the current _time, so a Show issued during a hide fades back up from where
		/// it was.
		/// </summary>
		public void Show()
		{
		    _status = Status.Showing;
			SetActive(true);
        }
		
		public void Hide()
		{
            // The object stays active until the fade in Update reaches 0.
            _status = Status.Hiding;
		}
        
        private void SetGlowActive(bool _active)
        {
            if (glow == null)
            {
                return;
            }
            
            glow.SetActive(_active);
        }
        
        public void SetAlpha(float _alpha)
        {
            if (glow == null)
            {
                return;
            }
            
            glow.SetAlpha(_alpha);
        }
	}
}
