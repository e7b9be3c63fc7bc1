/*
 * Sets up the brain level. SetupLevel writes the level name, the hero panel side, static building
 * caps, player values, the wave price, a global Nicotine setting, diamonds and two restrictions.
 * SetupWaves builds the whole schedule in one loop over i. A running float Time holds the
 * schedule: each wave starts at startTime + Time, and the branch that matches i picks the units
 * and then adds the gap to the next wave. Changing one gap therefore shifts every later wave.
 * Waves are produced for i from 1 through 160; larger values of i match no branch.
 */
using System;
using UnityEngine;
using NewUnits;
namespace Waves
{
	public class LevelConfig_15_Brain : WaveConfig
	{
		public LevelConfig_15_Brain():base()
		{}
		protected override void SetupLevel()
		{
			this.SetLevelNameLocalized("Level_15_Brain");
			
			this.SetHeroPanelOritentation(UI.Heroes.HeroPanel.Orientation.Top);
			
			// These caps are static fields, so the values stay in place after this level until
			// another config writes them; the Mouth level writes the same five fields.
			Buildings.OxygenBuilding.maxLevel = 10;
			Buildings.BloodElevator.maxLevel = 10;
			Buildings.ShootingBuilding.maxLevel = 10;
			Buildings.VitamineBuilding.maxLevel = 10;
			Buildings.ArtilleryBuilding.maxLevel = 10;
			
			this.player.Set(30,5000);
			
			this.priceForNextWave=20;
			// Writes into the shared global unit config rather than into level state, and this
			// class never restores the old value.
			Global.Config.Units.Nicotine.hiddenTime = 38;
			
			this.recommendedPillForLevel = 60;
			this.SetDiamonds(500, 500);
			AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.WaveTypes,"AL_Restriction_WaveType_Infinity"));
			AddRestriction(new UI.AboutLevel.GameRestriction(UI.AboutLevel.GameRestriction.Type.LifeCount,"AL_Restriction_WaveType_LifeCount_30"));
		}
		protected override void SetupWaves()
		{
			// Wave start is startTime + Time, with Time summed from each branch's gap. For
			// example, i=1 starts at 10 and adds 9, i=2 starts at 19 and adds 10, and i=3 starts
			// at 29.
			float startTime = 10f;
			float Time = 	0f;
			WaveData tmpData;
			// count and separator only feed the arithmetic below; subtracting k*separator cancels
			// the first i of each block of ten, so unit counts and gaps restart at each block.
			int count = 4;
			int separator = 10;
			for(int i =1;i<180;i++)
			{
				if(i<10)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					// The count is count+i, from 5 Cold_Pro at i=1 up to 13 at i=9; the gap 8+i
					// grows from 9 to 17.
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cold_Pro,count+i);
					AddNewWave(tmpData);
					Time+=8+i;
					
				}
				else if(i>=10 && i<20)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					// 4+i-10 restarts at 4 for i=10 and reaches 13 at i=19, and the gap restarts
					// at 8.
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro,count+i-1*separator);
					AddNewWave(tmpData);
					Time+=8+i-separator*1;
				}
				else if(i>=20 && i<30)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					// Flu count runs from 6 at i=20 to 15 at i=29.
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Flu,6+i-2*separator);
					AddNewWave(tmpData);
					Time+=8+i-separator*2;
					
				}
				else if(i>=30 && i<35)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					// DunaWorm count runs from 4 to 8, and the gaps are 6 to 10.
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm,4+i-3*separator);
					AddNewWave(tmpData);
					Time+=6+i-30;
				}
				else if(i>=35 && i<40)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					// (float)3.5*separator makes this count a float expression: i=35 gives
					// 2+35-35.0 = 2, rising to 6 at i=39.
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro,2+i-(float)3.5*separator);
					AddNewWave(tmpData);
					Time+=4+i-35;
				}
				else if(i>=40 && i<45)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rabies_Mini,2+i-4*separator);
					AddNewWave(tmpData);
					Time+=4+i-40;
				}
				else if(i>=45 && i<50)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					// Same float form as the Nicotine_Pro block: 2 Alcohol at i=45 up to 6 at
					// i=49.
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Alcohol,2+i-(float)4.5*separator);
					AddNewWave(tmpData);
					Time+=5+i-45;
				}
				else if(i>=50 && i<60)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Tuberculosis,2+i-5*separator);
					AddNewWave(tmpData);
					Time+=5+i-50;
				}
				else if(i>=60 && i<65)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Volt,2+i-60);
					AddNewWave(tmpData);
					Time+=8+i-60;
					// The extra 20 after i=64 widens only the gap before the first H1N1 wave at
					// i=65, making it 12+20 = 32.
					if(i==64)
					{
						Time+=20;
					}
				}
				else if(i>=65 && i<70)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.H1N1,2+i-65);
					AddNewWave(tmpData);
					Time+=8+i-65;
				}
				else if(i>=70 && i<75)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					// Rocky count runs from 4 at i=70 to 8 at i=74.
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rocky,count+i-70,0,2);
					AddNewWave(tmpData);
					Time+=8+i-70;
				}
				else if(i==75)
				{
					// Single boss wave of 10 RockyBoss; the gap of 110 before i=76 is the longest
					// gap the loop adds.
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(20);
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.RockyBoss, 10,0,4);
					AddNewWave(tmpData);
					Time+=110;
				}
				else if(i>=76 && i<80)
				{
					// From here each wave holds several blocks, and the SetTimeMove value given
					// before each block call rises within the wave (0, 4, 8 here).
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					tmpData.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Volt);
					tmpData.SetTimeMove(4);
					tmpData.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.Flu);
					tmpData.SetTimeMove(8);
					tmpData.SetWaveBlockDefenseTriangleR(NewUnits.UnitTypes.DunaWorm);
					AddNewWave(tmpData);
					// separator*7.6f is about 76, so the gap is about 12 at i=76 up to 15 at i=79.
					Time+=12+i-(float)separator*7.6f;
					
				}
				else if(i>=80 && i<85)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					tmpData.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Volt);
					tmpData.SetTimeMove(5);
					tmpData.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Flu);
					tmpData.SetTimeMove(10);
					tmpData.SetWaveBlockDefensePlus(NewUnits.UnitTypes.DunaWorm);
					AddNewWave(tmpData);
					// Gap runs from 17 at i=80 to 21 at i=84.
					Time+=17+i-(float)separator*8;
				}
				else if(i>=85 && i<90)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					tmpData.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Rocky,1);
					tmpData.SetTimeMove(3);
					tmpData.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.H1N1);
					tmpData.SetTimeMove(9);
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm_Pro,1);
					AddNewWave(tmpData);
					// separator*8.5f is 85, giving gaps from 14 at i=85 to 18 at i=89.
					Time+=14+i-(float)separator*8.5f;
				}
				else if(i>=90 && i<95)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					tmpData.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.Alcohol);
					tmpData.SetTimeMove(6);
					tmpData.SetWaveBlockDefenseKoso(NewUnits.UnitTypes.H1N1);
					tmpData.SetTimeMove(12);
					tmpData.SetWaveBlockDefenseTriangleRPlus(NewUnits.UnitTypes.DunaWorm);
					AddNewWave(tmpData);
					Time+=18+i-(float)separator*9;
				}
				else if(i>=95 && i<100)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					tmpData.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.Alcohol,NewUnits.UnitTypes.Pneumococcus);
					tmpData.SetTimeMove(6);
					tmpData.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.DunaWorm,NewUnits.UnitTypes.Pneumococcus);
					tmpData.SetTimeMove(12);
					tmpData.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.Flu,NewUnits.UnitTypes.Pneumococcus);
					AddNewWave(tmpData);
					// separator*9.5f is 95, giving gaps from 18 at i=95 to 22 at i=99.
					Time+=18+i-(float)separator*9.5f;
				}
				else if(i>=100 && i<105)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.DunaWorm_Pro,1+i-100);
					AddNewWave(tmpData);
					Time+=6+i-100;
					// The extra 30 after i=104 widens the gap before the first Cholesterol wave to
					// 10+30 = 40.
					if(i==104)
					{
						Time+=30;
					}
				}
				else if(i>=105 && i<110)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Cholesterol,1+i-105);
					AddNewWave(tmpData);
					Time+=6+i-105;
					
				}
				else if(i>=110 && i<120)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					// Nicotine_Pro count runs from 5 at i=110 to 14 at i=119.
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Nicotine_Pro,5+i-110);
					AddNewWave(tmpData);
					Time+=7+i-110;
				}
				else if(i>=120 && i<130)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Rocky,3);
					tmpData.SetTimeMove(5);
					tmpData.SetWaveBlockDefenseSpiderPneu(NewUnits.UnitTypes.Alcohol,NewUnits.UnitTypes.Pneumococcus);
					tmpData.SetTimeMove(11);
					tmpData.SetWaveBlockDefenseSpiderPneu(NewUnits.UnitTypes.DunaWorm,NewUnits.UnitTypes.Pneumococcus);
					tmpData.SetTimeMove(17);
					tmpData.SetWaveBlockDefenseSpiderPneu(NewUnits.UnitTypes.Flu,NewUnits.UnitTypes.Pneumococcus);
					tmpData.SetTimeMove(25);
					tmpData.SetWaveBlockDefensePlus(NewUnits.UnitTypes.Cold_Pro);
					tmpData.SetTimeMove(31);
					tmpData.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.DunaWorm_Pro, 2);
					AddNewWave(tmpData);
					// Six blocks per wave, with gaps from 35 at i=120 to 44 at i=129.
					Time+=35+i-120;
				}
				else if(i>=130 && i<140)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(2);
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.Angina_Pro,10);
					tmpData.SetTimeMove(2);
					tmpData.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Rabies_Mini,14);
					tmpData.SetTimeMove(14);
					tmpData.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Rocky,2);
					tmpData.SetTimeMove(20);
					tmpData.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.DunaWorm_Pro, 2);
					AddNewWave(tmpData);
					Time+=28+i-130;
				}
				else if(i>=140 && i<150)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					tmpData.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Volt, 6);
					tmpData.SetTimeMove(9);
					tmpData.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.Rocky, 6);
					tmpData.SetTimeMove(17);
					tmpData.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.DunaWorm_Pro, 4);
					AddNewWave(tmpData);
					Time+=24+i-140;
				}
				else if(i==150)
				{
					// Two-boss wave at i=150: RockyBoss and then CancerBoss, with SetTimeMove 20
					// and 40 before them; the gap to i=151 is 90.
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(20);
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.RockyBoss, 2,0,6);
					tmpData.SetTimeMove(40);
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.CancerBoss, 2,0,6);
					AddNewWave(tmpData);
					Time+=90;
				}
				else if(i>=151 && i<160)
				{
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					tmpData.SetWaveBlockDefenseCikCak(NewUnits.UnitTypes.DunaWorm_Pro, 6);
					tmpData.SetTimeMove(9);
					tmpData.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Volt, 6);
					tmpData.SetTimeMove(17);
					tmpData.SetWaveBlockDefenseQuad2(NewUnits.UnitTypes.Rocky, 6);
					AddNewWave(tmpData);
					Time+=24+i-151;
					// At i=159 the gap becomes 24+8+50 = 82 before the wave at i=160.
					if(i==159)
					{
						Time=Time+50;
					}
				}
				else if(i==160)
				{
					// Last wave of the schedule: three Spider blocks pairing DunaWorm_Pro with
					// CancerBoss at moves 0, 6 and 12, then one CancerBoss tail at 18.
					tmpData = new WaveData(0,startTime + Time,false);
					tmpData.SetPathIndex(0);
					tmpData.SetTimeMove(0);
					tmpData.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.DunaWorm_Pro,NewUnits.UnitTypes.CancerBoss);
					tmpData.SetTimeMove(6);
					tmpData.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.DunaWorm_Pro,NewUnits.UnitTypes.CancerBoss);
					tmpData.SetTimeMove(12);
					tmpData.SetWaveBlockDefenseSpider(NewUnits.UnitTypes.DunaWorm_Pro,NewUnits.UnitTypes.CancerBoss);
					tmpData.SetTimeMove(18);
					tmpData.SetWaveBlockDefenseTail(NewUnits.UnitTypes.CancerBoss,1);
					AddNewWave(tmpData);
					Time=Time+50;
				}
			}
			
		}
	}
}
