/*
 * Configures a hard variant of a level, building its waves through setters instead of lambdas.
 * SetupLevel writes the name key, hero panel orientation, building caps, player and reward values,
 * a Nicotine hidden time and three restrictions. SetupWaves builds twelve WaveData objects and
 * hands each one to AddNewWave. Each wave is made with queue index 0 and a running offset, gets
 * one or two SetPathIndex calls, then a series of SetTimeMove and SetWaveBlockDefense calls, each
 * naming a unit type and a float. Because offset accumulates, each wave's start depends on every
 * gap above it.
 */
using System;

namespace Waves
{
    public class LevelConfig_4_Stomach_Hard : WaveConfig
    {
        protected override void SetupLevel()
        {
            SetLevelNameLocalized("Level_4_Stomach");
            // Unlike the Lung config, this one sets the hero panel orientation, here to Top.
            SetHeroPanelOritentation(UI.Heroes.HeroPanel.Orientation.Top);
            Buildings.OxygenBuilding.maxLevel = 3;
            Buildings.BloodElevator.maxLevel = 1;
            Buildings.ShootingBuilding.maxLevel = 2;
            Buildings.VitamineBuilding.maxLevel = -1;
            // Artillery gets a cap of 1 and Shooting a cap of 2 here, while Vitamine stays at -1.
            Buildings.ArtilleryBuilding.maxLevel = 1;
            player.Set(1, 640);
            priceForNextWave = 40;
            // This setting is written through Global.Config instead of through a member of this
            // config.
            Global.Config.Units.Nicotine.hiddenTime = 7f;
            SetDiamonds(80, 100);
            SetScore(new int[] { 1, 1, 1 });
            recommendedPillForLevel = 25;

            // These are the same first three restrictions as in the Lung config; there is no
            // bonus-limit entry here.
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Hard"));
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_1"));
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.SpeedOfGame, "AL_Restriction_Speed_2x", UI.AboutLevel.GameRestriction.SpeedOfGame.Speed_2x));
        }

        protected override void SetupWaves()
        {
            // Each SetTimeMove call below assigns timeMove and passes the result, so the local
            // always matches the last value sent to the current WaveData.
            float timeMove = 0f;
            float offset = 0f;

            WaveData waveData;
            // offset is 0 at this point, so this evaluates to 0 + 16 + 0 = 16. Later gaps are
            // added plainly, giving starts of 16, 41, 66, 96, 131, 166, 201, 281, 301, 321, 341
            // and 371.
            offset += 16f + offset;
            waveData = new WaveData(0, offset);
            // Every block call in this method comes right after a SetTimeMove, so new blocks
            // should keep that pairing. This first wave has three Flu Tail blocks at 0, 6 and 12.
            waveData.SetTimeMove(timeMove = 0f);
            waveData.SetPathIndex(1);
            waveData.SetTimeMove(timeMove = 0f);
            waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
            waveData.SetTimeMove(timeMove = 6f);
            waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
            waveData.SetTimeMove(timeMove = 12f);
            waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
            AddNewWave(waveData);

            offset += 25f;
			waveData = new WaveData(0, offset);
			// Waves two through seven call SetPathIndex with 0 and then 1, while the first wave
			// uses 1 alone and waves eight onward use 0 alone.
			waveData.SetPathIndex(0);
            waveData.SetPathIndex(1);
			waveData.SetTimeMove(timeMove = 0f);
			waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
            waveData.SetTimeMove(timeMove = 6f);
			waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
            waveData.SetTimeMove(timeMove = 14f);
			// DunaWorm first appears here, as the last block at 14.
			waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
			AddNewWave(waveData);

			offset += 25f;
			waveData = new WaveData(0, offset);
			waveData.SetPathIndex(0);
            waveData.SetPathIndex(1);
			waveData.SetTimeMove(timeMove = 0f);
			waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
            waveData.SetTimeMove(timeMove = 6f);
			waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
            waveData.SetTimeMove(timeMove = 14f);
			waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
            waveData.SetTimeMove(timeMove = 20f);
			waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
			AddNewWave(waveData);

			offset += 30f;
			waveData = new WaveData(0, offset);
			waveData.SetPathIndex(0);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(timeMove = 0f);
			waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
            waveData.SetTimeMove(timeMove = 5f);
            waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
            waveData.SetTimeMove(timeMove = 10f);
            waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
			waveData.SetTimeMove(timeMove = 15f);
			waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
			AddNewWave(waveData);

			offset += 35f;
			waveData = new WaveData(0, offset);
			waveData.SetPathIndex(0);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(timeMove = 0f);
			waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
            waveData.SetTimeMove(timeMove = 5f);
            waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
            waveData.SetTimeMove(timeMove = 10f);
            waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
			waveData.SetTimeMove(timeMove = 18f);
			waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
			AddNewWave(waveData);

			offset += 35f;
			waveData = new WaveData(0, offset);
			waveData.SetPathIndex(0);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(timeMove = 0f);
			// From this wave on, the first block uses Quad2 instead of Tail.
			waveData.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1f);
            waveData.SetTimeMove(timeMove = 5f);
            waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
            waveData.SetTimeMove(timeMove = 10f);
            waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
			waveData.SetTimeMove(timeMove = 16f);
			waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
			AddNewWave(waveData);

            offset += 35f;
            // This seventh wave, at 201, is the only one built with true as a third constructor
            // argument. It has five blocks, two of them DunaWorm at 18 and 24.
            waveData = new WaveData(0, offset, true);
            waveData.SetPathIndex(0);
			waveData.SetPathIndex(1);
			waveData.SetTimeMove(timeMove = 0f);
			waveData.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1f);
			waveData.SetTimeMove(timeMove = 6f);
			waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
			waveData.SetTimeMove(timeMove = 12f);
			waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1f);
			waveData.SetTimeMove(timeMove = 18f);
			waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
			waveData.SetTimeMove(timeMove = 24f);
			waveData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1f);
            AddNewWave(waveData);

            // The gap here is 80 instead of the 20 to 40 used elsewhere, putting the next wave at
            // 281.
            offset += 80f;
			waveData = new WaveData(0, offset);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(timeMove = 0f);
			waveData.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1f);
			AddNewWave(waveData);

			offset += 20f;
			waveData = new WaveData(0, offset);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(timeMove = 0f);
			waveData.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1f);
			waveData.SetTimeMove(timeMove = 6f);
			// Cold and Angina blocks from here on take float arguments of 3, 6 or 8, while the Flu
			// and DunaWorm blocks mostly take 1.
			waveData.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Cold, 3f);
            AddNewWave(waveData);

			offset += 20f;
			waveData = new WaveData(0, offset);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(timeMove = 0f);
			waveData.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1f);
			waveData.SetTimeMove(timeMove = 6f);
			waveData.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Angina, 3f);
			waveData.SetTimeMove(timeMove = 10f);
			waveData.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Cold, 3f);
			AddNewWave(waveData);

			offset += 20f;
			waveData = new WaveData(0, offset);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(timeMove = 0f);
			waveData.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1f);
			waveData.SetTimeMove(timeMove = 6f);
			// Quad is used alongside Quad2 here, with the Angina and Cold blocks starting at 6 and
			// 15.
			waveData.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina, 6f);
			waveData.SetTimeMove(timeMove = 15f);
			waveData.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Cold, 6f);
			AddNewWave(waveData);

			offset += 30f;
			waveData = new WaveData(0, offset);
			waveData.SetPathIndex(0);
			waveData.SetTimeMove(timeMove = 0f);
			waveData.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 2f);
			waveData.SetTimeMove(timeMove = 6f);
			waveData.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Angina, 8f);
			waveData.SetTimeMove(timeMove = 18f);
			waveData.SetWaveBlockDefenseQuad(NewUnits.UnitTypes.Cold, 8f);
			AddNewWave(waveData);

			offset += 40f;
        }
    }
}
