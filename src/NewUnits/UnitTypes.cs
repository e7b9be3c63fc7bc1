/*
 * Lists unit kinds; regular ones come first and the two boss kinds, RockyBoss and CancerBoss,
 * last.
 */
using UnityEngine;

namespace NewUnits
{
	public enum UnitTypes
	{
		Angina,
		Angina_Pro,
		Cold,
		Cold_Pro,
		Flu,
		FluSmall,
		Tuberculosis,
		Nicotine,
		Nicotine_Pro,
		Alcohol,
		AlcoholA,
		AlcoholB,
		Cholesterol,
		DunaWorm,
		DunaWorm_Pro,
		Pneumococcus,
		Rabies_Mini,
		Smallpox,
		Rocky,
		H1N1,
		Volt,
		
		RockyBoss,
		CancerBoss,
	}
}
