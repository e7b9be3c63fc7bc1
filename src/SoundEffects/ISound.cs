/*
 * A playable sound with an id, adjustable volume, a playing flag and lifecycle controls.
 */
using UnityEngine;

namespace SoundEffects
{
	public interface ISound
	{
		string id { get; }
		
		float volume { get; set; }
		
		bool isPlaying { get; set; }
		
		void Play();

		void Pause();

		void Stop();
		
		void Destroy ();
	}
}
