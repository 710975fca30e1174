using UnityEngine;

/// <summary>
/// Plays the music, the effects and the looping gait sounds on sources of its own, so it works on
/// the bare object that SingeltonBase creates. Clips are loaded from Resources "Sounds/...".
/// </summary>
public class SoundManager : SingeltonBase<SoundManager>
{
	private AudioSource musicSource;
	private AudioSource effectSource;
	private AudioSource runSource;
	private AudioSource walkSource;
	private AudioSource fastRunSource;

	public override void Awake()
	{
		base.Awake();
		musicSource = LoopSource("MenuMusic");
		effectSource = gameObject.AddComponent<AudioSource>();
		runSource = LoopSource("Run");
		walkSource = LoopSource("Walk");
		fastRunSource = LoopSource("FastRun");
		// The saved settings hold from the start.
		if (!UserPrefs.isSound)
			MuteSound();
		if (!UserPrefs.isMusic)
			MuteMusic();
	}

	private AudioSource LoopSource(string clipName)
	{
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.clip = Clip(clipName);
		source.loop = true;
		return source;
	}

	private AudioClip Clip(string clipName)
	{
		return Resources.Load<AudioClip>("Sounds/" + clipName);
	}

	public void setGameLevelSounds(GameManager.SoundState sound)
	{
		if (sound == GameManager.SoundState.MENUSOUND)
		{
			musicSource.clip = Clip("MenuMusic");
			musicSource.Play();
		}
	}

	public void PlaySound(GameManager.SoundState sound)
	{
		if (sound == GameManager.SoundState.NONE)
			return;
		if (sound == GameManager.SoundState.UNMUTESOUND)
			UnMuteSound();
		else if (sound == GameManager.SoundState.MENUSOUND)
			setGameLevelSounds(sound);
		else
			effectSource.PlayOneShot(Clip(sound.ToString()));
	}

	public void playBreakableSound(int index)
	{
		effectSource.PlayOneShot(Clip("Breakable" + index));
	}

	public void playRunSound()
	{
		runSource.Play();
	}

	public void stopRunSound()
	{
		runSource.Stop();
	}

	public void playWalkSound()
	{
		walkSource.Play();
	}

	public void stopWalkSound()
	{
		walkSource.Stop();
	}

	public void stopFastRunSound()
	{
		fastRunSource.Stop();
	}

	public void MuteSound()
	{
		SetSoundMute(true);
	}

	public void UnMuteSound()
	{
		SetSoundMute(false);
	}

	private void SetSoundMute(bool mute)
	{
		effectSource.mute = mute;
		runSource.mute = mute;
		walkSource.mute = mute;
		fastRunSource.mute = mute;
	}

	public void MuteMusic()
	{
		musicSource.mute = true;
	}

	public void UnMuteMusic()
	{
		musicSource.mute = false;
	}

	/// <summary>
	/// Silences the music only: the effects play on, and the gait loops, which the failed menu
	/// stops, keep the sound setting.
	/// </summary>
	public void muteMusicExceptEffectSource()
	{
		MuteMusic();
	}
}
