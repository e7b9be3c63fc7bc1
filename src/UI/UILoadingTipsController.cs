/*
 * Stores loading tips with inclusive level ranges and picks one at random among those that cover a
 * given level.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UI
{
	public class LoadingTipContainer
	{
		public LoadingTipContainer(int _startingLevel, int _endingLevel, string _tipID)
		{
			startingLevel = _startingLevel;
			endingLevel = _endingLevel;
			ID = _tipID;
		}
		
		public int startingLevel
		{ 
			get; private set; 
		}
		
		public int endingLevel
		{
			get; private set; 
		}
		
		public string ID
		{
			get; private set; 
		}
	}
	
	// UI loading tips controller
	public class UILoadingTipsController : Singleton<UILoadingTipsController> {
		
		protected List< LoadingTipContainer > loadingTips = new List<LoadingTipContainer>();

		public LoadingTipContainer AddTip(LoadingTipContainer _tip)
		{
			if (_tip==null)
				return null;

			// Duplicates are kept, so adding the same tip twice doubles its chance of being
			// picked.
			loadingTips.Add( _tip );
			return _tip;
		}
		
		public LoadingTipContainer GetRandomTipForLevel(int _levelID)
		{
			List<LoadingTipContainer> suitableTips = 
				loadingTips.FindAll( delegate(LoadingTipContainer _tip) {
				return  _levelID>=_tip.startingLevel && _levelID<=_tip.endingLevel;
			});

			if (suitableTips==null || suitableTips.Count<1) return null;
			
			// Random.Range with ints excludes the upper bound, so every suitable tip is equally
			// likely. For tips covering levels 1–5 and 3–10, level 4 picks either one with chance
			// 1/2.
			return suitableTips[Random.Range(0, suitableTips.Count)];
		}
	}
}
