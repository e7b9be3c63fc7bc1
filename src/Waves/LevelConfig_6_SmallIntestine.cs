/*
 * Describes level 6 as a WaveConfig subclass made of three setup hooks. SetupLevel writes the
 * level's fixed values, including building upgrade caps and one unit timing held in shared global
 * settings. SetupWaves builds 33 WaveData objects one after another and hands each to AddNewWave;
 * each wave's start value is a base offset plus a running sum of gaps. Wave 13 is the first to use
 * path 1, and it is also passed to Levels.Level6.PathUnhide. SetupHelp builds the tutorial chain
 * and reads PathUnhide.launchingWaveID, so its path step only refers to wave 13 if SetupWaves has
 * already run.
 */
using UnityEngine;

namespace Waves
{
    /// <summary>
    /// Holds no fields of its own. Each value it sets goes into inherited members (player,
    /// priceForNextWave, recommendedPillForLevel, helpController) or into settings reached through
    /// type-level paths such as Buildings and Global.Config.
    /// </summary>
    public class LevelConfig_6_SmallIntestine : WaveConfig
    {
        /// <summary>
        /// Does no work itself; everything the level defines is set in the three overrides below.
        /// </summary>
        public LevelConfig_6_SmallIntestine(){}

        /// <summary>
        /// Fills in the level's fixed parameters: localized name key, hero panel placement, player
        /// values, next-wave price, upgrade caps, a Nicotine timing, the recommended pill figure,
        /// diamond figures and one restriction shown in the level info.
        /// </summary>
        protected override void SetupLevel()
        {
            SetLevelNameLocalized("Level_6_SmallIntestine"); // перевод названия уровня
            SetHeroPanelOritentation(UI.Heroes.HeroPanel.Orientation.Top);

            this.player.Set(20, 700);
            // Assigned once here; nothing else in this class changes it.
            this.priceForNextWave = 50;

            // These caps, and the Nicotine timing below, are written through type-level paths
            // rather than through this instance. They change state shared by every user of those
            // types, so any later reader sees whatever value was written last.
            Buildings.OxygenBuilding.maxLevel = 4;
            Buildings.BloodElevator.maxLevel = 2;
            Buildings.ShootingBuilding.maxLevel = 3;
            Buildings.VitamineBuilding.maxLevel = 2;
            Buildings.ArtilleryBuilding.maxLevel = 2;
            // Nicotine units appear in waves 20, 21, 22, 25, 31 and 32, so those are the waves in
            // which this value matters for this level.
            Global.Config.Units.Nicotine.hiddenTime = 21.0f;

            // Inherited field that is set directly; SetDiamonds below takes its two figures in the
            // order given.
            recommendedPillForLevel = 25;
            SetDiamonds(150, 170);
            // если полегче
            AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Easy"));
        }

        /// <summary>
        /// Each wave follows the same pattern: make a WaveData, select path 0, then alternate
        /// SetTimeMove with one SetWaveBlockDefense* call per block, and finish with AddNewWave.
        /// The single newWave variable is reused, so each wave must be passed to AddNewWave before
        /// it is overwritten by the next constructor call.
        /// </summary>
        protected override void SetupWaves()
        {
            // Base value added to every wave's start. Only offsetWave grows, so changing this
            // shifts all 33 waves by the same amount.
            float offset = 10.0f;

            //////////////////////////////////////////////////////////////////////////
            // Первые 5 волн (простые)
            // Волна №1
            float offsetWave = 0.0f;
            // Every wave in this method passes 0 as the first argument. The second argument is
            // offset + offsetWave; for wave 1 that is 10 + 0 = 10.
            WaveData newWave = new WaveData(0, offset + offsetWave);
            // Each wave begins by selecting path 0, even waves that later switch to path 1, so the
            // blocks added before the switch belong to the main path.
            newWave.SetPathIndex(0);
            // A SetTimeMove call comes before every block call in this method. Along one path
            // within a wave, the values never go down; here they are 0 and then 3.
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3.0f);

