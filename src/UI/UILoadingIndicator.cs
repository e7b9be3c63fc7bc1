/*
 * Progress bar that widens a tiled sprite and prints a rounded percentage.
 */
using UnityEngine;

namespace UI
{
	public class UILoadingIndicator : MonoBehaviour 
	{
		public GameObject container;
		public tk2dTiledSprite content;
		public tk2dTextMesh percents;

		protected void Awake()
		{
			Assert.IsAssigned(container);
			Assert.IsAssigned(content);
			Assert.IsAssigned(percents);
		}
		
		public void SetActive(bool _active)
		{
			if (container==null)
				return;

			container.SetActive(_active);
			// Turning the bar on resets progress to 0, and turning it off sets progress to 1.
			SetPercents(_active ? 0 : 1);
		}
		
		public void SetPercents(float _p)
		{
			if (content==null || percents==null)
				return;
			
			// clamp
			_p = Mathf.Clamp01(_p);
			
			// set size
			Vector2 d = content.dimensions;
			// The input is clamped to 0..1 first, so 0.5 gives a width of 389.88 and the text
			// "50%".
			d.x = _p * 779.76f;
			content.dimensions = d;
			
			// set percents
			percents.text = (BelrivexConfigHelper.RoundToInt(_p*100)) + "%";
		}
	}
}
