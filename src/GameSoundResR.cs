/*
 * Plays short UI sounds through two audio sources added at start. The first source plays button
 * clicks and the upgrading sound, and the second plays the other effects. All playback is skipped
 * when GameR.bSound is false, and giving a source a new clip cuts off whatever it was playing.
 */
using UnityEngine;

public class GameSoundResR : MonoBehaviour {
	
	public AudioClip button;//按扭声音

	public AudioClip kehuanBtn;//科幻按钮声音对于按钮的卡顿
	
	public AudioClip menuSound;

	public AudioClip upgrade;

	public AudioClip buyBullet;

	public AudioClip back;
	
	public AudioClip equip;
	
	public AudioClip unlock;
	
	public AudioClip upgrading;
	
	public AudioClip popup;
	
	public AudioClip close;

	private AudioSource commonAudio;
	private AudioSource commonAudio2;
	public static GameSoundResR gameSoundRes;

	public static string d = "Vk";
	// Use this for initialization
	void Start () {
		// The sources are created here, so the play methods must not be called before Start has
		// run.
		gameSoundRes = this;
		
		//点击按扭声音
		commonAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		commonAudio.loop = false;
		commonAudio.playOnAwake = false;
		commonAudio.volume = 1;
		commonAudio.rolloffMode = AudioRolloffMode.Linear;
		
		commonAudio2 = gameObject.AddComponent("AudioSource") as AudioSource;
		commonAudio2.loop = false;
		commonAudio2.playOnAwake = false;
		commonAudio2.volume = 1;
		commonAudio2.rolloffMode = AudioRolloffMode.Linear;
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ButtonClick()
	{
		if(!GameR.bSound)
			return;
		commonAudio.clip = button;
		commonAudio.Play();
	}
	
	public void PlayButtonClick()
	{
		if(!GameR.bSound)
			return;
		commonAudio.clip = kehuanBtn;
		commonAudio.Play();
	}
	
	public void PlayBack()
	{
		if(!GameR.bSound)
			return;
		commonAudio2.clip = back;
		commonAudio2.Play();
	}
	
	public void PlayEquip()
	{
		if(!GameR.bSound)
			return;
		commonAudio2.clip = equip;
		commonAudio2.Play();
	}
	
	public void PlayUnlock()
	{
		if(!GameR.bSound)
			return;
		commonAudio2.clip = unlock;
		commonAudio2.Play();
	}
	
	public void PlayUpgrading()
	{
		if(!GameR.bSound)
			return;
		// Starts only when the first source is idle, so repeated calls do not restart it. A button
		// click that is still playing on that source also blocks it.
		if(!commonAudio.isPlaying)
		{
			commonAudio.clip = upgrading;
			commonAudio.Play();
		}
	}
	
	public void PlayUpgrade()
	{
		if(!GameR.bSound)
			return;
		commonAudio2.clip = upgrade;
		commonAudio2.Play();
		
		Debug.Log("PlayUpgrade");
	}
	
	public void PlayBuyBullet()
	{
		if(!GameR.bSound)
			return;
		commonAudio2.clip = buyBullet;
		commonAudio2.Play();
	}
	
	public void PlayPopup()
	{
		if(!GameR.bSound)
			return;
		commonAudio2.clip = popup;
		commonAudio2.Play();
	}
	
	public void PlayClose()
	{
		if(!GameR.bSound)
			return;
		commonAudio2.clip = close;
		commonAudio2.Play();
	}
	
	 /// <summary>
	 /// Clears GameR's reference so GameR does not keep this destroyed component.
	 /// </summary>
	 void OnDestroy()
	 {
	 	Debug.Log("GameSoundResR Destroy");
	 	GameR.gameSoundRes = null;
	 }
}
