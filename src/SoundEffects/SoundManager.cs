using System.Collections.Generic;
using UnityEngine;

namespace SoundEffects
{
	/// <summary>
	/// Loads sounds by id ("SND_...") and plays them, and plays the menu and game music. Each sound
	/// has its own AudioSource on this persistent object, with the clip Resources/Sounds/&lt;id&gt;, or a
	/// silent one-second clip when there is none. The sound and music switches and volumes are kept
	/// in PlayerPrefs, so they outlast a run.
	/// </summary>
	public class SoundManager : MonoSingletonPersistent<SoundManager>
	{
		private const string _soundEnabledKey = "SM_Sound_Enabled";
		private const string _musicEnabledKey = "SM_Music_Enabled";
		private const string _soundVolumeKey = "SM_Sound_Volume";
		private const string _musicVolumeKey = "SM_Music_Volume";

		public const string menuMusicID = "SND_Music_Menu";
		public const string gameMusicID = "SND_Music_Game";
		public const string dramaticGameMusicID = "SND_Music_Game_Dramatic";

		private Dictionary<string, Sound> _sounds = new Dictionary<string, Sound>();
		private List<Sound> _queuedSounds = new List<Sound>();
		private Sound _menuMusic;
		private Sound _gameMusic;
		private string _customGameMusicID;

		public bool soundEnabled
		{
			get { return PlayerPrefs.GetInt(_soundEnabledKey, 1) == 1; }
			set { SetPref(_soundEnabledKey, value ? 1 : 0); }
		}

		public bool musicEnabled
		{
			get { return PlayerPrefs.GetInt(_musicEnabledKey, 1) == 1; }
			set { SetPref(_musicEnabledKey, value ? 1 : 0); }
		}

		/// <summary>
		/// Volume of all sounds but the music, 0 to 1.
		/// </summary>
		public float soundVolume
		{
			get { return PlayerPrefs.GetFloat(_soundVolumeKey, 1f); }
			set { SetPref(_soundVolumeKey, Mathf.Clamp01(value)); }
		}

		public float musicVolume
		{
			get { return PlayerPrefs.GetFloat(_musicVolumeKey, 1f); }
			set { SetPref(_musicVolumeKey, Mathf.Clamp01(value)); }
		}

		/// <summary>
		/// The sound with this id, loaded on first use with the tag given then. Null for no id.
		/// </summary>
		public Sound Load(string _id, Sound.Tag _tag = Sound.Tag.None)
		{
			if (string.IsNullOrEmpty(_id))
				return null;

			Sound _sound;
			if (_sounds.TryGetValue(_id, out _sound))
				return _sound;

			AudioSource _source = gameObject.AddComponent<AudioSource>();
			_source.clip = LoadClip(_id);

			_sound = new Sound(this, _id, _tag, _source);
			_sounds.Add(_id, _sound);
			return _sound;
		}

		public void Play(string _id, Sound.Tag _tag = Sound.Tag.None)
		{
			Sound _sound = Load(_id, _tag);
			if (_sound != null)
				_sound.Play();
		}

		/// <summary>
		/// Plays the sounds set to play on game start, once; the loading screen calls it when the
		/// player presses PLAY.
		/// </summary>
		public void PlayQueuedSounds()
		{
			foreach (Sound _sound in _queuedSounds)
				_sound.Play();
			_queuedSounds.Clear();
		}

		internal void QueueOnGameStart(Sound _sound, bool _play)
		{
			_queuedSounds.Remove(_sound);
			if (_play)
				_queuedSounds.Add(_sound);
		}

		/// <summary>
		/// Starts the menu music, unless it is already playing.
		/// </summary>
		public void PlayMenuMusic()
		{
			if (_menuMusic == null)
				_menuMusic = LoadMusic(menuMusicID);

			if (!_menuMusic.isPlaying)
				_menuMusic.Play();
		}

		public void StopMenuMusic()
		{
			if (_menuMusic != null)
				_menuMusic.Stop();
		}

		/// <summary>
		/// The level's own music for PlayGameMusic; null for the usual game music.
		/// </summary>
		public void SetCustomGameMusic(string _id)
		{
			_customGameMusicID = _id;
		}

		public void PlayGameMusic()
		{
			PlayGameMusic(string.IsNullOrEmpty(_customGameMusicID) ? gameMusicID : _customGameMusicID);
		}

		/// <summary>
		/// Replaces the game music with the dramatic one (bosses, new paths); nothing changes if it
		/// already plays.
		/// </summary>
		public void PlayDramaticGameMusic()
		{
			PlayGameMusic(dramaticGameMusicID);
		}

		public void DestroyGameMusic()
		{
			if (_gameMusic != null)
				_gameMusic.Destroy();
			_gameMusic = null;
		}

		/// <summary>
		/// Destroys the level's sounds: all but the UI sounds and the music.
		/// </summary>
		public void DestroyNotPersistentSounds()
		{
			foreach (Sound _sound in new List<Sound>(_sounds.Values))
			{
				if (_sound.tag != Sound.Tag.UI && _sound.tag != Sound.Tag.Music)
					_sound.Destroy();
			}
		}

		internal void OnSoundDestroyed(Sound _sound)
		{
			Sound _loaded;
			if (_sounds.TryGetValue(_sound.id, out _loaded) && _loaded == _sound)
				_sounds.Remove(_sound.id);
			_queuedSounds.Remove(_sound);
		}

		private void PlayGameMusic(string _id)
		{
			if (_gameMusic != null && _gameMusic.id != _id)
				DestroyGameMusic();

			if (_gameMusic == null)
				_gameMusic = LoadMusic(_id);

			if (!_gameMusic.isPlaying)
				_gameMusic.Play();
		}

		private Sound LoadMusic(string _id)
		{
			Sound _music = Load(_id, Sound.Tag.Music);
			_music.SetLooping(true);
			return _music;
		}

		private AudioClip LoadClip(string _id)
		{
			AudioClip _clip = Resources.Load("Sounds/" + _id, typeof(AudioClip)) as AudioClip;
			if (_clip == null)
				_clip = AudioClip.Create(_id, 44100, 1, 44100, false);
			return _clip;
		}

		private void SetPref(string _key, int _value)
		{
			PlayerPrefs.SetInt(_key, _value);
			OnSettingsChanged();
		}

		private void SetPref(string _key, float _value)
		{
			PlayerPrefs.SetFloat(_key, _value);
			OnSettingsChanged();
		}

		private void OnSettingsChanged()
		{
			PlayerPrefs.Save();
			foreach (Sound _sound in _sounds.Values)
				_sound.UpdateSource();
		}
	}
}
