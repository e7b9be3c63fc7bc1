/*
 * Pops up a pooled sprite bubble that fades and scales in, stays for a given time, then fades and
 * scales out. CriticalAttackBubblesController fills a CasualBubblesController pool from one bubble
 * prefab, takes a free bubble and calls Show. The end of the fade-in starts a timer that calls
 * Hide. Hide hands the bubble back to its recycler before the fade-out ends and deactivates it.
 * CriticalAttackBubble can also mirror its horizontal scale to face a direction.
 */
using UnityEngine;

namespace CasualBubbles
{
	public class CasualBubbleBase : IRecyclablePrefab<CasualBubbleBase>
	{
		public tk2dSprite sprite;
		public float duration { get; private set; }
		public bool active { get; private set; }

		public virtual void Awake()
		{
			Assert.IsAssigned(sprite);
			// Starts hidden so the first Show is accepted.
			OnHidden();
		}

		public virtual void Update(){}

		public virtual void Show(float _duration)
		{
			// A bubble already shown ignores Show, so a second hold timer is not started.
			if(sprite == null || active) return;
			duration = _duration;
			active = true;
			SetActive(true);
			// The 0.15 second fade feeds OnShowing for alpha and scale, and OnShown then starts
			// the hold timer.
			Ease.GetInstance().Alpha(0f, 1f, 0.15f, EaseType.In, OnShowing, OnShown, false);
		}

		public virtual void Hide()
		{
			if(!active) return;
			// The bubble is back in the pool while the fade-out still runs, but active stays true
			// until OnHidden.
			recycler.EnqueueUnusedProjectile(this);
			Ease.GetInstance().Alpha(1f, 0f, 0.15f, EaseType.Out, OnHiding, OnHidden, false);
		}
		
		protected virtual void OnShown()
		{ 
			// Visible time is about 0.15 plus duration plus 0.15 seconds, e.g. 2 seconds gives
			// 2.3.
			Timer.DelayAsync(duration, Hide, null);
		}
		
		protected virtual void OnShowing(float _progress)
		{ 
			SetAlpha(_progress);
			SetUniformScale(_progress);
		}
		
		protected virtual void OnHiding(float _progress)
		{ 
			SetAlpha(_progress);
			SetUniformScale(_progress);
		}

		protected virtual void OnHidden()
		{ 
			SetActive(false);
			active = false;
		}
		
		public void SetAlpha(float _alpha)
		{
			if(sprite == null) return;
			sprite.SetAlpha(_alpha);
		}
		
		public override void SetActive(bool _active)
		{
			if(sprite == null) return;
			sprite.SetActive(_active);
		}

		protected virtual void SetUniformScale(float _s)
		{
			if(sprite == null) return;
			sprite.localScale = Vector3.one * _s;
		}

		public override void Reset(){}
	}

	public class CasualBubblesController : PrefabsRecyclerBase<CasualBubbleBase>
	{
		/// <summary>
		/// Any queued bubble counts as available.
		/// </summary>
		protected override bool DequeueCondition (CasualBubbleBase _prefab)
		{
			return true;
		}
	}

	public class CriticalAttackBubble : CasualBubbleBase
	{
		public void Rotate(float _dir)
		{
			if (_dir == 0) // if _dir is 0 then return
				return;

			Vector3 scale = localScale; //Only rotate on X axis

			float sign = Mathf.Sign(_dir);

			if (sign == 0) return;

			// x becomes the negated magnitude times the sign, e.g. scale.x 2 with _dir 5 gives -2,
			// and _dir -5 gives 2.
			scale.x = -Mathf.Abs(scale.x) * sign;
			localScale = scale;
		}
	}

	public class CriticalAttackBubblesController : MonoSingleton<CriticalAttackBubblesController>
	{
		public CriticalAttackBubble bubble;

		protected CasualBubblesController recycler = new CasualBubblesController();

		protected virtual void Awake()
		{
			recycler.Init(bubble);
		}

		public CriticalAttackBubble ShowBubble(float _duration)
		{
			// When the pool has nothing to give, the method logs and returns null.
			CriticalAttackBubble prefab = (CriticalAttackBubble)recycler.availablePrefab;

			if(prefab == null)
			{ 
				Debug.Log("Error, unable to show CasualBubble!");
				return null;
			}
			prefab.Show(_duration);
			return prefab;
		}
	}
}
