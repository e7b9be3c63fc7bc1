/*
 * Builds one level as a WaveConfig subclass. SetupLevel sets building level caps, player values,
 * pill, diamonds, score values and three restrictions. SetupWaves builds twenty WaveData objects
 * in chronological order and passes each one to AddNewWave. Each wave's start value is a fixed
 * pause plus a running offset, so it equals the sum of every gap before it. Within a wave,
 * SetPathIndex and SetTimeMove are set first, and the block-adding calls on the same WaveData
 * follow them.
 */
using UI.AboutLevel;
using Buildings;
using NewUnits;

namespace Waves
{
    public class LevelConfig_11_Liver_Medium : WaveConfig
    {
        public LevelConfig_11_Liver_Medium() { }

        protected override void SetupLevel()
        {
            SetLevelNameLocalized("Level_11_Liver");
            // maxLevel is assigned through the building type names, so each value is shared rather
            // than held per building. The caps stay at 10, 10, 5, 4 and 5 after this level until
            // other code assigns them again.
            OxygenBuilding.maxLevel = 10;
            BloodElevator.maxLevel = 10;
            ShootingBuilding.maxLevel = 5;
            VitamineBuilding.maxLevel = 4;
            ArtilleryBuilding.maxLevel = 5;
            player.Set(5, 800);
            priceForNextWave = 60;
            // This writes into the shared Global.Config unit settings rather than into this level
            // object, so 26f remains there until something assigns hiddenTime again. Nicotine_Pro
            // appears in seven of the waves below.
            Global.Config.Units.Nicotine_Pro.hiddenTime = 26f;
            recommendedPillForLevel = 41;
            SetDiamonds(300, 320);
            SetScore(new int[] { 5, 3, 1 });
            AddRestriction(new GameRestriction(GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Medium"));
            AddRestriction(new GameRestriction(GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_5"));
            AddRestriction(new GameRestriction(GameRestriction.Type.NoOxygenBuilding, "AL_Restriction_WaveType_NoOxygenBuilding"));
        }

        /// <summary>
        /// Traced through, the twenty start values are 10, 35, 60, 90, 140, 170, 200, 240, 290,
        /// 330, 380, 420, 460, 500, 540, 580, 610, 655, 700 and 770. Changing one gap shifts every
        /// later wave by the same amount.
        /// </summary>
        protected override void SetupWaves()
        {
            // This pause is added to every wave's start value, so raising it delays the whole
            // sequence without changing the spacing between waves.
            float startPause = 10f;
            // The offset is advanced only after a wave has been added, so the first wave uses 0
            // and starts at 10.
            float currentTime = 0f;

            // newData is reused for every wave. Each new WaveData replaces the reference only
            // after AddNewWave has received the previous one. Placing a new WaveData line above
            // its AddNewWave call would hand over the wrong wave and drop the earlier one's
            // blocks.
            WaveData newData = new WaveData(0, startPause + currentTime);
            // Each block call in this method comes after a SetPathIndex call and a SetTimeMove
            // call on the same WaveData. The SetTimeMove-then-block pattern repeats for every
            // block.
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 6);
            newData.SetTimeMove(10f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 6);
            AddNewWave(newData);

            // The gaps used are 25, 25, 30, 50, 30, 30, 40, 50, 40, 50, 40, 40, 40, 40, 40, 30,
            // 45, 45 and 70. Each gap is added right after the wave it follows.
            currentTime += 25f;

            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);
            newData.SetWaveBlockDefenseTriangleR(UnitTypes.Angina_Pro);
            newData.SetTimeMove(5f);
            newData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            newData.SetTimeMove(9f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 6);
            AddNewWave(newData);

            currentTime += 25f;

            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);
            newData.SetWaveBlockDefenseTriangleR(UnitTypes.Angina_Pro);
            newData.SetTimeMove(5f);
            newData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            newData.SetTimeMove(9f);
            newData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            newData.SetTimeMove(14f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Cold_Pro, 6);
            AddNewWave(newData);

            currentTime += 30f;

            // currentTime is 80 here, so this wave starts at 90. The same Angina_Pro and Cold_Pro
            // CikCak pair returns with 9 at 240, with 12 at 330, with 15 at 580 and with 40 at
            // 700.
            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);
            newData.SetWaveBlockDefenseCikCak(UnitTypes.Angina_Pro, 9);
            newData.SetTimeMove(16f);
            newData.SetWaveBlockDefenseCikCak(UnitTypes.Cold_Pro, 9);
            AddNewWave(newData);

            currentTime += 50f;

            // This wave starts at 140. It is the first wave to bring in Flu and DunaWorm, each
            // with 1, after an Angina_Pro Plus block.
            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);
            newData.SetWaveBlockDefensePlus(UnitTypes.Angina_Pro);
            newData.SetTimeMove(5f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);
            newData.SetTimeMove(13f);
            newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);
            AddNewWave(newData);