            newWave.SetTimeMove(3.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
            AddNewWave(newWave);
            // Волна №2
            offsetWave += 20.0f;
            // offsetWave has grown by 20, so wave 2 is created at 10 + 20 = 30.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 2.0f);

            newWave.SetTimeMove(4.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
            AddNewWave(newWave);
            // Волна №3
            offsetWave += 25.0f;
            // 10 + 45 = 55. Waves 3 to 5 are each 25 apart: 55, 80 and 105.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            // Wave 3 uses only TriangleR blocks and differs from wave 2 only in unit types and
            // pattern, not in timing.
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(4.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina_Pro);
            AddNewWave(newWave);
            // Волна №4
            offsetWave += 25.0f;
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            // Three Tail blocks at 0, 6 and 11. The two Cold_Pro blocks come first and the
            // Angina_Pro block comes last.
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 3.0f);

            newWave.SetTimeMove(6.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro, 3.0f);

            newWave.SetTimeMove(11.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro, 3.0f);
            AddNewWave(newWave);
            // Волна №5
            offsetWave += 25.0f;
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            // Plus is used here for the first time. Both blocks in this wave use it, 9 apart.
            newWave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina_Pro);

            newWave.SetTimeMove(9.0f);
            newWave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina_Pro);
            AddNewWave(newWave);


            //////////////////////////////////////////////////////////////////////////
            // Следующие 5 волн
            // Волна №6
            offsetWave += 20.0f;
            // Wave 6 starts at 10 + 115 = 125.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina_Pro);

            newWave.SetTimeMove(6.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina_Pro);

            newWave.SetTimeMove(12.0f);
            // TriangleRPlus appears only in this wave.
            newWave.SetWaveBlockDefenseTriangleRPlus(NewUnits.UnitTypes.Angina_Pro);

            newWave.SetTimeMove(16.0f);
            // Flu appears here for the first time in the level, and only as a single Tail block at
            // the end of the wave.
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            AddNewWave(newWave);
            // Волна №7
            offsetWave += 30.0f;
            // Passes a third argument, true. Only waves 7, 10, 13, 31 and 33 use this
            // three-argument form; all other waves use two arguments. Wave 7 starts at 155.
            newWave = new WaveData(0, offset + offsetWave, true);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(3.0f);
            // The only SetWaveBlockDefenseOne call in the level.
            newWave.SetWaveBlockDefenseOne(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(14.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(19.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);
            AddNewWave(newWave);
            // Волна №8
            offsetWave += 25.0f;
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(5.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(9.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);

            newWave.SetTimeMove(14.0f);
            // Koso is used only in this wave (twice, at 14 and 22) and once in wave 16.
            newWave.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(22.0f);
            newWave.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.Cold_Pro);
            AddNewWave(newWave);
            // Волна №9
            offsetWave += 25.0f;
            // Wave 9 starts at 205 and has the most blocks of the first ten waves: five, with the
            // last one at 25.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(5.0f);
            newWave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(10.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina_Pro);

            newWave.SetTimeMove(15.0f);
            newWave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(25.0f);
            newWave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Angina_Pro);
            AddNewWave(newWave);
            // Волна №10
            offsetWave += 30.0f;
            // Wave 10 starts at 235 and again uses the three-argument form.
            newWave = new WaveData(0, offset + offsetWave, true);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            // CikCak is used here with a float argument of 9.0 and in wave 33 with an integer
            // argument of 3.
            newWave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Angina_Pro, 9.0f);

