/*
 * Gives the play scene's scripts one-call sound effects. Awake stores this object as the static
 * instance and adds three AudioSources to it. Action sounds share commonAudio, headshot, warning
 * and result sounds share commonAudio2, and steps use footAudio, so sounds on different sources
 * can overlap. Awake must have run before any caller reaches the static field.
 */
using UnityEngine;

/// <summary>
/// Sound bank of the play scene, reached as GameSoundResPlayR.gameSoundResPlayR or
/// GamePlayR.gameSoundResPlay. Nothing plays while GameR.bSound is off.
/// </summary>
public class GameSoundResPlayR : MonoBehaviour {
	
	public AudioClip button;
	public AudioClip switchShot;//开镜
	public AudioClip dryFire;//没子弹
	public AudioClip drinkMedkit;
	public AudioClip hit;//击中
	public AudioClip gDie;//匪徒死亡
	public AudioClip nice;//爆头
	public AudioClip warning;
	public AudioClip footStepClip;
	
	public AudioClip outStar;
	public AudioClip win;
	public AudioClip lost;
	public AudioClip win1;
	public AudioClip lost1;
	public AudioClip continueClip;
	
	// 背景环境声，GameSoundManagerPlay 随机播放
	public AudioClip[] surroundings;
	public AudioClip[] surroundings2;
	
	private AudioSource commonAudio;
	private AudioSource commonAudio2;
	private AudioSource footAudio;
	
	public static GameSoundResPlayR gameSoundResPlayR;
	
	void Awake () {
		gameSoundResPlayR = this;
		commonAudio = NewAudio();
		commonAudio2 = NewAudio();
		footAudio = NewAudio();
	}
	
	private AudioSource NewAudio() {
		// Each call adds one more AudioSource to the same object, so each of Awake's three calls
		// gives the Play helpers a separate channel.
		AudioSource a = gameObject.AddComponent("AudioSource") as AudioSource;
		a.loop = false;
		a.playOnAwake = false;
		a.volume = 1;
		a.rolloffMode = AudioRolloffMode.Linear;
		return a;
	}
	
	/// <summary>
	/// Setting the clip and calling Play restarts the source, so a second sound sent to the same
	/// source cuts off the first: PlayHit right after DryFire ends the dry-fire clip.
	/// </summary>
	private void Play(AudioSource a, AudioClip clip) {
		if(!GameR.bSound)
			return;
		a.clip = clip;
		a.Play();
	}
	
	public void ButtonClick() { Play(commonAudio, button); }
	public void SwitchShotSound() { Play(commonAudio, switchShot); }
	public void DryFire() { Play(commonAudio, dryFire); }
	public void DrinkMedkitSound() { Play(commonAudio, drinkMedkit); }
	public void PlayHit() { Play(commonAudio, hit); }
	public void PlayGDie() { Play(commonAudio, gDie); }
	
	public void PlayNiceSound() { Play(commonAudio2, nice); }
	public void PlayWarning() { Play(commonAudio2, warning); }
	public void PlayOutStar() { Play(commonAudio2, outStar); }
	public void PlayWin() { Play(commonAudio2, win); }
	public void PlayLost() { Play(commonAudio2, lost); }
	public void PlayWin1() { Play(commonAudio2, win1); }
	public void PlayLost1() { Play(commonAudio2, lost1); }
	public void PlayContinue() { Play(commonAudio2, continueClip); }
	
	/// <summary>
	/// Called every frame while walking; a step starts only when the last one has ended.
	/// </summary>
	public void footStep() {
		if(!footAudio.isPlaying) {
			Play(footAudio, footStepClip);
		}
	}
}
