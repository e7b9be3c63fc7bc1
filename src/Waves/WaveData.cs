/*
 * Describes one enemy wave as a start time, a path index and a list of UnitData entries. Builder
 * methods append fixed formations at step offsets from _timeMove, with an index argument of 0, 1
 * or 2 and _pathIndex as the last argument. The callback constructor lets a caller run these
 * builders on the new wave, then shifts every unit by the wave time and fills unset path indexes.
 * SetTimeMove and SetPathIndex return the wave so they can be chained before a builder.
 */
using System;
using System.Collections.Generic;
using NewUnits;
using System.Linq;
using UnityEngine;

namespace Waves
{
	public class WaveData
	{
		/// <summary>
		/// Floor for time in both constructors: a requested 3 is stored as 5, while 8 stays 8.
		/// </summary>
		protected const float minWaveTime = 5f;

		/// <summary>
		/// Only stored here, by the constructor or SetStatus; nothing in this class reads it.
		/// </summary>
		public enum Status
		{
			None = 0,
			IndicatorHidden
		}

		/// <summary>
		/// Range used by AddUnit when random is true; max is treated as inclusive there.
		/// </summary>
		struct RandomPathIndexStruct
		{

			public bool random;
			public int min;
			public int max;
			public RandomPathIndexStruct(int min, int max, bool random)
			{
				this.random = random;
				this.min = min;
				this.max = max;
			}
		};

		/// <summary>
		/// Its -1 default matches the value SetAllUnitsPathIndexAtTime treats as unset.
		/// </summary>
		private int _pathIndex = -1;
		/// <summary>
		/// Base offset for the builders; only the counted SetWaveBlockDefenseTriangleR overload
		/// changes it as a side effect.
		/// </summary>
		private float _timeMove;
		private List<UnitData> _unitData = new List<UnitData>();
		/// <summary>
		/// Once enabled it stays enabled, since SetPathIndexRand is the only writer and always sets
		/// random to true.
		/// </summary>
		private RandomPathIndexStruct _randomPathIndex = new RandomPathIndexStruct(0, 0, false);

		public Status status { get; set; }
		public int id { get; set; }
		public int pathIndex { get; set; }
		public float time { get; set; }
		public bool mainWave { get; set; }
		public WaveData parentWave { get; set; }

		/// <summary>
		/// Returns the live list, so callers that modify it change the wave.
		/// </summary>
		public List<UnitData> units { get { return _unitData; } }

		/// <summary>
		/// Order matters: the callback must add units before SetAllUnitsPathIndexAtTime runs,
		/// because the shift only touches units already in the list. Status is assigned last, so
		/// the callback sees Status.None.
		/// </summary>
		public WaveData(int _pathIndex, float _time, Action<WaveData> _unitsAction, bool _mainWave = false, Status _status = Status.None)
		{
			pathIndex = _pathIndex;
			time = _time < minWaveTime ? minWaveTime : _time;
			mainWave = _mainWave;

			if (_unitsAction != null)
			{
				_unitsAction(this);
			}

			// Passes the unclamped _time: for _time = 3 the wave's time is 5 while each unit is
			// shifted by 3.
			SetAllUnitsPathIndexAtTime( _pathIndex, _time);

			status = _status;
		}

		/// <summary>
		/// Builds an empty wave with no callback and no time shift; mainWave takes the
		/// isLastCaveman flag.
		/// </summary>
		public WaveData(int _pathIndex, float _time, bool isLastCaveman = false)
		{
			pathIndex = _pathIndex;
			time = _time < minWaveTime ? minWaveTime : _time;
			mainWave = isLastCaveman;

			status = Status.None;
		}

		/// <summary>
		/// Combines time, pathIndex and the list's reference hash; id, status and mainWave take no
		/// part.
		/// </summary>
		public override int GetHashCode()
		{
			return time.GetHashCode() ^ pathIndex.GetHashCode() ^ _unitData.GetHashCode();
		}

		/// <summary>
		/// The shift adds rather than assigns, so each call moves all units again: with time 5, a
		/// unit at offset 2 reaches 7, then 12 on a second call.
		/// </summary>
		public void SetAllUnitsPathIndexAtTime()
		{
			SetAllUnitsPathIndexAtTime(pathIndex, time);
		}

		public void SetStatus(Status _status)
		{
			status = _status;
		}

