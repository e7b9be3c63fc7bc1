/*
 * Sets up a hard variant of a mouth level. SetupLevel sets low building caps, one value pair for
 * the player and four restrictions. SetupWaves registers eight waves by hand through AddWave. Each
 * wave comes with a delegate that adds Cold units to the WaveData it receives. Every time and unit
 * here is a literal, so editing one wave does not shift the others, unlike the loop-built waves of
 * the brain config. SetupHelp is overridden with an empty body.
 */
using UnityEngine;
using Waves;

namespace Waves
{
public class LevelConfig_1_Mouth_Hard : WaveConfig
{
    public LevelConfig_1_Mouth_Hard() 
    {
    }
    protected override void SetupLevel() 
    {
        this.SetLevelNameLocalized("Level_1_Mouth");
        this.SetHeroPanelOritentation(UI.Heroes.HeroPanel.Orientation.Top);
        // The caps differ per building: 1 for Oxygen, 0 for BloodElevator and ShootingBuilding,
        // and -1 for Vitamine and Artillery. The code keeps 0 and -1 as separate values, and their
        // meaning is decided wherever maxLevel is read.
        Buildings.OxygenBuilding.maxLevel = 1;
        Buildings.BloodElevator.maxLevel = 0;
        Buildings.ShootingBuilding.maxLevel = 0;
        Buildings.VitamineBuilding.maxLevel = -1;
        Buildings.ArtilleryBuilding.maxLevel = -1;
        // The first argument, 1, matches the LifeCount_1 restriction key added below.
        this.player.Set(1, 100);
        this.SetDiamonds(40, 80);
        this.SetScore(new int[]
        {
            1,
            1,
            1
        });
        this.AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Hard", null));
        this.AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_1", null));
        this.AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.SpeedOfGame, "AL_Restriction_Speed_2x", UI.AboutLevel.GameRestriction.SpeedOfGame.Speed_2x));
        // The NoBloodElevator restriction goes with the BloodElevator cap of 0 set above. Change
        // both together.
        this.AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.NoBloodElevator, "AL_Restriction_WaveType_NoBloodElevator", null));
    }
    protected override void SetupWaves()
    {
        // path1 is 0 and is passed as the first argument of every wave here.
        int path1 = 0;
        // This is a base added to each wave's own offset. The eight waves get times 26, 41, 58,
        // 81, 106, 121, 141 and 161, so the gaps are 15, 17, 23, 25, 15, 20 and 20.
        float waveTime = 16f;
        // Each delegate receives the wave as _unitData and uses only literals, capturing nothing
        // from SetupWaves.
        AddWave(new WaveData(path1, waveTime + 10f, delegate(WaveData _unitData)
        {
            // Each UnitData gets a type, a float, an int from 0 to 2 and -1. The AddUnit order
            // does not follow the float (0, 1, 0 here), so list order and that value are
            // independent.
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 1f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 1, -1));
        }, false, WaveData.Status.None));
        AddWave(new WaveData(path1, waveTime + 25f, delegate(WaveData _unitData)
        {
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 1f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 1, -1));
            // The second wave repeats the first three units and adds three more with floats from 3
            // to 4, for six units in all.
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 4f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 3f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 4f, 1, -1));
        }, false, WaveData.Status.None));
        AddWave(new WaveData(path1, waveTime + 42f, delegate(WaveData _unitData)
        {
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 1f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 1, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 4f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 3f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 4f, 1, -1));
            // The third wave extends the second with two units at float 5, for eight units.
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 5f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 5f, 1, -1));
        }, false, WaveData.Status.None));
        AddWave(new WaveData(path1, waveTime + 65f, delegate(WaveData _unitData)
        {
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 1f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 1, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 4f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 3f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 4f, 1, -1));
            // The fourth wave has eleven units with floats up to 9.
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 6f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 6f, 1, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 8f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 9f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 8f, 1, -1));
        }, false, WaveData.Status.None));
        AddWave(new WaveData(path1, waveTime + 90f, delegate(WaveData _unitData)
        {
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 1f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 1, -1));
            // The fifth wave has nine units, two fewer than the fourth.
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 3f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 3f, 1, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 6f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 5f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 6f, 1, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 9f, 2, -1));
        }, false, WaveData.Status.None));
        AddWave(new WaveData(path1, waveTime + 105f, delegate(WaveData _unitData)
        {
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 1f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 1, -1));
            // The sixth wave has only five units, the smallest after the first wave's three.
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 3f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 3f, 1, -1));
        }, false, WaveData.Status.None));
        AddWave(new WaveData(path1, waveTime + 125f, delegate(WaveData _unitData)
        {
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 1f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 1, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 3f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 3f, 1, -1));
            // The seventh wave has fourteen units. From here most units take int 0, at floats from
            // 5 to 13, before two at 14 take 1 and 2.
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 5f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 6f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 7f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 8f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 9f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 10f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 13f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 14f, 1, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 14f, 2, -1));
        }, false, WaveData.Status.None));
        AddWave(new WaveData(path1, waveTime + 145f, delegate(WaveData _unitData)
        {
            // The eighth wave has the same unit list as the seventh and starts 20 later.
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 1f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 0f, 1, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 3f, 2, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 3f, 1, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 5f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 6f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 7f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 8f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 9f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 10f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 13f, 0, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 14f, 1, -1));
            _unitData.AddUnit(new NewUnits.UnitData(NewUnits.UnitTypes.Cold, 14f, 2, -1));
        }, false, WaveData.Status.None));
    }
    /// <summary>
    /// The override has no body, so this level adds nothing in SetupHelp.
    /// </summary>
    protected override void SetupHelp()
    {
    }
}
}
