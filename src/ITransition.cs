/*
 * Show and Hide each take a Vector2 lerp callback plus a completion callback.
 */
using System;
using UnityEngine;

	public interface ITransition
	{
		void Show(Action<Vector2> _onLerp, Action _onShown);
		
		void Hide(Action<Vector2> _onLerp, Action _onHidden);
	}
