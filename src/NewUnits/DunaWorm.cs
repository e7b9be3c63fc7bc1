using UnityEngine;

namespace NewUnits
{
	/// <summary>
	/// Enemy with stats from config; its behaviour is the EnemyUnit default. Stats are set before
	/// base.Awake.
	/// </summary>
	public class DunaWorm : EnemyUnit
	{

	    protected override void Awake()
		{
		    lives = Global.Config.Units.DunaWorm.lives;
		    attack = Global.Config.Units.DunaWorm.attack;
		    defense = Global.Config.Units.DunaWorm.defense;
		    teleportWeight = Global.Config.Units.DunaWorm.teleportWeight;
		    speed = Global.Config.Units.DunaWorm.speed;
		    oxygenAddition = Global.Config.Units.DunaWorm.oxygenAddition;
		    livesAttack = Global.Config.Units.DunaWorm.livesAttack;
			base.Awake();
		}
    }
}
