// Stand-in for the Hellmade EazySoundManager audio library. The audio device is a stand-in too: it
// prints "music: <clip>" or "sound: <clip>" while the volume is above 0.
using System;
using UnityEngine;

namespace Hellmade.Sound
{
	public static class EazySoundManager
	{
		public static float GlobalMusicVolume = 1f;
		public static float GlobalSoundsVolume = 1f;

		public static void PlayMusic(AudioClip clip, bool loop)
		{
			if (GlobalMusicVolume > 0f) Console.WriteLine("music: " + clip.name + (loop ? " (loop)" : ""));
		}

		public static void PlaySound(AudioClip clip)
		{
			if (GlobalSoundsVolume > 0f) Console.WriteLine("sound: " + clip.name);
		}
	}
}
