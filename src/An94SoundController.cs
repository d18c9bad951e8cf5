/*
 * Plays a gun's shot, reload and bolt sounds through one AudioSource that Awake adds to this
 * GameObject. Each method swaps the clip and plays it, interrupting the previous sound, and
 * returns early while GameR.bSound is false.
 */
using UnityEngine;

public class An94SoundController : MonoBehaviour {
	
		public AudioClip Shoot;
		private AudioSource audio;
	
		public AudioClip clipin;
		public AudioClip clipout;
	
		public AudioClip boltpull;

	void Awake (){
        audio = gameObject.AddComponent("AudioSource") as AudioSource;
        audio.loop = false;
        audio.playOnAwake = false;
        audio.clip = Shoot;
        audio.volume = 1;
    }
	
	void Update () {
	
	}
	
	public void ShootSound(){
		if(!GameR.bSound){
			return;
		}
		
		audio.clip = Shoot;
		audio.Play();
	}
	
	public void ClipSound(){
		if(!GameR.bSound){
			return;
		}
		
		 audio.clip = clipout;
		audio.Play();
		// Clip-in follows 0.9 seconds later by method name and checks bSound again.
		base.Invoke("ClipInSound",0.9f);
	}
	public void ClipInSound(){
		if(!GameR.bSound){
			return;
		}
		audio.clip = clipin;
		audio.Play();
	}
	
	public void BoltpullSound(){
		if(!GameR.bSound){
			return;
		}
		audio.clip = boltpull;
		audio.Play();	
	}
}
