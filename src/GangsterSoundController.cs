using UnityEngine;

/// <summary>
/// A gangster's gun sounds, sent by GangsterQ and GangsterSniperQ. Like AK47SoundController1, one
/// source: a new sound cuts off the one playing, and nothing plays while GameR.bSound is off.
/// </summary>
public class GangsterSoundController : MonoBehaviour {
	
	public AudioClip ak47Shoot;
	public AudioClip m4a1Shoot;
	public AudioClip jujiShoot;
	public AudioClip clipout;
	private AudioSource gAudio;
	
	void Awake () {
		gAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		gAudio.loop = false;
		gAudio.playOnAwake = false;
		gAudio.volume = 1;
	}
	
	private void Play (AudioClip clip) {
		if(!GameR.bSound) {
			return;
		}
		gAudio.clip = clip;
		gAudio.Play();
	}
	
	public void AK47ShootSound () { Play(ak47Shoot); }
	public void M4a1ShootSound () { Play(m4a1Shoot); }
	public void JujiShootSound () { Play(jujiShoot); }
	public void AK47ClipSound () { Play(clipout); }
	public void M4a1ClipSound () { Play(clipout); }
	public void JujiClipSound () { Play(clipout); }
}