            currentTime += 30f;

            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);
            // This uses the four-argument form of SetWaveBlockDefenseTail, as one Flu block in the
            // next wave does. It is the only block in the wave starting at 170.
            newData.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 2, 0, 3);
            AddNewWave(newData);

            currentTime += 30f;

            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);
            newData.SetTimeMove(10f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Flu, 2, 0, 1);
            newData.SetTimeMove(20f);
            newData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);

            // The remaining blocks of this wave, which starts at 200, follow SetPathIndex(1).
            // Their SetTimeMove values begin again at 0, so both paths hold their own time
            // sequences inside one WaveData.
            newData.SetPathIndex(1);
            newData.SetTimeMove(0f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Flu, 1);
            newData.SetTimeMove(8f);
            newData.SetWaveBlockDefenseTriangleR(UnitTypes.Cold_Pro);
            AddNewWave(newData);

            currentTime += 40f;

            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);
            newData.SetWaveBlockDefenseCikCak(UnitTypes.Angina_Pro, 9);
            newData.SetTimeMove(16f);
            newData.SetWaveBlockDefenseCikCak(UnitTypes.Cold_Pro, 9);
            AddNewWave(newData);

            currentTime += 50f;

            // This wave starts at 290. It brings the first Rocky block at 0, ahead of three
            // Angina_Pro and two separate DunaWorm blocks at 16 and 23.
            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
            newData.SetTimeMove(8f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Angina_Pro, 3);
            newData.SetTimeMove(16f);
            newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);
            newData.SetTimeMove(23f);
            newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);
            AddNewWave(newData);

            currentTime += 40f;

            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);
            newData.SetWaveBlockDefenseCikCak(UnitTypes.Angina_Pro, 12);
            newData.SetTimeMove(16f);
            newData.SetWaveBlockDefenseCikCak(UnitTypes.Cold_Pro, 12);
            AddNewWave(newData);

            currentTime += 50f;

            // This wave starts at 380. After two Nicotine_Pro blocks, it introduces the TeR block
            // form and the first Rabies_Mini.
            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);

            newData.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 3);
            newData.SetTimeMove(8f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 2);

            newData.SetTimeMove(12f);
            newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 3);                        
            newData.SetTimeMove(16f);
            newData.SetWaveBlockDefenseTeR(UnitTypes.Flu);
            newData.SetTimeMove(20f);
            newData.SetWaveBlockDefenseTeR(UnitTypes.Flu);
            newData.SetTimeMove(26f);
            newData.SetWaveBlockDefenseTeR(UnitTypes.Rabies_Mini);
            AddNewWave(newData);

            currentTime += 40f;

            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
            newData.SetTimeMove(4f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 4);

            newData.SetTimeMove(16f);
            newData.SetWaveBlockDefenseTeR(UnitTypes.Flu);
            newData.SetTimeMove(20f);
            newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);            
            newData.SetTimeMove(26f);
            newData.SetWaveBlockDefenseTeR(UnitTypes.Rabies_Mini);
            newData.SetTimeMove(29f);
            newData.SetWaveBlockDefenseTeR(UnitTypes.Rabies_Mini);                       
            AddNewWave(newData);

            currentTime += 40f;

            // This wave starts at 460 and is the first wave with Volt, added as a Tail of 8 right
            // after a single Rocky.
            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
            newData.SetTimeMove(4f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Volt, 8);
          
            newData.SetTimeMove(18f);
            newData.SetWaveBlockDefenseTeR(UnitTypes.Flu);
            newData.SetTimeMove(25f);
            newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);
            newData.SetTimeMove(30f);
            newData.SetWaveBlockDefenseTeR(UnitTypes.Rabies_Mini);
            AddNewWave(newData);

            currentTime += 40f;

            // This wave starts at 500. Path 0 matches the previous wave except that Volt comes as
            // a Quad2 block with 6. Path 1 then adds DunaWorm at 10 and Flu at 25.
            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Rocky, 1);
            newData.SetTimeMove(4f);
            newData.SetWaveBlockDefenseQuad2(UnitTypes.Volt, 6);           
            newData.SetTimeMove(18f);
            newData.SetWaveBlockDefenseTeR(UnitTypes.Flu);
            newData.SetTimeMove(25f);
            newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 1);            
            newData.SetTimeMove(30f);
            newData.SetWaveBlockDefenseTeR(UnitTypes.Rabies_Mini);

            newData.SetPathIndex(1);

            newData.SetTimeMove(10f);
            newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2);                        
            newData.SetTimeMove(25f);
            newData.SetWaveBlockDefenseTeR(UnitTypes.Flu);
            AddNewWave(newData);
            
            currentTime += 40f;

            // This wave starts at 540. Path 0 gets two Nicotine_Pro Tails of 3, a Flu Quad2 and
            // four DunaWorm, then path 1 gets one Flu TriangleR at 20.
            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 3);            
            newData.SetTimeMove(8f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 3);            
            newData.SetTimeMove(12f);
            newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);            
            newData.SetTimeMove(20f);
            newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 4);
            newData.SetPathIndex(1);

            newData.SetTimeMove(20f);
            newData.SetWaveBlockDefenseTriangleR(UnitTypes.Flu);            

            AddNewWave(newData);

            currentTime += 40f;
            
            // This wave starts at 580. SetPathIndex(1) sits between the two CikCak calls, so
            // Angina_Pro follows path 0 and Cold_Pro follows path 1, whereas the earlier CikCak
            // pairs both followed path 0.
            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);            
            newData.SetWaveBlockDefenseCikCak(UnitTypes.Angina_Pro, 15);
            newData.SetPathIndex(1);
            newData.SetTimeMove(16f);
            newData.SetWaveBlockDefenseCikCak(UnitTypes.Cold_Pro, 15);            
            AddNewWave(newData);

            currentTime += 30f;

            // This wave starts at 610. Path 0 carries two Nicotine_Pro Tails of 4, a Flu Quad2 and
            // six DunaWorm. Path 1 carries a Flu TriangleR and two DunaWorm.
            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);

            newData.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 4);
            newData.SetTimeMove(12f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 4);
            newData.SetTimeMove(6f);
            newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
            newData.SetTimeMove(20f);
            newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 6);
            newData.SetPathIndex(1);
            newData.SetTimeMove(20f);
            newData.SetWaveBlockDefenseTriangleR(UnitTypes.Flu);
            newData.SetTimeMove(24f);
            newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 2);                        
            AddNewWave(newData);

            currentTime += 45f;

            // This wave starts at 655. The Nicotine_Pro Tails shrink from 4 to 3 to 2 on path 0,
            // while path 1 carries two Flu TriangleR blocks and five DunaWorm.
            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);

            newData.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 4);
            newData.SetTimeMove(12f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 3);
            newData.SetTimeMove(20f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 2);            
            newData.SetTimeMove(6f);
            newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
            newData.SetTimeMove(14f);
            newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 3);
            newData.SetPathIndex(1);
            newData.SetTimeMove(15f);
            newData.SetWaveBlockDefenseTriangleR(UnitTypes.Flu);
            newData.SetTimeMove(20f);
            newData.SetWaveBlockDefenseTriangleR(UnitTypes.Flu);
            newData.SetTimeMove(25f);
            newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 5);

            AddNewWave(newData);

            currentTime += 45f;

            // This wave starts at 700 and holds the largest CikCak pair, 40 Angina_Pro on path 0
            // and 40 Cold_Pro on path 1. The longest gap, 70, follows it.
            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);
            newData.SetWaveBlockDefenseCikCak(UnitTypes.Angina_Pro, 40);
            newData.SetPathIndex(1);
            newData.SetTimeMove(20f);
            newData.SetWaveBlockDefenseCikCak(UnitTypes.Cold_Pro, 40);

            AddNewWave(newData);

            currentTime += 70f;

            // This is the last wave, starting at 770. Path 0 has Nicotine_Pro Tails of 4, 3, 2 and
            // 1 plus Flu and DunaWorm, and path 1 has ten Flu and six DunaWorm.
            newData = new WaveData(0, startPause + currentTime);
            newData.SetPathIndex(0);
            newData.SetTimeMove(0f);

            newData.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 4);
            newData.SetTimeMove(12f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 3);
            newData.SetTimeMove(20f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 2);
            newData.SetTimeMove(25f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Nicotine_Pro, 1);

            newData.SetTimeMove(6f);
            newData.SetWaveBlockDefenseQuad2(UnitTypes.Flu, 1);
            newData.SetTimeMove(14f);
            newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 3);
            newData.SetPathIndex(1);
            newData.SetTimeMove(5f);
            newData.SetWaveBlockDefenseTail(UnitTypes.Flu, 10);
            newData.SetTimeMove(25f);
            newData.SetWaveBlockDefenseTail(UnitTypes.DunaWorm, 6);
            AddNewWave(newData);

            currentTime += 45f;
        }
    }
}
