/*
 * Animates a pill score up from zero.
 */
using UnityEngine;

namespace UI
{
	public class PillsAnimated : PillsControllerBase<Pill> {
		
		public void SetScoreAnimated( int _score )
		{
			if (_score<0) {
				Debug.Log("Error, invalid score "+_score);
				return;
			}
			
			// A score above the pill count is capped to the count.
			if (_score>= pills.Count)
				_score = pills.Count;
			
			// All pills are reset first. For scores 2 and 3, each pill starts in the previous
			// pill's completion callback.
			SetScore(0);
			if (_score==1) {
				pills[0].Show(null);
			}
			else if (_score==2) {
				pills[0].Show(delegate{ pills[1].Show(null); });
			}
			else if (_score==3) {
				pills[0].Show(delegate{ pills[1].Show(
						delegate{ pills[2].Show(null); });
			});
			}
		}
	}
}
