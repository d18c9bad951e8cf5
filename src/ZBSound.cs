using UnityEngine;

/// <summary>
/// Zombie sounds; a hit plays one of the hited clips unless one is still playing.
/// </summary>
public class ZBSound : MonoBehaviour {
	
	public AudioClip[] hited;
	private AudioSource zbAudio;
	
	void Awake () {
		zbAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		zbAudio.loop = false;
		zbAudio.playOnAwake = false;
		zbAudio.volume = 1;
	}
	
	public void ZombieHitedSound () {
		if(!GameR.bSound || hited == null || hited.Length == 0 || zbAudio.isPlaying) {
			return;
		}
		zbAudio.clip = hited[Random.Range(0, hited.Length)];
		zbAudio.Play();
	}
}
