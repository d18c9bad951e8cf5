/*
 * Loops a randomly chosen ambient clip while GameR.gameState has its default value and
 * GameR.bSound is on, and stops the source in any other state or whenever sound is off.
 */
using System;
using UnityEngine;


public class GameSoundManagerPlay : MonoBehaviour
{
	private AudioSource gameAudio;
	private int sRandow = -1;

	void Start()
	{
		gameAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		gameAudio.loop = true;
		gameAudio.playOnAwake = false;
		gameAudio.volume = 1f;
		gameAudio.minDistance = 0f;
		gameAudio.maxDistance = 0f;
		gameAudio.rolloffMode = AudioRolloffMode.Linear;
	}
	void Update()
	{
		// Any non-default game state silences the ambience, whether or not sound is on.
		if (default(GameState) != GameR.gameState)
		{
			if (!GameR.bSound)
			{
				if (gameAudio.isPlaying)
					gameAudio.Stop();
				return;
			}

			if (gameAudio.isPlaying)
			{
				gameAudio.Stop();
			}
		}
		else
		{
			if (!GameR.bSound)
			{
				if (gameAudio.isPlaying)
					gameAudio.Stop();
				return;
			}

			// With loop set in Start, a started clip never ends on its own, so a new random pick
			// happens only after the source has been stopped.
			if (gameAudio.isPlaying)
				return;

			// Time mode draws from surroundings; every other mode draws from surroundings2.
			if (GameMode.TimeMode == GameR.modeManager.curMode)
			{
				gameAudio.clip = GamePlayR.gameSoundResPlay.surroundings[UnityEngine.Random.Range(0,
					GamePlayR.gameSoundResPlay.surroundings.Length)];
			}
			else
			{
				gameAudio.clip = GamePlayR.gameSoundResPlay.surroundings2[
				   UnityEngine.Random.Range(0, GamePlayR.gameSoundResPlay.surroundings2.Length)];
				Debug.Log("cccccccccccccccccccc");
			}

			gameAudio.Play();
			Debug.Log("gameAudio.clip.name" + gameAudio.clip.name);
		}

	}
}
