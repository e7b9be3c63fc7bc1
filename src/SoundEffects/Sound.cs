using UnityEngine;

namespace SoundEffects
{
	/// <summary>
	/// One sound loaded by SoundManager, playing through its own AudioSource. Its volume is its own
	/// volume times the manager's sound or music volume, and it is muted while the manager has
	/// sound (or music) switched off.
	/// </summary>
	public class Sound : ISound
	{
		/// <summary>
		/// UI sounds outlast the levels; None and Ambient ones go with DestroyNotPersistentSounds;
		/// Music is the menu and game music.
		/// </summary>
		public enum Tag
		{
			None,
			UI,
			Ambient,
			Music
		}

		private SoundManager _manager;
		private AudioSource _source;
		private float _volume = 1f;

		internal Sound(SoundManager _manager, string _id, Tag _tag, AudioSource _source)
		{
			this._manager = _manager;
			this._source = _source;
			id = _id;
			tag = _tag;
			UpdateSource();
		}

		public string id { get; private set; }

		public Tag tag { get; private set; }

		public float volume
		{
			get { return _volume; }
			set
			{
				_volume = value;
				UpdateSource();
			}
		}

		public bool isPlaying
		{
			get { return _source != null && _source.isPlaying; }
			set
			{
				if (value)
					Play();
				else
					Stop();
			}
		}

		public void Play()
		{
			if (_source == null)
				return;

			UpdateSource();
			_source.Play();
		}

		public void Pause()
		{
			if (_source != null)
				_source.Pause();
		}

		public void Stop()
		{
			if (_source != null)
				_source.Stop();
		}

		public void SetLooping(bool _loop)
		{
			if (_source != null)
				_source.loop = _loop;
		}

		/// <summary>
		/// The sound starts when the level's game starts (SoundManager.PlayQueuedSounds).
		/// </summary>
		public void SetPlayOnGameStart(bool _play = true)
		{
			_manager.QueueOnGameStart(this, _play);
		}

		/// <summary>
		/// Stops the sound and removes it from the manager; a later Load of its id loads it anew.
		/// </summary>
		public void Destroy()
		{
			if (_source == null)
				return;

			_source.Stop();
			Object.Destroy(_source);
			_source = null;
			_manager.OnSoundDestroyed(this);
		}

		/// <summary>
		/// Applies the manager's volume and on/off switch for this sound's kind.
		/// </summary>
		internal void UpdateSource()
		{
			if (_source == null)
				return;

			bool _music = tag == Tag.Music;
			_source.volume = _volume * (_music ? _manager.musicVolume : _manager.soundVolume);
			_source.mute = !(_music ? _manager.musicEnabled : _manager.soundEnabled);
		}
	}
}
