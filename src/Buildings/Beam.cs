/*
 * Draws a line from this object to one enemy unit for a set duration. Shoot accepts a target only
 * while the beam is inactive, draws the line at once and raises OnShoot. Update then gives
 * Timer.Delay a per-tick callback that redraws and a completion callback that deactivates. It also
 * deactivates at once when the target is null.
 */
using UnityEngine;
using Buildings;
using NewUnits;
using System;


namespace Buildings
{
	public class Beam : Line
	{
		//FIELDS
		public Action<EnemyUnit> OnShoot;
		protected SoundEffects.SoundContainer _beamSound;
		private bool _active;
		private Timer _durationTimer = new Timer();
		
		//PROPERTIES
		public float duration { get; set; }
		
		protected EnemyUnit unit { get; set; }
		
		protected virtual SoundEffects.SoundContainer beamSound { get; set; }
		
		/// <summary>
		/// Setting active also shows or hides the object through SetActive.
		/// </summary>
		public bool active
		{
			get { return _active; }
			set 
			{ 
				_active = value;
				SetActive (_active);
			}
		}
		
		protected SoundEffects.SoundManager sound
		{
			get {return SoundEffects.SoundManager.GetInstance();}
		}
		
		//METHODS
		protected override void Awake ()
		{
			base.Awake();
			
			this.active = false;
		}
		
		public virtual void SetDuration(float duration)
		{
			this.duration = duration;
		}
		
		public void SetDepth(float _depth)
		{
			var localPosition = this.localPosition;
			
			localPosition.z = _depth;
			
			this.localPosition = localPosition;
		}
		
		protected virtual void Update()
		{
			if (active == false)
				return;
			
			if (unit == null)
			{
				Deactivate();
				return;
			}
			
			_durationTimer.Delay(duration, 
			                    () => {Deactivate();}, 
			                    (t) => {DrawLine();});
		}
		
		public virtual void Shoot(EnemyUnit _enemyUnit)
		{
			if (active || _enemyUnit == null)
				return;
			
			active = true;
			unit = _enemyUnit;
			
			DrawLine();
			
			if(OnShoot != null)
				OnShoot.Invoke(unit);
		}
		
		public virtual void Deactivate()
		{
			active = false;
		}
		
		private void DrawLine()
		{
			if(unit == null)
				return;
			
			var startPosition = this.position;
			
			// Both ends are flattened to z 0; SetDepth moves the beam object instead.
			startPosition.z = 0;
			
			var endPosition = unit.position;
			
			endPosition.z = 0;
			
			this.Draw(startPosition, endPosition);
		}
	}
}
