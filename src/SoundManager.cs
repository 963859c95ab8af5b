/*
 * Static audio helpers that work on the AudioSources of tk2dUIAudioManager and store the sound and
 * music choices through PrefsManager.
 */
using UnityEngine;

public class SoundManager {
	private static bool mute = false;
	private static bool muteBg = false;

	private static GameAudio gameAudio;
	public static GameAudio GameAudio {
		get {
			// Looks up and caches the component; if none exists, the property returns null and
			// searches again on the next access.
			if (gameAudio == null) {
				gameAudio = GameObject.FindObjectOfType<GameAudio>();
			}
			return gameAudio;
		}
	}

	private static AudioClip bgClip;

	/// <summary>
	/// A value of 1 enables the source; any other value disables it.
	/// </summary>
	public static void setMuteSound(int currentSound) {
		tk2dUIAudioManager.Instance.AudioSrc.enabled = currentSound == 1;
		PrefsManager.saveSound(currentSound);
	}

	public static void setMuteMusic(int currentSound) {
		tk2dUIAudioManager.Instance.MusicAudioSrc.enabled = currentSound == 1;
		if (currentSound == 1) {
			// Restarts the last clip passed to PlayLoopSound.
			PlayLoopSound(bgClip);
		}
		PrefsManager.saveMusic(currentSound);
	}

	/// <summary>
	/// Mutes every AudioSource on the manager's object, both music and effects.
	/// </summary>
	public static void Pause () {
		AudioSource[] audioSources = tk2dUIAudioManager.Instance.GetComponents<AudioSource>();
		foreach (AudioSource src in audioSources) {
			src.mute = true;
		}
	}
	
	public static void UnPause() {
		// Sources stay muted while mute is true.
		if (!mute) {
			AudioSource[] audioSources = tk2dUIAudioManager.Instance.GetComponents<AudioSource>();
			foreach (AudioSource src in audioSources) {
				src.mute = false;
			}
		}
	}

	public static void PlayLoopSound(AudioClip source) {
		bgClip = source;
		tk2dUIAudioManager.Instance.PlayLoop(source);
	}

	public static void StopBgSound() {
		tk2dUIAudioManager.Instance.StopLoop();
	}

	public static void PlaySound(AudioClip source) {
		if (!mute) {
			tk2dUIAudioManager.Instance.Play(source);
		}
	}
}
