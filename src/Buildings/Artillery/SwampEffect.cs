/*
 * Tracks which units overlap a rotated rectangular swamp and reports their entries and exits.
 * SetupOBB builds the swamp box and selects the quadtree columns over it, and until then
 * Man_Update does nothing. Each update tests the units in those columns, and those already inside,
 * against the box. A set of inside units makes OnEnemyInRectangle and OnEnemyOutRectangle fire
 * only on changes. The same set starts the looping bubble sound for the first unit and stops it
 * when the last one leaves. ScaleByPercents grows the visual, the texture repetition and the box
 * together.
 */
using UnityEngine;
using Spartial;

using NewUnits;
using System;
using System.Collections.Generic;
using MelleNex.ZeroOverhead;

namespace Buildings.Artillery
{
	public class SwampEffect : ZOMonoBehaviourAG<SwampEffect, BuildingsController>
	{
		//FIELDS
		public GameObject sprite;
		public ParticleSystem bubbleParticles;
		
		public Action<Unit> OnEnemyInRectangle;
		public Action<Unit> OnEnemyOutRectangle;
		
		/// <summary>
		/// Unscaled full size; the extent property multiplies it by the world scale.
		/// </summary>
		[SerializeField]
		private Vector3 _extent;
		
		/// <summary>
		/// Per-instance copy of material, so texture repetition changes affect only this swamp.
		/// </summary>
		private Material _material;
		private Vector3 _initLocalScale;
		private float _uniformScale;
		private OBB _swampOBB;
		/// <summary>
		/// Reused for every unit test, reset to each unit's position and fight radius.
		/// </summary>
		private OBB _unitOBB;
		private SoundEffects.Sound _bubbleSound;
		
		public ArtilleryBuilding building;
		
		public Material material;
		public MeshRenderer meshRenderer;
		private List<GridColumn> gridColumns;

		protected UnitsController unitsController;
		/// <summary>
		/// Units currently inside; Add and Remove report whether membership changed, which gates
		/// the events.
		/// </summary>
		private HashList<Unit> _unitsInRectangle = new HashList<Unit>();
		
		//PROPERTIES
		protected SoundEffects.SoundManager sound
		{
			get {return SoundEffects.SoundManager.GetInstance();}
		}
		
		protected QuadTree quadTree
		{
			get {return QuadTree.GetInstance();}
		}
		
		public Vector3 extent
		{
			get { return Vector3.Scale(_extent, this.transform.lossyScale); }
			set { _extent = value; }
		}
		
		public float angleRad
		{
			get { return this.transform.rotation.eulerAngles.z * Mathf.Deg2Rad; }
		}
		
		//METHODS
		void Awake()
		{
			Assert.IsAssigned(meshRenderer);
			Assert.IsAssigned(sprite);
			Assert.IsAssigned(bubbleParticles);
			
			_material = new Material(material);
			meshRenderer.material = _material;
			Assert.IsAssigned(_material);
			
			_initLocalScale = this.localScale;
		}
		
		// Use this for initialization
		void Start ()
		{
			unitsController = UnitsController.GetInstance();
			
			_bubbleSound = sound.Load("SND_AB_Swamp_Ambient");
			Assert.IsAssigned(_bubbleSound);
			
			if (_bubbleSound != null)
				_bubbleSound.SetLooping(true);
		}
		
		public override void Man_Update()
		{
			// Both stay null until Start and SetupOBB have run.
			if(unitsController == null || gridColumns == null)
				return;
			
			for (int i = 0; i < gridColumns.Count; i++)
			{
				var gridColumn = gridColumns[i];
				
				if (gridColumn == null || gridColumn.items == null)
					continue;
				
				foreach(var enemyUnit in gridColumn.items)
					this.CheckUnitInRectangle(enemyUnit);
			}

			// Units already inside are rechecked, so those that left the selected columns or died
			// are still removed.
			for (int i = 0; i < _unitsInRectangle.Count; i++)
			{
				var enemyUnit = _unitsInRectangle[i];

				CheckUnitInRectangle(enemyUnit);
			}
		}

