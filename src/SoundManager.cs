using UnityEngine;

/// <summary>
/// Plays and stops the scene's sounds by name: each AudioSource on this object holds one clip.
/// </summary>
public class SoundManager : MonoBehaviour {
	static SoundManager instance;

	void Awake () {
		instance = this;
	}

	public static void PlaySound (string name) {
		AudioSource source = Find(name);
		if (source != null) source.Play();
	}

	public static void StopSound (string name) {
		AudioSource source = Find(name);
		if (source != null) source.Stop();
	}

	static AudioSource Find (string name) {
		foreach (AudioSource source in instance.GetComponents<AudioSource>()) {
			if (source.clip.name == name) return source;
		}
		return null;
	}
}
