using System;
using System.Collections.Generic;
using UnityEngine;

using Waves;

/// <summary>
/// The tap target beside a path start that announces the next wave. WaveLaunchers show and hide
/// it and feed it the countdown; a tap on its tk2dUIItem raises OnNextWaveCalled, which is the
/// only way the first wave of a level starts, and calls later waves early.
/// </summary>
public class WaveIndicator : MonoBehaviourAG
{
	public tk2dUIItem uiItem;

	/// <summary>
	/// Everything visible; active only while a launcher shows the indicator.
	/// </summary>
	public GameObject content;

	/// <summary>
	/// Turned to point from the indicator towards its path start.
	/// </summary>
	public Transform arrow;

	public tk2dSprite topSprite;
	public tk2dSprite topSpriteCritical;

	/// <summary>
	/// Fills from the top down as the countdown runs: empty with all the time left, full at 0.
	/// </summary>
	public tk2dClippedSprite timeSprite;

	public WaveIndicatorIcon additionIcon;

	public Action<WaveIndicator> OnNextWaveCalled;

	private HashSet<WaveLauncher> _launchers = new HashSet<WaveLauncher>();

	private void Awake()
	{
		if (uiItem == null)
			uiItem = GetComponent<tk2dUIItem>();

		Assert.IsAssigned(uiItem);
		Assert.IsAssigned(content);
		Assert.IsAssigned(additionIcon);

		uiItem.OnClick += OnClick;

		content.SetActive(false);
		SetTopSpriteCritical(false);
	}

	private void OnClick()
	{
		if (OnNextWaveCalled != null)
			OnNextWaveCalled(this);
	}

	/// <summary>
	/// Several launchers may share one indicator; it stays shown while any of them shows it.
	/// </summary>
	public void Show(WaveLauncher _launcher)
	{
		_launchers.Add(_launcher);

		if (content != null)
			content.SetActive(true);
	}

	public void Hide(WaveLauncher _launcher)
	{
		_launchers.Remove(_launcher);

		if (_launchers.Count < 1 && content != null)
			content.SetActive(false);
	}

	public void SetArrowDirection(Vector2 _target)
	{
		if (arrow == null)
			return;

		Vector2 direction = _target - (Vector2)position;
		arrow.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
	}

	/// <summary>
	/// _time is the part of the countdown still left, from 1 down to 0 (0 before the first wave).
	/// Only the launchers showing the indicator set it.
	/// </summary>
	public void SetRemainingWaveTime(WaveLauncher _launcher, float _time)
	{
		if (timeSprite == null || !_launchers.Contains(_launcher))
			return;

		// The clip starts at the part of the time still left, so 0.3 left shows the upper 70 %.
		var clipRect = timeSprite.ClipRect;
		clipRect.y = Mathf.Clamp01(_time);
		timeSprite.ClipRect = clipRect;
	}

	/// <summary>
	/// Main waves show the critical top sprite.
	/// </summary>
	public void SetTopSpriteCritical(bool _critical)
	{
		if (topSprite == null || topSpriteCritical == null)
			return;

		topSprite.SetActive(!_critical);
		topSpriteCritical.SetActive(_critical);
	}

	/// <summary>
	/// The oxygen bonus for calling a wave early: the icon shows it and adds it to the player.
	/// </summary>
	public void ShowAdditionIcon(float _oxygen)
	{
		if (additionIcon == null)
			return;

		additionIcon.SetValue(_oxygen);
	}
}
