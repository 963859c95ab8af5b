using UnityEngine;

[AddComponentMenu("2D Toolkit/UI/Core/tk2dUIAudioManager")]
public class tk2dUIAudioManager : MonoBehaviour
{
    private static tk2dUIAudioManager instance;

    /// <summary>
    /// Get the Audio Manager
    /// </summary>
    public static tk2dUIAudioManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(tk2dUIAudioManager)) as tk2dUIAudioManager;
                if (instance == null) 
                {
                    instance = new GameObject("tk2dUIAudioManager").AddComponent<tk2dUIAudioManager>();
                }
            }
            return instance;
        }
    }
	private AudioSource audioSrc;
	/// <summary>
	/// AudioSource
	/// </summary>
	public AudioSource AudioSrc
	{
		get {
			return audioSrc;
		}
	}
	private AudioSource musicAudioSrc;
	
	/// <summary>
	/// MusicAudioSource
	/// </summary>
	public AudioSource MusicAudioSrc
	{
		get {
			return musicAudioSrc;
		}
	}

	void Awake()
	{
		if (instance == null) 
		{
			instance = this;
		} 
		else if (instance != this) 
		{
			Destroy(this);
			return;
		}
		Setup();
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Sets the audio sources up.
	/// You should setup the audio source yourself if you prefer.
	/// </summary>
	void Setup()
    {
		if(audioSrc==null)
		{
			audioSrc = gameObject.AddComponent<AudioSource>();
			audioSrc.playOnAwake = false;
			audioSrc.volume = 0.5f;
		}
		
		if(musicAudioSrc == null)
		{		
			musicAudioSrc = gameObject.AddComponent<AudioSource>();
			musicAudioSrc.playOnAwake = false;			
		}		
    }
    
    /// <summary>
    /// Play the specified clip.
    /// </summary>
    /// <param name='clip'>
    /// AudioClip
    /// </param>
	public void Play(AudioClip clip)
	{
		audioSrc.PlayOneShot(clip, AudioListener.volume);
	}

    /// <summary>
    /// Plays a music clip. This clip will be looped.
    /// </summary>
    /// <param name='clip'>
    /// AudioClip
    /// </param>
	public void PlayLoop(AudioClip clip)
	{
		musicAudioSrc.Stop();
		musicAudioSrc.loop = true;
		musicAudioSrc.clip = clip;
		musicAudioSrc.Play();
	}
	
    /// <summary>
    /// Stops the clip if it's currently looping
    /// </summary>
	public void StopLoop()
	{
		musicAudioSrc.Stop();
	}
}
