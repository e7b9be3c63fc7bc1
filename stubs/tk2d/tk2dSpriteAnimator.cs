// Stand-in for 2D Toolkit (tk2d): sprite animation. An animator plays a clip of its library frame by frame
// on the loop's Time.deltaTime (in Update), shows each frame's sprite id on the sprite beside it, and raises
// AnimationEventTriggered on frames that carry an event and AnimationCompleted when a once-clip ends.
using UnityEngine;

[System.Serializable]
public class tk2dSpriteAnimationFrame
{
	public int spriteId;
	public bool triggerEvent;
	public string eventInfo = "";
}

[System.Serializable]
public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Loop, Once }

	public string name = "";
	public float fps = 30f;
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
	public WrapMode wrapMode = WrapMode.Loop;
}

/// <summary>The clips an animator can play.</summary>
[System.Serializable]
public class tk2dSpriteAnimation
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
}

public class tk2dSpriteAnimator : MonoBehaviourAG
{
	public tk2dSpriteAnimation Library;
	public int DefaultClipId;

	public event System.Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public event System.Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;

	tk2dSpriteAnimationClip _clip;
	float _clipFps, _clipTime;
	int _frame = -1;   // frames entered since Play, counted past the clip's end when looping
	int _playId;       // changes on Play and Stop, so an event handler that plays or stops ends the current update
	bool _playing;

	public tk2dSpriteAnimationClip CurrentClip { get { return _clip; } }
	public bool Playing { get { return _playing; } }
	public tk2dBaseSprite Sprite { get { return GetComponent<tk2dBaseSprite>(); } }

	public tk2dSpriteAnimationClip DefaultClip
	{
		get
		{
			if (Library == null || Library.clips == null || DefaultClipId < 0 || DefaultClipId >= Library.clips.Length) return null;
			return Library.clips[DefaultClipId];
		}
	}

	/// <summary>The rate of the clip being played; setting it changes the rate until the next Play.</summary>
	public float ClipFps
	{
		get { return _clip != null ? _clipFps : (DefaultClip != null ? DefaultClip.fps : 0f); }
		set { _clipFps = value; }
	}

	/// <summary>Plays the current clip (the default clip at first) from its first frame.</summary>
	public void Play()
	{
		Play(_clip ?? DefaultClip);
	}

	public void Play(tk2dSpriteAnimationClip clip)
	{
		if (clip == null) return;
		_clip = clip;
		_clipFps = clip.fps;
		_clipTime = 0;
		_frame = -1;
		_playing = true;
		_playId++;
		ShowFrame(0);
	}

	public void Stop()
	{
		_playing = false;
		_playId++;
	}

	/// <summary>Shows a frame of the current (or default) clip and goes on from it when playing; no event is raised.</summary>
	public void SetFrame(int frame)
	{
		if (_clip == null) { if (DefaultClip == null) return; _clip = DefaultClip; _clipFps = _clip.fps; }
		int count = _clip.frames == null ? 0 : _clip.frames.Length;
		if (count == 0) return;
		frame = System.Math.Clamp(frame, 0, count - 1);
		_frame = frame;
		_clipTime = frame;
		ShowFrame(frame);
	}

	void Update()
	{
		UpdateAnimation(Time.deltaTime);
	}

	/// <summary>Moves the clip on by deltaTime seconds, entering each frame passed in turn.</summary>
	public void UpdateAnimation(float deltaTime)
	{
		if (!_playing || _clip == null) return;
		var clip = _clip;
		int count = clip.frames == null ? 0 : clip.frames.Length;
		if (count == 0) { _playing = false; return; }
		if (_clipFps > 0) _clipTime += deltaTime * _clipFps;
		int target = (int)System.Math.Floor(_clipTime);
		int playId = _playId;
		while (_frame < target)
		{
			_frame++;
			int index = _frame;
			if (clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && index >= count)
			{
				_frame = count - 1;
				_clipTime = count - 1;
				_playing = false;
				if (AnimationCompleted != null) AnimationCompleted(this, clip);
				return;
			}
			index %= count;
			ShowFrame(index);
			var f = clip.frames[index];
			if (f != null && f.triggerEvent && AnimationEventTriggered != null)
			{
				AnimationEventTriggered(this, clip, index);
				if (playId != _playId) return;
			}
		}
	}

	void ShowFrame(int index)
	{
		var f = _clip.frames != null && index < _clip.frames.Length ? _clip.frames[index] : null;
		var sprite = Sprite;
		if (f != null && sprite != null) sprite.spriteId = f.spriteId;
	}
}
