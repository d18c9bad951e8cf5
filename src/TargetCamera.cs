/*
 * Watches the crystal's health. Once it drops below zero the game ends as a loss; until then the
 * static sliderValue holds the crystal's remaining fraction of full health.
 */
using UnityEngine;

public class TargetCamera : MonoBehaviour {
			
		private float preBlood;
		private float rotationSpeed = 30;
		private bool bLive = true;
		public static float fullbd;
		public static float sliderValue=0;
		// Use this for initialization
		void Start () {
	
				fullbd=1f / ZombieQModeManager.fullCrystalBlood;
		}
		
		// Update is called once per frame
		void Update () {
				if(ZombieQModeManager.crystalBlood<0)
				{
				// bLive lets the game-over sequence run only once.
				if(bLive)
				{
					bLive=false;
					GameR.gameManager.SetbGameOver(true);
					PlayerRManager.player.setBlood(0.0f);
					GameR.gameManager.SetbWin(false);
					OverUI.overUIScript.ShowGameOver();
					return;
				}

				}

				if(ZombieQModeManager.crystalBlood!=preBlood)
				{
					// For example, 250 of 1000 gives 0.25.
					sliderValue=ZombieQModeManager.crystalBlood * fullbd;
					preBlood=ZombieQModeManager.crystalBlood;
				}
				
				
		}
	
	}
