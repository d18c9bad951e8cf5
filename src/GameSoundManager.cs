/*
 * Creates a looping audio source at start, then each frame plays the menu clip while the game
 * state is not PROGRESS and sound is on, and stops it during play or when sound is off.
 */
using UnityEngine;

public class GameSoundManager : MonoBehaviour {
	AudioSource gameAudio;
	
	// Use this for initialization
	void Start () {
		gameAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		gameAudio.loop = true;
		gameAudio.playOnAwake = false;
		gameAudio.volume = 1;
		gameAudio.rolloffMode = AudioRolloffMode.Linear;
	}
	
	// Update is called once per frame
	void Update () {
		if (GameR.gameState != GameState.PROGRESS) {
				if (!GameR.bSound) {
					if (gameAudio.isPlaying) {
						gameAudio.Stop();
					}
					return;
				}		
				
				// Returns early while the menu clip is already playing, so the loop is not
				// restarted every frame.
				if (gameAudio.clip == GameR.gameSoundRes.menuSound && gameAudio.isPlaying) {
					return;
				}
				gameAudio.clip = GameR.gameSoundRes.menuSound;
				gameAudio.Play();
		}
		else {
			if (gameAudio.isPlaying) {
				gameAudio.Stop();
			}
		}
	
	}
}