		private void CheckUnitInRectangle(Unit enemyUnit)
		{
			if (enemyUnit == null)
			{
				return;
			}
			// Dead units are removed without a box test.
			if (enemyUnit.state == UnitState.Dead)
			{
				OnRemoveUnitFromRectangle(enemyUnit);
				return;
			}
			_unitOBB.Origin = enemyUnit.position.ToVector2();
			
			var unitRadius = enemyUnit.fightRadius;
			
			// Each unit is treated as a square whose side is twice its fight radius.
			_unitOBB.HalfWidths = new Vector2(unitRadius, unitRadius);
			
			var isIntersect = _swampOBB.Intersects(_unitOBB);
			
			if(isIntersect)
				OnAddUnitToRectangle(enemyUnit);
			else
				OnRemoveUnitFromRectangle(enemyUnit);
		}

		private void OnAddUnitToRectangle(Unit enemyUnit)
		{
			if(_unitsInRectangle.Add(enemyUnit))
				_OnEnemyInRectangle (enemyUnit);
		}
		private void OnRemoveUnitFromRectangle(Unit enemyUnit)
		{
			if(_unitsInRectangle.Remove(enemyUnit))
				_OnEnemyOutRectangle (enemyUnit);
		}
		
		void _OnEnemyInRectangle (Unit _enemyUnit)
		{
			if(OnEnemyInRectangle != null)
				OnEnemyInRectangle.Invoke(_enemyUnit);
			
			// Count is 1 only right after the first unit enters, so the sound starts once.
			if(_unitsInRectangle.Count == 1)
				PlayBubbleSound();
		}
		
		void _OnEnemyOutRectangle(Unit _enemyUnit)
		{
			if(OnEnemyOutRectangle != null)
				OnEnemyOutRectangle.Invoke(_enemyUnit);
			
			if(_unitsInRectangle.Count < 1)
				StopBubbleSound();
		}
		
		private void PlayBubbleSound()
		{
			if (_bubbleSound != null)
				_bubbleSound.Play();
		}
		
		private void StopBubbleSound()
		{
			if (_bubbleSound != null)
				_bubbleSound.Stop();
		}
		
		public void Sell()
		{
			StopBubbleSound();
		}
		
		public override void SetActive(bool _active)
		{
			// Deactivating silences the ambient sound before the base hides the object.
			if(!_active)
				StopBubbleSound();

			base.SetActive(_active);
		}
		
		public void SetupOBB()
		{
			// Half-widths are half the scaled extent; z is dropped in the conversion to 2D.
			_swampOBB = new OBB(position.ToVector2(), 
			                    angleRad, 
			                    extent * 0.5f);
			
			_unitOBB = new OBB(Vector2.zero, 
			                   0,
			                   Vector2.zero);
			
			// Columns are chosen only here; later scaling does not reselect them.
			var bounds = new Bounds2D(position, extent);
			gridColumns = quadTree.SelectColumn (bounds);
		}
		
		public void ScaleByPercents(float _byPercents)
		{
			if (_material == null)
				return;
			
			// X and z grow by the full factor but y by a fifth; an initial scale of (1,1,1) with
			// 0.5 gives (1.5,1.1,1.5) and a texture repeat of 1.5.
			localScale = _initLocalScale + new Vector3(_initLocalScale.x, 
			                                           _initLocalScale.y * 0.2f, 
			                                           _initLocalScale.z) * _byPercents;
			
			_uniformScale = 1 + _byPercents;
			
			_material.SetFloat("_TexRepeat", _uniformScale);
			
			// Keeps the box in step with the new world scale.
			_swampOBB.HalfWidths = extent * 0.5f;
		}
		
		public void SetAlpha(float a)
		{
			if (_material == null)
				return;
			var _color = _material.color;
			_color.a = a;
			// The alpha is written to both the instance copy and the source material.
			material.color = _material.color = _color;
		}
		
		public void PauseBubbles()
		{
			// With looping off, the system finishes its current cycle and then stops instead of
			// cutting off.
			bubbleParticles.loop = false;
		}
		
		public void PlayBubbles()
		{
			bubbleParticles.loop = true;
			bubbleParticles.Play();
		}
	}
}
