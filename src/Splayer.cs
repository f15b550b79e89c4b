using UnityEngine;
using Hellmade.Sound;

/// <summary>
/// Plays the music and the sounds through EazySoundManager. Each list is indexed by the callers'
/// numbers: music 0..6, actions 0..15, game sounds 0..2, minigame sounds 0..7.
/// </summary>
public class Splayer : MonoBehaviour
{
	public AudioClip[] Music;
	public AudioClip[] ActionSounds;
	public AudioClip[] GameSounds;
	public AudioClip[] MinigameSounds;

	public void PlayBGM(int n)
	{
		EazySoundManager.PlayMusic(Music[n], true);
	}

	public void PlayAction(int n)
	{
		EazySoundManager.PlaySound(ActionSounds[n]);
	}

	public void PlayGSFX(int n)
	{
		EazySoundManager.PlaySound(GameSounds[n]);
	}

	public void PlayMGSound(int n)
	{
		EazySoundManager.PlaySound(MinigameSounds[n]);
	}

	// The options menu's toggles; CheckToggle reads the volumes back.
	public void ToggleBGM(bool isOn)
	{
		EazySoundManager.GlobalMusicVolume = isOn ? 1f : 0f;
	}

	public void ToggleSFX(bool isOn)
	{
		EazySoundManager.GlobalSoundsVolume = isOn ? 1f : 0f;
	}
}