		/// <summary>
		/// Turns formation offsets into absolute times and gives units with pathIndex -1 the passed
		/// path; any other index, including a random one, is kept.
		/// </summary>
		public void SetAllUnitsPathIndexAtTime(int _pathIndex, float _time)
		{
			foreach ( var item in _unitData ) {
				item.time += _time;
				if (item.pathIndex == -1) {
					item.pathIndex = _pathIndex;
				}
			}
		}

		public void AddUnit(UnitData _unit)
		{
			if (_randomPathIndex.random)
			{
				// Random.Range with int arguments excludes max, hence the +1: min 0 and max 2
				// yield 0, 1 or 2. This replaces the path index the builder passed.
				_unit.pathIndex = UnityEngine.Random.Range(_randomPathIndex.min, _randomPathIndex.max + 1);
			}

			_unitData.Add(_unit);
		}

		/// <summary>
		/// Uses exact float equality, so only units whose time equals _time exactly are returned;
		/// an empty array when none match.
		/// </summary>
		public UnitData[] GetUnitsAtTime(float _time)
		{
			return _unitData.Where(item => item.time == _time).ToArray();
		}

		public override string ToString()
		{
			return string.Format("[WaveData: id={0}, pathIndex={1}, time={2}, mainWave={3}]", id, pathIndex, time, mainWave);
		}

		/// <summary>
		/// Affects the path argument of later builder calls only, not the wave's pathIndex
		/// property.
		/// </summary>
		public WaveData SetPathIndex(int pathIndex)
		{
			_pathIndex = pathIndex;
			return this;
		}

		public void SetPathIndexRand(int min, int max)
		{
			_randomPathIndex = new RandomPathIndexStruct(min, max, true);
		}

		public WaveData SetTimeMove(float timeMove)
		{
			_timeMove = timeMove;
			return this;
		}

		public void SetWaveBlockDefenseOne(UnitTypes unitTypes)
		{
			SetWaveBlockDefenseOne(unitTypes, 0);
		}

		/// <summary>
		/// Adds a single unit at _timeMove with the given index; the one-argument form uses index
		/// 0.
		/// </summary>
		public void SetWaveBlockDefenseOne(UnitTypes unitTypes, int positionIndex)
		{
			AddUnit( new UnitData(unitTypes, _timeMove, positionIndex, _pathIndex) );
		}

		/// <summary>
		/// Seven units: indexes 1, 0, 2 at offset 0, index 0 alone at +1, then 1, 0, 2 again at +2.
		/// </summary>
		public void SetWaveBlockDefense1(UnitTypes unitTypes)
		{
			AddUnit( new UnitData(unitTypes, _timeMove, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove, 2, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 1, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 2, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 2, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 2, 2, _pathIndex) );
		}
		/// <summary>
		/// Three units on index 0, two steps apart, with unitTypesMain in the middle at +2.
		/// </summary>
		public void SetWaveBlockDefenseLine(UnitTypes unitTypes, UnitTypes unitTypesMain)
		{
			AddUnit( new UnitData(unitTypes, _timeMove, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypesMain, _timeMove + 2, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 4, 0, _pathIndex) );
		}

		/// <summary>
		/// Indexes 1 and 2 at offset 0, index 0 at +1, indexes 1 and 2 at +2: five units.
		/// </summary>
		public void SetWaveBlockDefenseSpider(UnitTypes unitTypes)
		{
			AddUnit( new UnitData(unitTypes, _timeMove, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove, 2, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 1, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 2, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 2, 2, _pathIndex) );
		}

		/// <summary>
		/// Same five-unit layout, with unitTypesMain in the index 0 slot at +1.
		/// </summary>
		public void SetWaveBlockDefenseSpider(UnitTypes unitTypes, UnitTypes unitTypesMain)
		{
			AddUnit( new UnitData(unitTypes, _timeMove, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove, 2, _pathIndex) );
			AddUnit( new UnitData(unitTypesMain, _timeMove + 1, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 2, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 2, 2, _pathIndex) );
		}

		/// <summary>
		/// Nine units: pairs on indexes 1 and 2 at offsets 0, 1, 3 and 4, with index 0 alone at +2.
		/// </summary>
		public void SetWaveBlockDefenseSpiderPlus(UnitTypes unitTypes)
		{
			AddUnit( new UnitData(unitTypes, _timeMove, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove, 2, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 1, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 1, 2, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 2, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 3, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 3, 2, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 4, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 4, 2, _pathIndex) );
		}
		/// <summary>
		/// The seven-unit shape of SetWaveBlockDefense1 stretched to offsets 0, 2 and 4, with
		/// unitTypesMain alone at +2.
		/// </summary>
		public void SetWaveBlockDefense666(UnitTypes unitTypes, UnitTypes unitTypesMain)
		{
			AddUnit( new UnitData(unitTypes, _timeMove, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove, 2, _pathIndex) );
			AddUnit( new UnitData(unitTypesMain, _timeMove + 2, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 4, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 4, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 4, 2, _pathIndex) );
		}

