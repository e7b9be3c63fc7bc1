/*
 * Describes one scheduled spawn: which unit type, at what time and at which position and path.
 */
namespace NewUnits
{
	public class UnitData
	{
		public bool spawned = false;

		/// <summary>
		/// A pathIndex of -1 is used when no path is given.
		/// </summary>
		public UnitData(UnitTypes _unitType, float _time, int _positionIndex, int _pathIndex = -1)
		{
			unitType = _unitType;
			time = _time;
			positionIndex = _positionIndex;
			pathIndex = _pathIndex;
		}

		public UnitTypes unitType { set; get; }
		public float time { set; get; }
		public int pathIndex { set; get; }
		public int positionIndex { set; get; }

		/// <summary>
		/// Only the time is printed.
		/// </summary>
		public override string ToString()
		{
			return time.ToString();
		}
	}
}
