/*
 * Generic base that stores animations by string id; GetAnimation returns null for an unknown id
 * instead of throwing.
 */
using System.Collections.Generic;


public abstract class AnimationBase <T> where T : class
{
	protected Dictionary<string, T> _animations = new Dictionary<string, T>();

	
	public virtual T GetAnimation(string _id)
	{
		if (_animations.ContainsKey(_id))
		{
			return _animations[_id];
		}

		return null;
	}
}