		/// <summary>
		/// Pairs on 1 and 2 at offsets 0 and 2, and a full row of 1, 0, 2 at +1: seven units.
		/// </summary>
		public void SetWaveBlockDefenseHa(UnitTypes _unitTypes)
		{
			AddUnit( new UnitData(_unitTypes, _timeMove, 1, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove, 2, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 1, 1, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 1, 0, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 1, 2, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 2, 1, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 2, 2, _pathIndex) );
		}

		/// <summary>
		/// Index 0 at offsets 0 and 1, then a full row of 1, 0, 2 at +2.
		/// </summary>
		public WaveData SetWaveBlockDefenseTeR(UnitTypes _unitTypes)
		{
			AddUnit( new UnitData(_unitTypes, _timeMove, 0, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 1, 0, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 2, 1, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 2, 0, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 2, 2, _pathIndex) );
			return this;
		}

		/// <summary>
		/// Cross shape: index 0 at offsets 0 and 2, a full row of 1, 0, 2 at +1.
		/// </summary>
		public WaveData SetWaveBlockDefensePlus(UnitTypes _unitTypes)
		{
			AddUnit( new UnitData(_unitTypes, _timeMove, 0, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 1, 1, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 1, 0, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 1, 2, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 2, 0, _pathIndex) );
			return this;
		}

		/// <summary>
		/// Same cross, with unitTypesMain in the centre at +1 and no return value.
		/// </summary>
		public void SetWaveBlockDefensePlus(UnitTypes _unitTypes, UnitTypes _unitTypesMain)
		{
			AddUnit( new UnitData(_unitTypes, _timeMove, 0, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 1, 1, _pathIndex) );
			AddUnit( new UnitData(_unitTypesMain, _timeMove + 1, 0, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 1, 2, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 2, 0, _pathIndex) );
		}

		/// <summary>
		/// Three units: index 0 at offset 0, indexes 1 and 2 at +1.
		/// </summary>
		public WaveData SetWaveBlockDefenseTriangleR(UnitTypes _unitTypes)
		{
			AddUnit( new UnitData(_unitTypes, _timeMove + 1, 1, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove, 0, _pathIndex) );
			AddUnit( new UnitData(_unitTypes, _timeMove + 1, 2, _pathIndex) );
			return this;
		}
		/// <summary>
		/// Same triangle, with unitTypes2 as the leading index 0 unit.
		/// </summary>
		public void SetWaveBlockDefenseTriangleR(UnitTypes unitTypes, UnitTypes unitTypes2)
		{
			AddUnit( new UnitData(unitTypes, _timeMove + 1, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes2, _timeMove, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 1, 2, _pathIndex) );
		}
		/// <summary>
		/// Lays count triangles and leaves _timeMove advanced by count * spacing, so later builders
		/// start after them. With _timeMove 0, count 3 and spacing 2 the triangles lead at 0, 2 and
		/// 4 and _timeMove ends at 6; count 0 or less adds nothing.
		/// </summary>
		public void SetWaveBlockDefenseTriangleR(UnitTypes unitTypes, int count, float spacing)
		{
			for (int i = 0;i < count; i++)
			{
				SetWaveBlockDefenseTriangleR(unitTypes);
				_timeMove += spacing;
			}
		}
		/// <summary>
		/// Index 0 at offsets 0 and 2, indexes 1 and 2 at +1: four units.
		/// </summary>
		public void SetWaveBlockDefenseKoso(UnitTypes unitTypes)
		{
			AddUnit( new UnitData(unitTypes, _timeMove + 1, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 1, 2, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 2, 0, _pathIndex) );
		}
		/// <summary>
		/// The one-type layout plus a unitTypesMain unit on index 0 at +1, giving five.
		/// </summary>
		public void SetWaveBlockDefenseKoso(UnitTypes unitTypes, UnitTypes unitTypesMain)
		{
			AddUnit( new UnitData(unitTypes, _timeMove + 1, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypesMain, _timeMove + 1, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 1, 2, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 2, 0, _pathIndex) );
		}
		/// <summary>
		/// Index 0 at offsets 0 and 1, then pairs on 1 and 2 at +2, +3 and +4: eight units.
		/// </summary>
		public void SetWaveBlockDefenseTriangleRPlus(UnitTypes unitTypes)
		{
			AddUnit( new UnitData(unitTypes, _timeMove, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 1, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 2, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 2, 2, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 3, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 3, 2, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 4, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 4, 2, _pathIndex) );
		}