            newWave.SetTimeMove(13.0f);
            // First Rabies_Mini block in the level.
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 2.0f);
            AddNewWave(newWave);


            //////////////////////////////////////////////////////////////////////////
            // Волны 11-25
            // Волна №11
            offsetWave += 25.0f;
            // Wave 11 starts at 260. It has four Cold_Pro TriangleR blocks five apart, then a
            // single Flu block at 18.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(5.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(10.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(15.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(18.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            AddNewWave(newWave);
            // Волна №12
            offsetWave += 35.0f;
            // Wave 12 starts at 10 + 285 = 295. It is the last wave that runs entirely on path 0
            // before path 1 first appears.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(5.0f);
            newWave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(10.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Angina_Pro);

            newWave.SetTimeMove(14.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 3);

            newWave.SetTimeMove(20.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 4);
            AddNewWave(newWave);
            // Волна №13
            offsetWave += 35.0f;
            // Wave 13 starts at 330, uses the three-argument form and runs only on path 1. It is
            // the first wave to use path 1.
            newWave = new WaveData(0, offset + offsetWave, true);
            newWave.SetPathIndex(1);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(3.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(6.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            // IndicatorHidden is set only on this wave. It is applied after the blocks and before
            // AddNewWave.
            newWave.SetStatus(WaveData.Status.IndicatorHidden);
            AddNewWave(newWave);
            // This is called after AddNewWave with the same object. SetupHelp passes
            // PathUnhide.launchingWaveID to its path help step, which links that step to this wave
            // only if SetupWaves runs before SetupHelp.
            Levels.Level6.PathUnhide.SetLaunchingWave(newWave); // запоминаем id волны с путем
            // Волна №14
            offsetWave += 15.0f;
            // The gap before wave 14 is 15, the shortest in the level, so this wave starts at 345,
            // just after wave 13.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(8.0f);
            // First DunaWorm block in the level.
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2);

            newWave.SetTimeMove(14.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2);

            // Switches path partway through the wave. The path 1 values (4, 9, 14) start again
            // below the last path 0 value (14), so the times are not one running sequence across
            // the whole wave.
            newWave.SetPathIndex(1);
            newWave.SetTimeMove(4.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(9.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);

            newWave.SetTimeMove(14.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2);
            AddNewWave(newWave);
            // Волна №15
            offsetWave += 27.0f;
            // The gap of 27 is the only one that is not a multiple of 5. Wave 15 starts at 372.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            // Quad2 is used here for the first time. It takes a unit type and a number, like Tail.
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Angina_Pro, 2);

            newWave.SetTimeMove(8.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);

            newWave.SetTimeMove(10.0f);
            // Spider is used here for the first time, twice on path 1, eight apart.
            newWave.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(18.0f);
            newWave.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.Cold_Pro);
            AddNewWave(newWave);
            // Волна №16
            offsetWave += 30.0f;
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2);

            newWave.SetTimeMove(12.0f);
            newWave.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.Angina_Pro);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);

            newWave.SetTimeMove(3.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(7.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            AddNewWave(newWave);
            // Волна №17
            offsetWave += 30.0f;
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2);

            newWave.SetTimeMove(7.0f);
            // TriangleR is used here with Flu; before this it had only been used with Cold_Pro and
            // Angina_Pro.
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Flu);

            newWave.SetTimeMove(16.0f);
            // TeR is used here for the first time. Like Plus and Spider, it takes only a unit
            // type.
            newWave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Rabies_Mini);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 3);

            newWave.SetTimeMove(8.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);

            newWave.SetTimeMove(15.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);
            AddNewWave(newWave);
            // Волна №18
            offsetWave += 45.0f;
            // A gap of 45 puts wave 18 at 477.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2);

            newWave.SetTimeMove(8.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2);

            newWave.SetTimeMove(8.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(14.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1);
            AddNewWave(newWave);
            // Волна №19
            offsetWave += 25.0f;
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            // CikCakUltra appears only in this wave, with the same unit type and number (16.0) on
            // both paths, and both start at 0.
            newWave.SetWaveBlockDefenseCikCakUltra(NewUnits.UnitTypes.Angina_Pro, 16.0f);

            newWave.SetTimeMove(20.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 3);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseCikCakUltra(NewUnits.UnitTypes.Angina_Pro, 16.0f);
            AddNewWave(newWave);
            // Волна №20
            offsetWave += 30.0f;
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            // First Nicotine block in the level. Its count of 6 is the second largest passed to
            // Tail, after the 8 in waves 31 and 32.
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 6);

            newWave.SetTimeMove(7.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Flu);

            newWave.SetTimeMove(16.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2);

            newWave.SetTimeMove(26.0f);
            newWave.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(5.0f);
            newWave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(10.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 3);

            newWave.SetTimeMove(18.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 1);
            AddNewWave(newWave);
            // Волна №21
            offsetWave += 65.0f;
            // The gap of 65 puts wave 21 at 597. It is the largest gap so far and is matched later
            // only by waves 31 and 32.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            // First Alcohol block. This wave also puts one on path 1 at time 5.
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(5.0f);
            newWave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(10.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 4);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(5.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(16.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);

            newWave.SetTimeMove(26.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2);
            AddNewWave(newWave);
            // Волна №22
            offsetWave += 40.0f;
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            // Quad2 is used with Alcohol from here on, always with a count of 1.
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(8.0f);
            newWave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(14.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2);

            newWave.SetTimeMove(17.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine, 4);

            newWave.SetTimeMove(24.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 4);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(5.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2);

            newWave.SetTimeMove(10.0f);
            newWave.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(20.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2);
            AddNewWave(newWave);
            // Волна №23
            offsetWave += 40.0f;
            // Wave 23 starts at 677. Both of its paths end with Tail blocks.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 2);

            newWave.SetTimeMove(12.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 3);

            newWave.SetTimeMove(22.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 3);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(5.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2);

            newWave.SetTimeMove(10.0f);
            newWave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);

            newWave.SetTimeMove(15.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);
            AddNewWave(newWave);
            // Волна №24
            offsetWave += 35.0f;
            // Wave 24 starts at 712. It ends path 0 with a Quad2 Alcohol block at 22.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 3);

            newWave.SetTimeMove(8.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 3);

            newWave.SetTimeMove(22.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(5.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2);

            newWave.SetTimeMove(10.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);

            newWave.SetTimeMove(15.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);
            AddNewWave(newWave);
            // Волна №25
            offsetWave += 35.0f;
            // Wave 25 starts at 747.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 3);

            newWave.SetTimeMove(8.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 2);

            newWave.SetTimeMove(14.0f);
            newWave.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Nicotine);

            newWave.SetTimeMove(20.0f);
            // SpiderPlus appears only here.
            newWave.SetWaveBlockDefenseSpiderPlus(NewUnits.UnitTypes.Flu);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(5.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu, 2);

            newWave.SetTimeMove(10.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(20.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);
            AddNewWave(newWave);

            //////////////////////////////////////////////////////////////////////////
            // Малые волны 26–32
            // Волна №26
            offsetWave += 40.0f;
            // Wave 26 starts at 787. It is the only wave from 14 on that never switches to path 1.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2);

            newWave.SetTimeMove(10.0f);
            // Two Quad2 Alcohol blocks only 2 apart, at 10 and 12.
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(12.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(20.0f);
            newWave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Flu);

            // Uses the same time, 20, as the TeR block just before it.
            newWave.SetTimeMove(20.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 2);
            AddNewWave(newWave);
            // Волна №27
            offsetWave += 45.0f;
            // Wave 27 starts at 832.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2);

            newWave.SetTimeMove(6.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 2);

            newWave.SetTimeMove(14.0f);
            newWave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Flu);

            newWave.SetTimeMove(22.0f);
            newWave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Rabies_Mini);

            newWave.SetTimeMove(26.0f);
            newWave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Flu);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(25.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 2);
            AddNewWave(newWave);
            // Волна №28
            offsetWave += 55.0f;
            // Waves 28, 29 and 30 are each 55 apart: 887, 942 and 997.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 2);

            newWave.SetTimeMove(10.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(22.0f);
            newWave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Flu);

            newWave.SetTimeMove(26.0f);
            newWave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Rabies_Mini);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(15.0f);
            newWave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Flu);

            newWave.SetTimeMove(25.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 2);
            AddNewWave(newWave);
            // Волна №29
            offsetWave += 55.0f;
            // Wave 29 starts both paths with a three-DunaWorm Tail at 0.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 3);

            newWave.SetTimeMove(16.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 2);

            newWave.SetTimeMove(22.0f);
            newWave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Flu);

            newWave.SetTimeMove(26.0f);
            newWave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Rabies_Mini);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 3);

            newWave.SetTimeMove(8.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(16.0f);
            newWave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Flu);
            AddNewWave(newWave);
            // Волна №30
            offsetWave += 55.0f;
            // Wave 30 has nine blocks on path 0, ending at 42, and four on path 1, ending at 26.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1);

            newWave.SetTimeMove(6.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 1);

            newWave.SetTimeMove(9.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(16.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1);

            newWave.SetTimeMove(23.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 1);

            newWave.SetTimeMove(28.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm, 1);

            newWave.SetTimeMove(33.0f);
            // TeR with DunaWorm is used only here.
            newWave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.DunaWorm);

            newWave.SetTimeMove(38.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1);

            newWave.SetTimeMove(42.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Rabies_Mini, 2);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(6.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 1);

            newWave.SetTimeMove(14.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 3);

            newWave.SetTimeMove(26.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1);
            AddNewWave(newWave);
            // Волна №31
            offsetWave += 65.0f;
            // Wave 31 starts at 1062 and uses the three-argument form. Its path 1 runs on to 54,
            // the latest time used in the level.
            newWave = new WaveData(0, offset + offsetWave, true);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 2);

            newWave.SetTimeMove(6.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 2);

            newWave.SetTimeMove(9.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 3);

            newWave.SetTimeMove(13.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 2);

            newWave.SetTimeMove(16.0f);
            // The first AlcoholA block, placed with Spider. Wave 32 repeats it at the same time.
            newWave.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.AlcoholA);

            newWave.SetTimeMove(23.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 2);

            newWave.SetTimeMove(28.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 2);

            newWave.SetTimeMove(34.0f);
            newWave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Nicotine);

            newWave.SetTimeMove(38.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1);

            newWave.SetTimeMove(42.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Rabies_Mini, 2);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(6.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 1);

            newWave.SetTimeMove(14.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 2);

            newWave.SetTimeMove(26.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(48.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(54.0f);
            // AlcoholB appears only at time 54 in waves 31 and 32. Its count of 8 is the largest
            // passed to Tail.
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholB, 8);
            AddNewWave(newWave);
            // Волна №32
            offsetWave += 65.0f;
            // Wave 32 starts at 1127. It keeps wave 31's path 0 time points (0, 6, 9, 13, 16, 23,
            // 28, 34, 38, 42) with counts the same or higher. It has no third argument, and its
            // path 1 has no block at 26.
            newWave = new WaveData(0, offset + offsetWave);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 3);

            newWave.SetTimeMove(6.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 2);

            newWave.SetTimeMove(9.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 4);

            newWave.SetTimeMove(13.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 2);

            newWave.SetTimeMove(16.0f);
            newWave.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.AlcoholA);

            newWave.SetTimeMove(23.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 3);

            newWave.SetTimeMove(28.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 2);

            newWave.SetTimeMove(34.0f);
            newWave.SetWaveBlockDefenseTeR(NewUnits.UnitTypes.Nicotine);

            newWave.SetTimeMove(38.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 2);

            newWave.SetTimeMove(42.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Rabies_Mini, 2);

            newWave.SetPathIndex(1);
            newWave.SetTimeMove(0.0f);
            // Path 1 here opens with Quad2 Alcohol where wave 31 used a Tail block.
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(6.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 1);

            newWave.SetTimeMove(14.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini, 3);

            newWave.SetTimeMove(48.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(54.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.AlcoholB, 8);
            AddNewWave(newWave);


            //////////////////////////////////////////////////////////////////////////
            // Сложнее (33)
            // Волна №33
            offsetWave += 95.0f; // после волны 32
            // The last wave starts at 10 + 1212 = 1222 and uses the three-argument form.
            newWave = new WaveData(0, offset + offsetWave, true);
            newWave.SetPathIndex(0);
            newWave.SetTimeMove(0.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 3);

            newWave.SetTimeMove(6.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 2);

            newWave.SetTimeMove(12.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(18.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(23.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(26.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(29.0f);
            // Five Alcohol Tail blocks come 3 to 6 apart on path 0, and then CikCak follows only 1
            // later.
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 2);

            newWave.SetTimeMove(30.0f);
            newWave.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Rabies_Mini, 3);

            newWave.SetPathIndex(1);
            // Path 1 starts at 20 rather than near 0, so this path joins once path 0 is well under
            // way.
            newWave.SetTimeMove(20.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Flu, 1);

            newWave.SetTimeMove(25.0f);
            newWave.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.DunaWorm, 1);

            newWave.SetTimeMove(30.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);

            newWave.SetTimeMove(35.0f);
            newWave.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol, 1);
            // Adds the 33rd and final wave; nothing is added to the wave list after this.
            AddNewWave(newWave);
        }

        //------------------------------------------------------
        protected override void SetupHelp()
        {
            // Runs the base setup before this level's steps are added to helpController.
            base.SetupHelp();

            // Reused for the steps that need extra calls after construction; the other steps are
            // built inline inside AddStep.
            UI.Help.HelpStep step = null;
            // The first step is triggered by OnHelpStart. Each later step names the event that
            // triggers it, so the steps form a chain in the order they are added.
            step = new UI.Help.HelpStep(UI.Help.HelpType.GameAssistant, "HP_Mentor_Level6_Welcome", UI.Help.HelpEvent.OnHelpStart);
            step.HideAssistantAfterPass(true);
            helpController.AddStep(step);

            // Triggered when the welcome assistant step is passed; the next step waits for
            // OnShownControls.
            helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.Step, "HP_Click_OxygenBuilding_Level_6", UI.Help.HelpEvent.OnGameAssistantStepPassed));
            helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.Step, "HP_Click_Upgrade_OxygenBuilding", UI.Help.HelpEvent.OnShownControls));
            // Has a null text key, so it only waits for OnUpgradedBuilding and ends the building
            // tutorial.
            helpController.AddStep(new UI.Help.HelpStep(UI.Help.HelpType.WaitForNextStep, null, UI.Help.HelpEvent.OnUpgradedBuilding));

            // Uses the level 4 mentor text key with OnWaveLaunchStarted. It also passes a second
            // key and PathUnhide.launchingWaveID as that value stands when SetupHelp runs; wave 13
            // is the wave SetupWaves passes to PathUnhide.SetLaunchingWave.
            step = new UI.Help.HelpStep(UI.Help.HelpType.GameAssistant, "HP_Mentor_Level4_CreatedNewPath", UI.Help.HelpEvent.OnWaveLaunchStarted, "HP_6_CreatedNewPath", Levels.Level6.PathUnhide.launchingWaveID);
            step.HideAssistantAfterPass(true);
            // Marked as forced to show, unlike every other step in this method.
            step.SetForcedToShow(true);
            helpController.AddStep(step);

            // Waits for the path assistant step above to be passed, and carries its own key.
            step = new UI.Help.HelpStep(UI.Help.HelpType.WaitForNextStep, null, UI.Help.HelpEvent.OnGameAssistantStepPassed, "HP_6_WaitForPathUnhide");
            // The PathUnhide singleton is looked up only outside the menu. In the menu, the step
            // is still added but has no action attached.
            if(!GameController.isInMenu)
                step.SetActionAfterStep(MonoSingleton<Levels.Level6.PathUnhide>.GetInstance().UnhidePath);
            // Added in both cases, so the number and order of steps are the same in and out of the
            // menu.
            helpController.AddStep(step);           
        }
    }
}
