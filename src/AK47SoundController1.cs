/*
 * Plays a gun's shot, reload and bolt sounds through one AudioSource that Awake adds to this
 * GameObject. Each method swaps that source's clip and plays it, which cuts off any sound still
 * playing. Each method returns early while GameR.bSound is false.
 */
using UnityEngine;

public class AK47SoundController1 : MonoBehaviour {
	
		public AudioClip Shoot;
		private AudioSource ak47Audio;
	
		public AudioClip clipin;
		public AudioClip clipout;
	
		public AudioClip boltpull;

	void Awake (){
        ak47Audio = gameObject.AddComponent("AudioSource") as AudioSource;
        ak47Audio.loop = false;
        ak47Audio.playOnAwake = false;
        ak47Audio.clip = Shoot;
        ak47Audio.volume = 1;
    }
	
	void Update () {
	
	}
	
	public void ShootSound(){
		if(!GameR.bSound){
			return;
		}
		
		ak47Audio.clip = Shoot;
		ak47Audio.Play();
	}
	
	public void ClipSound(){
		if(!GameR.bSound){
			return;
		}
		
		 ak47Audio.clip = clipout;
		ak47Audio.Play();
		// Queues ClipInSound by name 1.6 seconds later, and it checks bSound again when it runs.
		base.Invoke("ClipInSound",1.6f);
	}
	public void ClipInSound(){
		if(!GameR.bSound){
			return;
		}
		ak47Audio.clip = clipin;
		ak47Audio.Play();
	}
	
	public void BoltpullSound(){
		if(!GameR.bSound){
			return;
		}
		ak47Audio.clip = boltpull;
		ak47Audio.Play();	
	}
}
