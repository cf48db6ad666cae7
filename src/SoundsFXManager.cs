using UnityEngine;

/// <summary>
/// Plays the sound effects
/// </summary>
public class SoundsFXManager : MonoBehaviour
{
	public static SoundsFXManager Instance;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(this.gameObject);
	}
	/// <summary>
	/// Plays the clip once at that pitch from obj, when sound is on
	/// </summary>
	public void AudioPlay(AudioClip clip, float pitch, GameObject obj)
	{
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			AudioSource source = GetComponent<AudioSource>();
			transform.position = obj.transform.position;
			source.pitch = pitch;
			source.PlayOneShot(clip);
		}
	}
}
