/*
 * Fills the bonus icon by setting its mask height to 0.2 times a 0 to 1 fraction, then rebuilding
 * the mask.
 */
using UnityEngine;

public class BonusIcon : MonoBehaviour 
{
	public tk2dUIMask mask;
	
	void Awake()
	{
		Assert.IsAssigned(mask);
	}
	
	public void SetActivePercents(float _normalizedPercents)
	{
		if (mask == null)
			return;
		
		var size = mask.size;
		size.y = 0.2f * _normalizedPercents;
		mask.size = size;
		mask.Build();
	}
}
