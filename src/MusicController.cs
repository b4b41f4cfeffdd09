using UnityEngine;

/// <summary>Plays one clip of its list on its AudioSource.</summary>
public class MusicController : MonoBehaviour {
	public static MusicController get;

	public AudioClip[] clips;
	AudioSource source;

	public bool mute {
		get { return source.mute; }
		set { source.mute = value; }
	}

	void Awake()
	{
		get = this;
		source = GetComponent<AudioSource> ();
	}

	public void PlayMusic(int index)
	{
		source.clip = clips [index];
		source.Play ();
	}
}
