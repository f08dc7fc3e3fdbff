using UnityEngine;

/// <summary>
/// Plays the background music and the sound effects from Resources/Audio, each only while its
/// setting (PlayerPrefs "MusicSet", "SoundSet"; 1 = on, the default) is on.
/// </summary>
public class ManagerAudio : ToolSingleton<ManagerAudio>
{
	private AudioSource _bg;

	private AudioSource _sound;

	public override void Awake()
	{
		base.Awake();
		_bg = gameObject.AddComponent<AudioSource>();
		_bg.loop = true;
		_sound = gameObject.AddComponent<AudioSource>();
	}

	/// <summary>
	/// The music follows its setting as soon as it changes.
	/// </summary>
	void Update()
	{
		bool musicOn = PlayerPrefs.GetInt("MusicSet", 1) > 0;
		if (musicOn && !_bg.isPlaying && _bg.clip != null)
		{
			_bg.Play();
		}
		else if (!musicOn && _bg.isPlaying)
		{
			_bg.Stop();
		}
	}

	public static void PlayAudio(string audioName)
	{
		if (PlayerPrefs.GetInt("SoundSet", 1) > 0)
		{
			Instance._sound.PlayOneShot(Resources.Load<AudioClip>("Audio/" + audioName));
		}
	}

	public void PlayBG(string bgName)
	{
		_bg.clip = Resources.Load<AudioClip>("Audio/" + bgName);
		if (PlayerPrefs.GetInt("MusicSet", 1) > 0)
		{
			_bg.Play();
		}
		else
		{
			_bg.Stop();
		}
	}

	/// <summary>
	/// The music stops and stays off until the next PlayBG.
	/// </summary>
	public void StopBG()
	{
		_bg.Stop();
		_bg.clip = null;
	}
}
