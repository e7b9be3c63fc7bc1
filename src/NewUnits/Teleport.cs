/*
 * Per-enemy teleport state: TeleportMe moves the unit back along its smoothed path by roughly
 * _range and sets used, which blocks further teleports until Update's one-second timer calls
 * Disable.
 */
using UnityEngine;

namespace NewUnits
{
	/// <summary>
	/// Behaviour for teleporting enemies. It store values.
	/// </summary>
	public class Teleport
	{
		protected EnemyUnit parentUnit;

		public int nodeBeforeTeleport { get; set; }

		public bool used { get; set; }

		Timer _disabledTimer = new Timer();

		public Teleport(EnemyUnit parentUnit)
		{
			// A null unit leaves parentUnit null, which makes TeleportMe do nothing.
			if (parentUnit == null)
				return;

			this.parentUnit = parentUnit;
		}

		public void Update()
		{
			if (!used) return;

			_disabledTimer.Delay(1f, () => {
				Disable();
			});
		}

		public void TeleportMe(float _range, System.Action _onSuccess)
		{
			if (used || parentUnit == null)
				return;

			var path = parentUnit.pathContainer;
			if (path == null)
				return;

			var totalCount = path.smoothNodes.Count;
			var unitNodeIndex = parentUnit.nodeIndex;
			var passedDistance = 0f;
			var newNodeIdx = 0;
			// Walks backward, summing segment lengths until _range is reached: with nodes 1 unit
			// apart, index 5 and range 2.5, it stops at i = 3. If the path start is reached first,
			// the index stays 0.
			for (int i = unitNodeIndex; i > 0; i--)
			{
				var node = path.smoothNodes[i];
				var prevNode = path.smoothNodes[i - 1];
				passedDistance += Vector2.Distance(node, prevNode);
				if (passedDistance >= _range)
				{
					newNodeIdx = i;
					break;
				}
			}
			
			var newPosition = path.smoothNodes[newNodeIdx];

			used = true;

			// Assuming that teleportation is available only once.
			parentUnit.nodeIndex = newNodeIdx;
			parentUnit.SetPosition(newPosition + parentUnit.pathOffset);

			// Doubled for 0.5 s, then halved back.
			parentUnit.nodeSwitchRadius *= 2f;

			Timer.DelayAsync(0.5f, () =>
			{
				parentUnit.nodeSwitchRadius *= 0.5f;
			});

			if (_onSuccess != null)
				_onSuccess();
		}

		public void Disable()
		{
			if (!used)
				return;

			used = false;
		}
	}
}