		/// <summary>
		/// Pairs on 1 and 2 at offsets 0 and 3, with two unitTypesPneu units on index 0 at +1 and
		/// +2.
		/// </summary>
		public void SetWaveBlockDefenseSpiderPneu(UnitTypes unitTypes, UnitTypes unitTypesPneu)
		{
			AddUnit( new UnitData(unitTypes, _timeMove, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove, 2, _pathIndex) );
			AddUnit( new UnitData(unitTypesPneu, _timeMove + 1, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypesPneu, _timeMove + 2, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 3, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 3, 2, _pathIndex) );
		}

		/// <summary>
		/// Five units in one line on index 0 at offsets 0 to 4, unitTypesMain third.
		/// </summary>
		public void SetWaveBlockDefenseCandy(UnitTypes unitTypes, UnitTypes unitTypesMain)
		{
			AddUnit( new UnitData(unitTypes, _timeMove, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 1, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypesMain, _timeMove + 2, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 3, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 4, 0, _pathIndex) );
		}

		/// <summary>
		/// The SetWaveBlockDefenseSpiderPneu layout with a single unit type: six units.
		/// </summary>
		public void SetWaveBlockDefenseXko(UnitTypes unitTypes)
		{
			AddUnit( new UnitData(unitTypes, _timeMove, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove, 2, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 1, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 2, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 3, 1, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove + 3, 2, _pathIndex) );
		}

		/// <summary>
		/// Three units on index 0 one step apart, mainTypes in the middle.
		/// </summary>
		public void SetWaveBlockDefenseTrain(UnitTypes unitTypes, UnitTypes mainTypes)
		{
			AddUnit( new UnitData(unitTypes, _timeMove, 0, _pathIndex) );
			AddUnit( new UnitData(mainTypes, _timeMove+1, 0, _pathIndex) );
			AddUnit( new UnitData(unitTypes, _timeMove+2, 0, _pathIndex) );
		}
		
		/// <summary>
		/// Alternates indexes 1 and 2 one step apart for each whole i below _lenght: 4 gives 1, 2,
		/// 1, 2 at offsets 0 to 3, 2.5 gives three units, and 0 adds none.
		/// </summary>
		public WaveData SetWaveBlockDefenseCikCak(UnitTypes _unitTypes, float _lenght)
		{
			for (float i = 0; i < _lenght; i++)
			{
				int positionIndex = 1;
				if ( (i % 2) == 1) {
					positionIndex = 2;
				}
				AddUnit( new UnitData(_unitTypes, _timeMove + i, positionIndex, _pathIndex) );
			}
			return this;
		}

		/// <summary>
		/// Walks the pattern 1, 0, 2, 0, 1 one step apart, wrapping every five units: the default
		/// 16 covers offsets 0 to 15, with the sixth unit back on index 1.
		/// </summary>
		public void SetWaveBlockDefenseCikCakUltra(UnitTypes _unitTypes, float _lenght = 16)
		{
			int[] positionIndexArray = new int[] {1, 0, 2, 0, 1};
			for (float i = 0; i < _lenght; i++)
			{
				AddUnit( new UnitData(_unitTypes, _timeMove + i, positionIndexArray[BelrivexConfigHelper.ToInt(i) % 5], _pathIndex) );
			}
		}

