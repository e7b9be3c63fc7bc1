using System.Collections.Generic;
using UnityEngine;

namespace SoundEffects
{
	/// <summary>
	/// Variants of one sound (a shot, a hit...), one of which plays at random.
	/// </summary>
	public class SoundContainer : ISound
	{
		private List<Sound> _sounds = new List<Sound>();
		private float _volume = 1f;

		public SoundContainer(string _id)
		{
			id = _id;
		}

		public string id { get; private set; }

		public float volume
		{
			get { return _volume; }
			set
			{
				_volume = value;
				foreach (Sound _sound in _sounds)
					_sound.volume = value;
			}
		}

		/// <summary>
		/// True while any variant plays; set to true it plays one at random, to false it stops all.
		/// </summary>
		public bool isPlaying
		{
			get { return _sounds.Exists(_sound => _sound.isPlaying); }
			set
			{
				if (value)
					PlayRandom();
				else
					Stop();
			}
		}

		/// <summary>
		/// Loads the variant through SoundManager.
		/// </summary>
		public void AddSound(string _soundID)
		{
			Sound _sound = SoundManager.GetInstance().Load(_soundID);
			if (_sound != null)
				_sounds.Add(_sound);
		}

		public void PlayRandom()
		{
			if (_sounds.Count > 0)
				_sounds[Random.Range(0, _sounds.Count)].Play();
		}

		public void Play()
		{
			PlayRandom();
		}

		public void Pause()
		{
			foreach (Sound _sound in _sounds)
				_sound.Pause();
		}

		public void Stop()
		{
			foreach (Sound _sound in _sounds)
				_sound.Stop();
		}

		public void Destroy()
		{
			foreach (Sound _sound in _sounds)
				_sound.Destroy();
			_sounds.Clear();
		}
	}
}
