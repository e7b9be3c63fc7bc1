/*
 * Alcohol enemy unit whose stats come from its config entry. Its start setup can be skipped
 * through useSetOnStart, which AlcoholA clears before activating this unit as its merged form, and
 * Reset turns it back on. The stay animation plays idle unless the contact-animation flag is set.
 */
using UnityEngine;

namespace NewUnits
{
    public class Alcohol : EnemyUnit
    {
        protected override void Awake()
        {
            lives = Global.Config.Units.Alcohol.lives;
            attack = Global.Config.Units.Alcohol.attack;
            defense = Global.Config.Units.Alcohol.defense;
            teleportWeight = Global.Config.Units.Alcohol.teleportWeight;
            speed = Global.Config.Units.Alcohol.speed;
            oxygenAddition = Global.Config.Units.Alcohol.oxygenAddition;
            livesAttack = Global.Config.Units.Alcohol.livesAttack;
            base.Awake();
        }

bool _playingContactAnimation = false;


/// <summary>
/// When false, SetOnStart returns without calling the base version; Reset sets it back to true.
/// </summary>
public bool useSetOnStart = true;

public override void SetOnStart()
{
    if(!useSetOnStart) return;
    
    base.SetOnStart();
}

public override void OnStartAnimation()
{
}

public override void OnNoneEnemyForAttack()
{
    ContinueOnPath();
}

public override void OnStayAnimation()
{
    if(!_playingContactAnimation)
    {
        PlayAnimationOnUnit(AlcoholAnimations.idle);
    }
}

public override void OnAnimationEnd(string _animationName)
{
    base.OnAnimationEnd(_animationName);

    if (_animationName.Contains(AlcoholAnimations.contact))
    {
    }
}

public override void Reset()
{
    useSetOnStart = true;
    
    base.Reset();
}
}
}
