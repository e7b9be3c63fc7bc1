/*
 * Sets up one level in two parts: level settings and a timed list of enemy waves, plus one help
 * step. SetupLevel writes the level name, the hero panel position, building level caps, the
 * player's starting values, rewards and restrictions. Some of these, such as the building caps,
 * are written through type names, so they are shared rather than held by this object. SetupWaves
 * builds each wave as a fresh WaveData that starts at FIRST_WAVE_TIME plus a running
 * cumulativeTime. For each path it selects the path, sets a delay and adds unit blocks, then
 * registers the wave with AddNewWave and adds a gap before the next wave. SetupHelp adds a single
 * assistant step after the base help.
 */
using UnityEngine;
using Buildings;
using Units;
using Global;
using System;
using NewUnits;

namespace Waves
{
	// Уровень 10 - Gallblader
	public class LevelConfig_10_GallBladder_Medium : WaveConfig
	{
		/// <summary>
		/// The constructor is empty, so all setup work is done in the overridden Setup methods.
		/// </summary>
		public LevelConfig_10_GallBladder_Medium()
		{
			
		}
		
		/// <summary>
		/// Only fixed values are written here; nothing depends on the wave list built in
		/// SetupWaves. Some assignments target static members, such as the building caps, or a
		/// global config value, such as Nicotine hiddenTime. They stay in effect for any code that
		/// reads them later, until something else assigns them again.
		/// </summary>
		protected override void SetupLevel()
		{
			// Название уровня
			SetLevelNameLocalized("Level_10_GallBladder");
			
			// Позиция панели героев
			SetHeroPanelOritentation(UI.Heroes.HeroPanel.Orientation.Top);
			
			// максимально достигаемый уровень для зданий
			Buildings.OxygenBuilding.maxLevel			= 10;
			// These caps, and the OxygenBuilding cap above, are assigned through type names, so
			// they hold for every building of that type, not just one instance.
			Buildings.BloodElevator.maxLevel			= 10;
			// The shooting, vitamin and artillery buildings are capped much lower (4, 3 and 4)
			// than the oxygen and blood buildings (10 each).
			Buildings.ShootingBuilding.maxLevel			= 4;
			Buildings.VitamineBuilding.maxLevel			= 3;
			Buildings.ArtilleryBuilding.maxLevel		= 4;
			
			// Начальные настройки уровня ************
			// ----- Монет
			// ----- Жизней
			player.Set(5, 1400);
			
			//цена на альвеолы для какой то ерунды
			priceForNextWave = 60;
			
			// сжеваный юнит никотин на этом уровне невидим очень долго
			Global.Config.Units.Nicotine.hiddenTime = 12.0f;
			
			recommendedPillForLevel = 37;
			
			// диамонды за уровень
			SetDiamonds(250, 260);
			
			// SetScore takes three values in descending order; this level supplies 5, 3 and 1.
			SetScore(new int[] {5, 3, 1});
			
			// Each restriction pairs a restriction type with a localization key, and both pass
			// null as the third argument.
			AddRestriction( new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes, "AL_Restriction_WaveType_Medium", null) );
			// The key for this restriction names a count of 5, which matches the first argument of
			// player.Set above, so both should be changed together.
			AddRestriction( new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.LifeCount, "AL_Restriction_WaveType_LifeCount_5", null) );
		}
		
		/// <summary>
		/// Builds the full wave timeline in order. Each wave's start time is fixed when its
		/// WaveData is created, from the value of cumulativeTime at that moment. Changing any gap
		/// therefore shifts every wave after it. This method calls AddNewWave 30 times. For
		/// example, the waves start at 16, 41, 66 and 91, and the last one starts at 1036.
		/// </summary>
		protected override void SetupWaves ()
		{
			// This is the start time of the first wave and the base that every later start is
			// added to.
			const float FIRST_WAVE_TIME = 16.0f;
			// This running sum of the gaps is added to FIRST_WAVE_TIME for each new wave. It grows
			// only after AddNewWave, so a wave never uses its own gap.
			float cumulativeTime = 0.0f;
			// A new WaveData is assigned to this variable before each wave is filled, so the
			// blocks of one wave are never added to the object already passed to AddNewWave.
			WaveData tmp;
			
			// TIME_BETWEEN_THREE_WAVE and TIME_BETWEEN_WAVE both equal 25, so swapping one for the
			// other changes no timing. Each needs its own value if the two gaps should differ.
			const float TIME_BETWEEN_THREE_WAVE	= 25f; // между грандами (это типо волны только более одиночные)
			const float TIME_BETWEEN_WAVE		= 25f; // между обычными волнами
			const float TIME_BETWEEN_WAVE_CAT	= 30f; // между однотипными волнами
			const float TIME_BETWEEN_CROSHE		= 30f; // между волнами с крошеваньем
			// TIME_BETWEEN_CATEGORY and TIME_BETWEEN_NICH_CROSHE both equal 45, which is the
			// longest named gap.
			const float TIME_BETWEEN_CATEGORY	= 45f; // между категориями волн
			const float TIME_BETWEEN_NICH_CROSHE= 45f; // между ничком и крошеваньем
			
			// -------------------------- РАЗНЫЕ НАЧАЛЬНЫЕ ХОДЫ -------------------------------
			#region РАЗНЫЕ НАЧАЛЬНЫЕ ХОДЫ
			
			#region FIRST GRANDS
			/// 1 Группа волн
			/// Первые гранды с разных дорог по 1 грандику
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			// Paths are always filled in the order 0, 2, 3, 1. The block methods take no path
			// argument, so each block applies to the path selected most recently.
			tmp.SetPathIndex(0); /// 1
			// This delay applies to the block added next. Because it is 0 on all four paths, the
			// first wave's units leave every path together.
			tmp.SetTimeMove(0.0f);
			// Wave 1 adds one Volt on each of the four paths, 4 units in total.
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 1 );
			
			tmp.SetPathIndex(2); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 1 );
			
			tmp.SetPathIndex(3); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 1 );
			
			tmp.SetPathIndex(1); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 1 );
			
			
			// The wave is registered with its start already fixed at 16 (16 + 0).
			AddNewWave(tmp);
			// This is the first gap, so wave 2 starts at 16 + 25 = 41.
			cumulativeTime += TIME_BETWEEN_THREE_WAVE;
			#endregion
			
			#region SECOND GRANDS
			
			/// 2 Группа волн
			/// Вторые гранды с разных дорог, повторение волны #1, но теперь с разных дорог идёт по 2 юнита
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 1 );
			
			// Here paths 2 and 3 get 2 units while paths 0 and 1 keep 1, so wave 2 has 6 units in
			// total.
			tmp.SetPathIndex(2); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(3); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(1); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 1 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_THREE_WAVE;
			#endregion
			
			#region THIRD GRANDS
			/// 3 Группа волн
			/// Третьи гранды с разных дорог, повторение волны #2, но теперь все дороги идут одинаково по 2 юнита
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(2); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(3); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(1); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			
			
			AddNewWave(tmp);
			// The gap switches to TIME_BETWEEN_WAVE. It is also 25, so wave 4 starts at 16 + 75 =
			// 91.
			cumulativeTime += TIME_BETWEEN_WAVE;
			#endregion
			
			#region FORTH GRANDS
			
			/// 4 Группа волн
			/// Четвертые гранды с разных дорог, снова по 1 юниту
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 1 );
			
			tmp.SetPathIndex(2); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 1 );
			
			tmp.SetPathIndex(3); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 1 );
			
			tmp.SetPathIndex(1); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 1 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_WAVE;
			#endregion
			
			#region FIFTH GRANDS
			
			/// 5 Группа волн
			/// Пятые гранды с разных дорог, повторение четвертой волны группы, но теперь по 2
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(2); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(3); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(1); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_WAVE;
			#endregion
			
			#region SIXT GRANDS
			
			/// 6 Группа волн
			/// Шестые гранды с разных дорог, повторение пятой волны группы, но теперь по 3
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 3
			tmp.SetTimeMove(0.0f);
			// Wave 6 has 3 units on each path, 12 units in total.
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 3 );
			
			tmp.SetPathIndex(2); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 3 );
			
			tmp.SetPathIndex(3); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 3 );
			
			tmp.SetPathIndex(1); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 3 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_WAVE;
			#endregion
			
			#region SEVEN GRANDS
			
			/// 7 Группа волн
			/// Седьмые гранды с разных дорог, повторение шестой волны группы, но теперь с задержкой
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			// A second delay and block on the same path add a second group to path 0 within the
			// same wave. The 12 is this block's delay value.
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(2); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(3); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(1); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseTail( UnitTypes.Volt, 2 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_WAVE;
			#endregion
			
			#region EIGHT GRANDS
			
			/// 8 Группа волн
			/// Восьмые гранды с разных дорог, крошенки
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 2
			tmp.SetTimeMove(0.0f);
			// From wave 8 on, SetWaveBlockDefenseCikCak replaces SetWaveBlockDefenseTail. The path
			// and delay steps stay the same; only the block method changes.
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(2); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(3); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(1); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 2 );
			
			
			AddNewWave(tmp);
			// This gap is 30, so wave 9 starts at 191 + 30 = 221.
			cumulativeTime += TIME_BETWEEN_CROSHE;
			#endregion
			
			#region NINTH GRANDS
			
			/// 9 Группа волн
			/// Девятые гранды с разных дорог, повторение восьмой волны группы, но теперь по 3
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 3 );
			
			tmp.SetPathIndex(2); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 3 );
			
			tmp.SetPathIndex(3); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 3 );
			
			tmp.SetPathIndex(1); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 3 );
			
			
			AddNewWave(tmp);
			// TIME_BETWEEN_WAVE_CAT is also 30, the same as TIME_BETWEEN_CROSHE.
			cumulativeTime += TIME_BETWEEN_WAVE_CAT;
			#endregion
			
			#region TENTH GRANDS
			
			/// 10 Группа волн
			/// Десятые гранды с разных дорог, повторение восьмой волны группы, но теперь с задержкой
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 1
			tmp.SetTimeMove(0.0f);
			// Wave 10 has one unit now and one more after the 12 delay on each path, 8 units in
			// total.
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			
			tmp.SetPathIndex(2); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			
			tmp.SetPathIndex(3); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			
			tmp.SetPathIndex(1); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_CROSHE;
			#endregion
			
			#region ELEVENTH GRANDS
			
			/// 11 Группа волн
			/// Одиннадцатые гранды с разных дорог, ну это должно быть разбавлением, но не очень сильным, так что по 1 юниту идёт с дополнительно парой крохательных
			
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			tmp.SetTimeMove(12.0f); ///
			// The delayed block here has 3 units against 1 in the first block, so each path gets 4
			// units and the wave gets 16.
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 3 );
			
			tmp.SetPathIndex(2); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 3 );
			
			tmp.SetPathIndex(3); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 3 );
			
			tmp.SetPathIndex(1); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 3 );
			
			
			AddNewWave(tmp);
			// This 45 gap puts the repeat of the wave at 281 + 45 = 326.
			cumulativeTime += TIME_BETWEEN_NICH_CROSHE;
			
			/// Повторение этой же волны
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 3 );
			
			tmp.SetPathIndex(2); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 3 );
			
			tmp.SetPathIndex(3); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 3 );
			
			tmp.SetPathIndex(1); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 3 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_NICH_CROSHE;
			#endregion
			
			#region TWELFTH GRANDS
			
			/// 12 Группа волн
			/// Двнанадцатые гранды с разных дорог, ну это повторение 11 волны, но теперь по 2 юнита + крохательных
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 2 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(2); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 2 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(3); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 2 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(1); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 2 );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 2 );
			
			
			AddNewWave(tmp);
			// The 45 gap after wave 12 puts the next wave at 371 + 45 = 416.
			cumulativeTime += TIME_BETWEEN_CATEGORY;
			#endregion
			
			#region THIRTEENTH GRANDS
			
			/// 13 Группа волн
			/// Тринадцатые гранды с разных дорог, 4 дороги, значит 4 разных типа для ресиверов: ННННННYYYYYYYY, 
			/// YYYYYYYYННННННTTTTTTTTYYYYYYYYТТТТTTTTYY|ТТТТTTTTYYYYYYYYYY|TTTTTTTTYYYYYYYY, пробуем так)
			///  вопщем похоже на крошеваньки, только вместо крошеньков - никотины)
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// full
			tmp.SetTimeMove(0.0f);
			// On paths 0 and 1, a Cholesterol block comes first with delay 0, then a Volt block
			// with delay 10.
			tmp.SetWaveBlockDefenseTail( UnitTypes.Cholesterol, 1 ); ///
			tmp.SetTimeMove(10.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			
			tmp.SetPathIndex(2); /// full
			// Paths 2 and 3 get no Cholesterol block in this wave, so their only block is the Volt
			// block with delay 10.
			tmp.SetTimeMove(10.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			
			tmp.SetPathIndex(3); /// full
			tmp.SetTimeMove(10.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			
			tmp.SetPathIndex(1); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Cholesterol, 1 ); ///
			tmp.SetTimeMove(10.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_NICH_CROSHE;
			#endregion
			
			#region FOURTEENTH GRANDS
			
			/// 14 Группа волн
			/// Четырнадцатые гранды с разных дорог, ну это повторение тринадцатой волны, без паузы
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Cholesterol, 1 ); ///
			// This is the same layout as the previous wave, but the Volt blocks use a delay of 3
			// instead of 10.
			tmp.SetTimeMove(3.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			
			tmp.SetPathIndex(2); /// full
			tmp.SetTimeMove(3.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			
			tmp.SetPathIndex(3); /// full
			tmp.SetTimeMove(3.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			
			tmp.SetPathIndex(1); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Cholesterol, 1 ); ///
			tmp.SetTimeMove(3.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 1 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_CATEGORY;
			#endregion
			
			#region FIFTEENTH GRANDS
			
			/// 15 Группа волн
			/// Пятнадцатые гранды с разных дорог, ну это усиление тринадцатой волны, без паузы
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// full
			tmp.SetTimeMove(0.0f);
			// Unlike the previous two waves, every path now starts with a Cholesterol block and
			// then 2 Volts after a delay of 3.
			tmp.SetWaveBlockDefenseTail( UnitTypes.Cholesterol, 1 ); ///
			tmp.SetTimeMove(3.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(2); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Cholesterol, 1 ); ///
			tmp.SetTimeMove(3.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(3); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Cholesterol, 1 ); ///
			tmp.SetTimeMove(3.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 2 );
			
			tmp.SetPathIndex(1); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.Cholesterol, 1 ); ///
			tmp.SetTimeMove(3.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.Volt, 2 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_CATEGORY;
			#endregion
			
			#region SIXTEENTH GRANDS
			
			/// 16 Группа волн
			/// Шестнадцатые гранды с разных дорог, ну это обобщение тринадцатой волны | пятнадцатой
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// full
			tmp.SetTimeMove(0.0f);
			// SetWaveBlockDefenseTrain takes two unit types and no count, unlike the Tail and
			// CikCak calls.
			tmp.SetWaveBlockDefenseTrain( UnitTypes.Volt, UnitTypes.Cholesterol );
			
			// No block follows this path selection or the next one, so in this wave blocks are
			// added only on paths 0 and 1.
			tmp.SetPathIndex(2); /// full
			
			
			tmp.SetPathIndex(3); /// full
			
			
			tmp.SetPathIndex(1); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTrain( UnitTypes.Volt, UnitTypes.Cholesterol );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_WAVE_CAT;
			#endregion
			
			#region 17 WAVE
			
			/// 17 Группа волн
			/// Семнадцатые гранды с разных дорог, ну это повторение 16 группы, но с двух других дорог
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			// Here paths 0 and 1 are selected with no block after them, so only paths 2 and 3 get
			// trains in this wave.
			tmp.SetPathIndex(0); /// full
			
			tmp.SetPathIndex(2); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTrain( UnitTypes.Volt, UnitTypes.Cholesterol );
			
			tmp.SetPathIndex(3); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTrain( UnitTypes.Volt, UnitTypes.Cholesterol );
			
			tmp.SetPathIndex(1); /// full
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_WAVE_CAT;
			#endregion
			
			#region 18 WAVE
			
			/// 18 Группа волн
			/// Осемнадцатые гранды с разных дорог, ну это снова повторение 16 группы, теперь со всех дорог
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			// All four paths get one train each, which combines the path sets of the two previous
			// waves.
			tmp.SetPathIndex(0); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTrain( UnitTypes.Volt, UnitTypes.Cholesterol );
			
			tmp.SetPathIndex(2); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTrain( UnitTypes.Volt, UnitTypes.Cholesterol );
			
			tmp.SetPathIndex(3); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTrain( UnitTypes.Volt, UnitTypes.Cholesterol );
			
			tmp.SetPathIndex(1); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTrain( UnitTypes.Volt, UnitTypes.Cholesterol );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_WAVE_CAT;
			#endregion
			
			#region 19 WAVE
			
			/// 19 Группа волн
			/// Девятнадцатые гранды с разных дорог, ну это обоюдоострая волна - 17 + 18
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTrain( UnitTypes.Volt, UnitTypes.Cholesterol );
			// The second trains use delay 12 on paths 0 and 3 and delay 20 on paths 2 and 1, so
			// the second groups do not leave all paths at the same moment.
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseTrain( UnitTypes.Volt, UnitTypes.Cholesterol );
			
			tmp.SetPathIndex(2); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTrain( UnitTypes.Volt, UnitTypes.Cholesterol );
			tmp.SetTimeMove(20.0f); ///
			tmp.SetWaveBlockDefenseTrain( UnitTypes.Volt, UnitTypes.Cholesterol );
			
			tmp.SetPathIndex(3); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTrain( UnitTypes.Volt, UnitTypes.Cholesterol );
			tmp.SetTimeMove(12.0f); ///
			tmp.SetWaveBlockDefenseTrain( UnitTypes.Volt, UnitTypes.Cholesterol );
			
			tmp.SetPathIndex(1); /// full
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTrain( UnitTypes.Volt, UnitTypes.Cholesterol );
			tmp.SetTimeMove(20.0f); ///
			tmp.SetWaveBlockDefenseTrain( UnitTypes.Volt, UnitTypes.Cholesterol );
			
			
			AddNewWave(tmp);
			// This gap is a literal 130 rather than one of the named constants. The next wave
			// starts at 641 + 130 = 771.
			cumulativeTime += 130.0f; // длинная пауза перед h1n1
			#endregion
			
			#endregion
			
			// ------------------------- ПЕРВЫЕ ВОЛНЫ -------------------------------
			#region ПЕРВЫЕ ВОЛНЫ
			
			#region FIRST H1N1 GRANDS
			/// 20 Группа волн
			/// Первые h1n1гранды с разных дорог, повторение волны #1
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, true);
			
			// The WaveData for this wave is created with true as its third argument, unlike every
			// wave before it. The 29th region is the only other wave built this way.
			tmp.SetPathIndex(0); /// 3
			tmp.SetTimeMove(0.0f);
			// Three H1N1 on each path, 12 in total. The next wave repeats this layout exactly,
			// with false as its flag.
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 3 );
			
			tmp.SetPathIndex(2); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 3 );
			
			tmp.SetPathIndex(3); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 3 );
			
			tmp.SetPathIndex(1); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 3 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_THREE_WAVE;
			#endregion
			
			#region SECOND H1N1 GRANDS
			
			/// 21 Группа волн
			/// Вторые h1n1гранды с разных дорог, повторение пятой волны группы
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 3 );
			
			tmp.SetPathIndex(2); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 3 );
			
			tmp.SetPathIndex(3); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 3 );
			
			tmp.SetPathIndex(1); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 3 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_WAVE;
			#endregion
			
			#region THIRD H1N1 GRANDS
			/// 22 Группа волн
			/// Третьи h1n1гранды с разных дорог, повторение волны #2 но по 2 юнита да с задержкой
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 2 );
			// Each path gets two H1N1 blocks of 2 units, with the second block using delay 10, 16
			// units in total.
			tmp.SetTimeMove(10.0f);///
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 2 );
			
			tmp.SetPathIndex(2); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 2 );
			tmp.SetTimeMove(10.0f);///
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 2 );
			
			tmp.SetPathIndex(3); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 2 );
			tmp.SetTimeMove(10.0f);///
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 2 );
			
			tmp.SetPathIndex(1); /// 2
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 2 );
			tmp.SetTimeMove(10.0f);///
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 2 );
			
			AddNewWave(tmp);
			// This is a literal 35-unit gap, so the next wave starts at 821 + 35 = 856.
			cumulativeTime += 35.0f;
			#endregion
			
			#region FORTH H1N1 GRANDS
			
			/// 23 Группа волн
			/// Четвертые h1n1гранды с разных дорог, по 4 юнита
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 4
			tmp.SetTimeMove(0.0f);
			// Four H1N1 per path, 16 in total. The next two waves repeat this layout without
			// change.
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 4 );
			
			tmp.SetPathIndex(2); /// 4
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 4 );
			
			
			tmp.SetPathIndex(3); /// 4
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 4 );
			
			tmp.SetPathIndex(1); /// 4
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 4 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_WAVE;
			#endregion
			
			#region FIFTH H1N1 GRANDS
			
			/// 24 Группа волн
			/// Пятые h1n1гранды с разных дорог, снова волна
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 4
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 4 );
			
			tmp.SetPathIndex(2); /// 4
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 4 );
			
			
			tmp.SetPathIndex(3); /// 4
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 4 );
			
			tmp.SetPathIndex(1); /// 4
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 4 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_WAVE;
			#endregion
			
			#region 25 WAVE
			
			/// 25 Группа волн
			/// Шестая h1n1волна с разных дорог, повторение предыдущей волны
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 4
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 4 );
			
			tmp.SetPathIndex(2); /// 4
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 4 );
			
			
			tmp.SetPathIndex(3); /// 4
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 4 );
			
			tmp.SetPathIndex(1); /// 4
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 4 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_WAVE;
			#endregion
			
			#region 26 WAVE
			
			/// 26 Группа волн
			/// Семнадцатая  h1n1волна с одиночными юнитами ак подготовка к крошеваньку
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 1
			tmp.SetTimeMove(0.0f);
			// This wave drops to one H1N1 per path, 4 units in total, before the CikCak waves that
			// follow.
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 1 );
			
			tmp.SetPathIndex(2); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 1 );
			
			
			tmp.SetPathIndex(3); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 1 );
			
			tmp.SetPathIndex(1); /// 1
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseTail( UnitTypes.H1N1, 1 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_WAVE;
			#endregion
			
			#region 27 WAVE
			
			/// 27 Группа волн
			/// h1n1 крошеванька по 5 юнитов
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 5
			tmp.SetTimeMove(0.0f);
			// The CikCak block switches to H1N1 with 5 units per path, 20 in total. The next wave
			// is identical.
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.H1N1, 5 );
			
			tmp.SetPathIndex(2); /// 5
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.H1N1, 5 );
			
			
			tmp.SetPathIndex(3); /// 5
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.H1N1, 5 );
			
			tmp.SetPathIndex(1); /// 5
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.H1N1, 5 );
			
			
			AddNewWave(tmp);
			cumulativeTime += TIME_BETWEEN_WAVE_CAT;
			#endregion
			
			#region 28 WAVE
			
			/// 28 Группа волн
			/// Повторение 27 группы
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, false);
			
			tmp.SetPathIndex(0); /// 5
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.H1N1, 5 );
			
			tmp.SetPathIndex(2); /// 5
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.H1N1, 5 );
			
			
			tmp.SetPathIndex(3); /// 5
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.H1N1, 5 );
			
			tmp.SetPathIndex(1); /// 5
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.H1N1, 5 );
			
			
			AddNewWave(tmp);
			// The literal 50 gap puts the last wave at 986 + 50 = 1036.
			cumulativeTime += 50.0f;
			#endregion
			
			#region 29 WAVE
			
			/// 29 Группа волн
			/// h1n1 крошеванька по 3 юнита с задержкой
			tmp = new WaveData(0, FIRST_WAVE_TIME + cumulativeTime, true);
			
			// This wave is built with true as its third argument, matching the first H1N1 wave.
			tmp.SetPathIndex(0); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.H1N1, 3 );
			// Each path gets a second group of 3 after delay 14, so this wave holds 24 H1N1.
			tmp.SetTimeMove(14.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.H1N1, 3 );
			
			tmp.SetPathIndex(2); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.H1N1, 3 );
			tmp.SetTimeMove(14.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.H1N1, 3 );
			
			tmp.SetPathIndex(3); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.H1N1, 3 );
			tmp.SetTimeMove(14.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.H1N1, 3 );
			
			tmp.SetPathIndex(1); /// 3
			tmp.SetTimeMove(0.0f);
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.H1N1, 3 );
			tmp.SetTimeMove(14.0f); ///
			tmp.SetWaveBlockDefenseCikCak( UnitTypes.H1N1, 3 );
			
			
			AddNewWave(tmp);
			// Nothing reads cumulativeTime after this addition.
			cumulativeTime += TIME_BETWEEN_WAVE_CAT;
			#endregion
			#endregion
		}
		
		#region Help
		/// <summary>
		/// Registers the help steps for this level on helpController.
		/// </summary>
		protected override void SetupHelp()
		{
			// The base setup runs before this level's own step is added.
			base.SetupHelp();
			// The null start value is replaced on the next line before any use.
			UI.Help.HelpStep tmp = null;
			
			// The same localization key is passed twice. The step uses the GameAssistant type and
			// is tied to the OnHelpStart event.
			tmp = new UI.Help.HelpStep(UI.Help.HelpType.GameAssistant, "HP_Mentor_Level10_Medium_Welcome", UI.Help.HelpEvent.OnHelpStart, "HP_Mentor_Level10_Medium_Welcome", null);
			// The assistant is set to hide once this step is passed.
			tmp.HideAssistantAfterPass(true);
			// AddStep is called only once, so this level adds a single help step to the ones set
			// up by the base method.
			helpController.AddStep(tmp);
		}
		#endregion
	}
}