		/// <summary>
		/// Full rows of 1, 0, 2 at offsets i * (1 + spacing): length 3 with spacing 0.5 gives rows
		/// at 0, 1.5 and 3.
		/// </summary>
		public void SetWaveBlockDefenseQuad(UnitTypes _unitTypes, float _lenght, float spacing)
		{
			for (float i = 0; i < _lenght; i++)
			{
				float spacingAmount = 0;
				if ( i != 0 )
				{
					spacingAmount = spacing * i;
				}
				AddUnit( new UnitData(_unitTypes, _timeMove + i+spacingAmount, 1, _pathIndex) );
				AddUnit( new UnitData(_unitTypes, _timeMove + i+spacingAmount, 0, _pathIndex) );
				AddUnit( new UnitData(_unitTypes, _timeMove + i+spacingAmount, 2, _pathIndex) );
			}
		}
		/// <summary>
		/// Full rows of 1, 0, 2 one step apart; the default length 1 adds a single row of three.
		/// </summary>
		public void SetWaveBlockDefenseQuad(UnitTypes _unitTypes, float _lenght = 1)
		{
			for (float i = 0; i < _lenght; i++)
			{
				AddUnit( new UnitData(_unitTypes, _timeMove + i, 1, _pathIndex) );
				AddUnit( new UnitData(_unitTypes, _timeMove + i, 0, _pathIndex) );
				AddUnit( new UnitData(_unitTypes, _timeMove + i, 2, _pathIndex) );
			}
		}
		/// <summary>
		/// Rows like SetWaveBlockDefenseQuad with middleunit on index 0 in each row.
		/// </summary>
		public void SetWaveBlockDefenseSpecQuad(UnitTypes unitTypes, UnitTypes middleunit, float lenght = 1 )
		{
			for (float i = 0; i < lenght; ++i)
			{
				AddUnit(new UnitData(unitTypes, _timeMove + i, 1, _pathIndex));
				AddUnit(new UnitData(middleunit, _timeMove + i, 0, _pathIndex));
				AddUnit(new UnitData(unitTypes, _timeMove + i, 2, _pathIndex));
			}
		}

		/// <summary>
		/// Pairs on indexes 1 and 2 one step apart, returning the wave for chaining.
		/// </summary>
		public WaveData SetWaveBlockDefenseQuad2(UnitTypes _unitTypes, float _lenght = 1)
		{
			for (float i = 0; i < _lenght; i++)
			{
				AddUnit( new UnitData(_unitTypes, _timeMove + i, 1, _pathIndex) );
				AddUnit( new UnitData(_unitTypes, _timeMove + i, 2, _pathIndex) );
			}
			return this;
		}
		/// <summary>
		/// Pairs on 1 and 2 at offsets i * (1 + spacing), as in the spaced SetWaveBlockDefenseQuad.
		/// </summary>
		public void SetWaveBlockDefenseQuad2(UnitTypes _unitTypes, float _lenght, float spacing)
		{
			for (float i = 0; i < _lenght; i++)
			{
				float spacingAmount = 0;
				if ( i != 0 )
				{
					spacingAmount = spacing * i;
				}
				AddUnit( new UnitData(_unitTypes, _timeMove + i+spacingAmount, 1, _pathIndex) );
				AddUnit( new UnitData(_unitTypes, _timeMove + i+spacingAmount, 2, _pathIndex) );
			}
		}

		/// <summary>
		/// Resolves to the three-argument overload, so lenght units go on index 0 one step apart.
		/// </summary>
		public WaveData SetWaveBlockDefenseTail(UnitTypes _unitTypes, float lenght = 1)
		{
			SetWaveBlockDefenseTail(_unitTypes, lenght, 0);
			return this;
		}
		/// <summary>
		/// Pairs on indexes 1 and 2 one step apart, like SetWaveBlockDefenseQuad2 but returning
		/// nothing.
		/// </summary>
		public void SetWaveBlockDefenseTailDouble(UnitTypes unitTypes, float lenght)
		{
			for (float i = 0; i < lenght; i++)
			{ 
				AddUnit(new UnitData(unitTypes, _timeMove + i, 1, _pathIndex));
				AddUnit(new UnitData(unitTypes, _timeMove + i, 2, _pathIndex));
			}
		}
		/// <summary>
		/// One index for all units, spaced i * (1 + delay): length 3 with delay 1 gives offsets 0,
		/// 2 and 4.
		/// </summary>
		public WaveData SetWaveBlockDefenseTail(UnitTypes unitTypes, float lenght, int positionIndex = 0, float delay = 0)
		{
			for (float i = 0; i < lenght; i++)
			{
				float spacingAmount = 0;
				if ( i != 0 )
				{
					spacingAmount = delay * i;
				}
				AddUnit( new UnitData(unitTypes, _timeMove + i + spacingAmount, positionIndex, _pathIndex) );
			}
			return this;
		}
		/// <summary>
		/// Same as the delayed overload with delay 0, without a return value.
		/// </summary>
		public void SetWaveBlockDefenseTail(UnitTypes unitTypes, float lenght, int positionIndex)
		{
			for (float i = 0; i < lenght; i++)
			{
				AddUnit( new UnitData(unitTypes, _timeMove + i, positionIndex, _pathIndex) );
			}
		}
	}
}
