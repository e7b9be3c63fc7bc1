using UnityEngine;
using NewUnits;

namespace Buildings
{
	public class Flash : Beam
	{
		protected override void Awake()
		{
			base.Awake();

			SetColor(Color.white); // hack
			SetLineThickness(0.025f); //hack
		}

	}
}
