/*
 * Sets up a hard variant of a brain level as a WaveConfig subclass. SetupLevel writes building
 * caps, player values, prices, diamonds, score and the restrictions shown to the player.
 * SetupWaves does not list its waves by hand; one loop builds 160 of them. Each pass creates one
 * WaveData, adds one or more defense blocks of unit types to it and passes it to AddNewWave. A
 * running float, waveTimeConstructor, carries the time value from one pass to the next, so each
 * wave's time depends on every earlier branch of the loop.
 */
using UnityEngine;
using Waves;

namespace Waves
{
public class LevelConfig_15_Brain_Hard : WaveConfig
{
    /// <summary>
    /// The constructor is empty; all setup happens in the two overrides below.
    /// </summary>
    public LevelConfig_15_Brain_Hard() 
    {
    }
    protected override void SetupLevel() 
    {
        this.SetLevelNameLocalized("Level_15_Brain");
        this.SetHeroPanelOritentation(UI.Heroes.HeroPanel.Orientation.Top);
        // All five building caps are set to 10. These are assigned through Buildings rather than
        // on this object, so the values stay until something else assigns them. Each level config
        // in this document sets all five.
        Buildings.OxygenBuilding.maxLevel = 10;
        Buildings.BloodElevator.maxLevel = 10;
        Buildings.ShootingBuilding.maxLevel = 10;
        Buildings.VitamineBuilding.maxLevel = 10;
        Buildings.ArtilleryBuilding.maxLevel = 10;
        // The first argument, 10, matches the LifeCount_10 restriction key added below, just as
        // the mouth config pairs 1 with LifeCount_1. Keep the two in step when changing either.
        this.player.Set(10, 6000);
        this.priceForNextWave = 20;
        // This writes to the shared unit config, not to this level object, so it stays 38 after
        // this call until some other code assigns it.
        Global.Config.Units.Nicotine.hiddenTime = 38f;
        this.recommendedPillForLevel = 80;
        this.SetDiamonds(500, 500);
        this.SetScore(new int[]
        {
            1,
            1,
            1
        });
        // Three restrictions are added. Only the speed restriction passes an enum value as its
        // third argument; the other two pass null.
        this.AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Infinity", null));
        this.AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_10", null));
        this.AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.SpeedOfGame, "AL_Restriction_Speed_4x", UI.AboutLevel.GameRestriction.SpeedOfGame.Speed_4x));
    }
    protected override void SetupWaves()
    {
        // This is a constant offset added to every wave's time, so the first wave (i = 1) gets 10
        // + 0 = 10.
        float challengeSpawnTimeMultiplier = 10f;
        // This is the running sum of gaps between waves. Every branch adds a positive amount, so
        // the time values passed to WaveData rise with i.
        float waveTimeConstructor = 0f;

        // tail is the base count for the early sections. block is 10 and is multiplied by a
        // section factor, so i - factor * block restarts from 0 at the first i of each section.
        int tail = 6;
        int block = 10;

        // Only i from 1 to 160 matches a branch, so 160 waves are added, in order of i.
        for (int i = 1; i < 180; i++) 
        {
             if (i < 10) 
            {
                // The time is read before the sum is increased, so each increment sets the gap to
                // the following wave. For i = 1 the wave gets time 10 and count 7, and the sum
                // rises by 9. For i = 2 it gets time 19 and count 8, and so on up to count 15 at i
                // = 9.
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex (0);
                taw.SetTimeMove (0);
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, tail + i);
                AddNewWave(taw);
                waveTimeConstructor += 8 + i;
                
                
            }else if (i >= 10 && i < 20) 
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                // Subtracting 1 * block restarts the count, so i = 10 gives 6 and i = 19 gives 15.
                // The increment on the line below likewise runs from 8 to 17.
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, tail + i - 1 * block);
                AddNewWave(taw);
                waveTimeConstructor += 8 + i - block * 1;
                
                
                
            }else if (i >= 20 && i < 30) 
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                // This section uses the literal 7 instead of tail, so its counts run from 7 to 16.
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 7 + i - 2 * block);
                AddNewWave(taw);
                
               
                waveTimeConstructor += 8 + i - block * 2;
                
            }else if (i >= 30 && i < 35)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 5 + i - 3 * block);
                AddNewWave(taw);
                // The gaps shorten here: 6 + i - 30 gives 6 to 10 for i = 30..34, and the counts
                // run from 5 to 9.
                waveTimeConstructor += 6 + i - 30;
                
                
            }else if (i >= 35 && i < 40)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                // 3.5f * block is 35, so the count is a float expression running from 4 to 8.
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 4 + i - 3.5f * block);
                AddNewWave(taw);
                waveTimeConstructor += 4 + i - 35;
               
                
            }else if (i >= 40 && i < 45)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                // The counts run from 2 to 6, and the increment on the line below runs from 4 to
                // 8.
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 2 + i - 4 * block);
                AddNewWave(taw);
                waveTimeConstructor += 4 + i - 40;
                
                
            }else if (i >= 45 && i < 50)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                // 4.5f * block is 45, so the count is a float running from 4 to 8. The gap grows
                // from 5 to 9.
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 4 + i - 4.5f * block);
                AddNewWave(taw);
                waveTimeConstructor += 5 + i - 45;
                
            }else if (i >= 50 && i < 60)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                // The counts run from 4 to 13 and the gaps from 5 to 14 over this ten-wave
                // section.
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Tuberculosis, 4 + i - 5 * block);
                AddNewWave(taw);
                waveTimeConstructor += 5 + i - 50;
                
            }else if (i >= 60 && i < 65)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt, 4 + i - 60);
                AddNewWave(taw);
                waveTimeConstructor += 8 + i - 60;
                
                // After the last Volt wave the gap becomes 8 + 4 + 20 = 32 instead of 12.
                if (i == 64) 
                {
                    waveTimeConstructor += 20;
                }
                
            }else if (i >= 65 && i < 70)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.H1N1, 4 + i - 65);
                AddNewWave(taw);
                waveTimeConstructor += 8 + i - 65;
                
            }else if (i >= 70 && i < 75)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                // This tail call takes two extra int arguments, 0 and 2. The counts run from 6 to
                // 10.
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rocky, tail + i - 70, 0, 2);
                AddNewWave(taw);
                waveTimeConstructor += 8 + i - 70;
                
            }else if (i == 75)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                // This is the only wave up to i = 75 whose SetTimeMove is not 0. Its increment of
                // 110 is the largest in the loop.
                taw.SetTimeMove(20);
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.RockyBoss, 15, 0, 4);
                AddNewWave(taw);
                waveTimeConstructor += 110;
                
            }else if (i >= 76 && i < 80)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                // From here on each wave holds several blocks. Each block call comes after its own
                // SetTimeMove call, here with 0, 4, 8 and 11 in that order.
                taw.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
                taw.SetTimeMove(4);
                taw.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Flu);
                taw.SetTimeMove(8);
                taw.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.DunaWorm);
                taw.SetTimeMove(11);
                taw.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.DunaWorm);
                AddNewWave(taw);
                // block * 7.6f is 76 to float precision, so the increment runs from 15 to 18 for i
                // = 76..79.
                waveTimeConstructor += 15 + i - block * 7.6f;
                
            }else if (i >= 80 && i < 85)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                taw.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Volt);
                taw.SetTimeMove(5);
                taw.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Flu);
                taw.SetTimeMove(10);
                taw.SetWaveBlockDefensePlus(NewUnits.UnitTypes.DunaWorm);
                AddNewWave(taw);
                // block * 8 is 80, giving increments from 17 to 21.
                waveTimeConstructor += 17 + i - block * 8;
                
            }else if (i >= 85 && i < 90)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                taw.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Rocky, 1);
                taw.SetTimeMove(3);
                taw.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.H1N1);
                taw.SetTimeMove(9);
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm_Pro, 2);
                AddNewWave(taw);
                // 8.5f * block is 85, giving increments from 14 to 18.
                waveTimeConstructor += 14 + i - block * 8.5f;
                
            }else if (i >= 90 && i < 95)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                taw.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.Alcohol);
                taw.SetTimeMove(6);
                taw.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.H1N1);
                taw.SetTimeMove(12);
                taw.SetWaveBlockDefenseTriangleRPlus(NewUnits.UnitTypes.DunaWorm);
                AddNewWave(taw);
                // block * 9 is 90, giving increments from 18 to 22.
                waveTimeConstructor += 18 + i - block * 9;
                
            }else if (i >= 95 && i < 100)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                taw.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.Alcohol, NewUnits.UnitTypes.Pneumococcus);
                taw.SetTimeMove(6);
                taw.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.DunaWorm, NewUnits.UnitTypes.Pneumococcus);
                taw.SetTimeMove(12);
                taw.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.Flu, NewUnits.UnitTypes.Pneumococcus);
                AddNewWave(taw);
                // 9.5f * block is 95, so the increments again run from 18 to 22.
                waveTimeConstructor += 18 + i - block * 9.5f;
                
            }else if (i >= 100 && i < 105)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm_Pro, 2 + i - 100);
                AddNewWave(taw);
                waveTimeConstructor += 6 + i - 100;
                
                // The gap after i = 104 is 6 + 4 + 30 = 40.
                if (i == 104) 
                {
                    waveTimeConstructor += 30;
                }
                
            }else if (i >= 105 && i < 110)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cholesterol, 2 + i - 105);
                AddNewWave(taw);
                waveTimeConstructor += 6 + i - 105;
                
            }else if (i >= 110 && i < 120)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                // The counts run from 6 to 15 and the gaps from 7 to 16.
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro, 6 + i - 110);
                AddNewWave(taw);
                waveTimeConstructor += 7 + i - 110;
                
            }else if (i >= 120 && i < 130)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                // This is the largest wave layout, with six blocks at SetTimeMove values from 0 to
                // 31. The increment after it runs from 35 to 44 for i = 120..129.
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rocky, 3);
                taw.SetTimeMove(5);
                taw.SetWaveBlockDefenseSpiderPneu(NewUnits.UnitTypes.Alcohol, NewUnits.UnitTypes.Pneumococcus);
                taw.SetTimeMove(11);
                taw.SetWaveBlockDefenseSpiderPneu(NewUnits.UnitTypes.DunaWorm, NewUnits.UnitTypes.Pneumococcus);
                taw.SetTimeMove(17);
                taw.SetWaveBlockDefenseSpiderPneu(NewUnits.UnitTypes.Flu, NewUnits.UnitTypes.Pneumococcus);
                taw.SetTimeMove(25);
                taw.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
                taw.SetTimeMove(31);
                taw.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.DunaWorm_Pro, 4);
                AddNewWave(taw);
                waveTimeConstructor += 35 + i - 120;
                
                
            }else if (i >= 130 && i < 140)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                // This section starts with SetTimeMove(2) rather than 0 and repeats 2 for the
                // second block, so the first two blocks get the same value.
                taw.SetTimeMove(2);
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 10);
                taw.SetTimeMove(2);
                taw.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Rabies_Mini, 14);
                taw.SetTimeMove(14);
                taw.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Rocky, 4);
                taw.SetTimeMove(20);
                taw.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.DunaWorm_Pro, 3);
                AddNewWave(taw);
                waveTimeConstructor += 28 + i - 130;
                
            }else if (i >= 140 && i < 150)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                taw.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Volt, 7);
                taw.SetTimeMove(9);
                taw.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Rocky, 7);
                taw.SetTimeMove(17);
                taw.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.DunaWorm_Pro, 5);
                AddNewWave(taw);
                // The increment runs from 24 to 33 over i = 140..149.
                waveTimeConstructor += 24 + i - 140;
                
            }else if (i == 150)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                // The i = 150 wave holds two boss tails, at SetTimeMove 20 and 50, followed by a
                // gap of 90.
                taw.SetTimeMove(20);
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.RockyBoss, 3, 0, 6);
                taw.SetTimeMove(50);
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.CancerBoss, 3, 0, 6);
                AddNewWave(taw);
                waveTimeConstructor += 90;
                
            }else if (i >= 151 && i < 160)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                taw.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.DunaWorm_Pro, 7);
                taw.SetTimeMove(9);
                taw.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Volt, 7);
                taw.SetTimeMove(17);
                taw.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Rocky, 7);
                AddNewWave(taw);
                waveTimeConstructor += 24 + i - 151;
                
                // The gap after i = 159 is 24 + 8 + 50 = 82.
                if (i == 159) 
                {
                    waveTimeConstructor += 50;
                }
                
            }else if (i == 160)
            {
                WaveData taw = new WaveData(0, challengeSpawnTimeMultiplier + waveTimeConstructor, false);
                taw.SetPathIndex(0);
                taw.SetTimeMove(0);
                // In the final wave, three spider blocks are followed by three single CancerBoss
                // tails at SetTimeMove 20, 30 and 40.
                taw.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.DunaWorm_Pro, NewUnits.UnitTypes.CancerBoss);
                taw.SetTimeMove(6);
                taw.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.DunaWorm_Pro, NewUnits.UnitTypes.CancerBoss);
                taw.SetTimeMove(12);
                taw.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.DunaWorm_Pro, NewUnits.UnitTypes.CancerBoss);
                taw.SetTimeMove(20);
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.CancerBoss, 1);
                taw.SetTimeMove(30);
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.CancerBoss, 1);
                taw.SetTimeMove(40);
                taw.SetWaveBlockDefenseTail(NewUnits.UnitTypes.CancerBoss, 1);
                AddNewWave(taw);
                waveTimeConstructor += 50;
            }
        }
    }
}
}
