/*
 * Shows short-lived combat overlays: an enemy health bar (one for sighted view, one for hip view),
 * a sliding wave banner that flashes colors, a round banner, warning and headshot tweens, and the
 * win or loss result. Show methods either record a start time that Update checks or schedule their
 * own hide through Invoke by name. Update hides the health bar after 2 seconds and the wave banner
 * after 5, and hides both at once when the game leaves GAMEPLAY. Awake registers the static qdt
 * instance used to reach this object.
 */
using System;
using UnityEngine;

public class QDT : MonoBehaviour{
	
	public UISlider enemyBlood;
	public UISlider enemyBloodS;
	/// <summary>
	/// Time the enemy bar was last shown; Update hides it 2 seconds later.
	/// </summary>
	private float showBloodSTime;
	private bool bShowBlood;
	
	private float showMsgSTime;
	private bool bShowMsg;
	
	public UILabel wave;
	private bool bShowWave;
	private float showWaveSTime;
	
	private Vector3 moveVec3;
	private Vector3 moveWave;
	
	private Vector3 preMsgPos;
	private Vector3 preMsgSPos;
	private Vector3 preWavePos;
	
	public TweenAlpha headShot;
	
	public TweenPosition rounds;
	public UILabel roundCount;
	
	public TweenAlpha warning;
	
	public UISprite result;
	public GameObject win;
	public GameObject lost;
	
	public static QDT qdt;
	
	/// <summary>
	/// Hiding turns off the result sprite and both win and lost objects.
	/// </summary>
	public void ShowResult(bool bShow, bool bWin){
		if(bShow){
			this.result.gameObject.SetActive(true);
			if(bWin){
				win.SetActive(true);
				lost.SetActive(false);
				result.spriteName = "success1";
			}else{
				win.SetActive(false);
				lost.SetActive(true);
				result.spriteName = "fail";
			}
		}else{
			result.gameObject.SetActive(false);
			win.SetActive(false);
			lost.SetActive(false);
		}
	}
	
	/// <summary>
	/// Replays the round tween from its start and hides it after 5 seconds. A second call within
	/// that time does not cancel the earlier Invoke, so the banner hides 5 seconds after the first
	/// call.
	/// </summary>
	public void ShowRounds(string str){
		this.rounds.gameObject.SetActive(true);
		rounds.ResetToBeginning();
		rounds.Play();
		roundCount.text = str;
		Invoke("HideRounds", 5);
	}
	
	private void HideRounds(){
		rounds.gameObject.SetActive(false);
	}
	
	void Awake () {
		qdt = this;
		
		this.moveVec3.x = this.moveVec3.z = 0;
		this.moveVec3.y = 100*Screen.height/480f;
		this.moveWave.y = this.moveWave.z = 0;
		// Horizontal speed per second scaled from an 800-wide reference, so a 1280-wide screen
		// gives 768.
		this.moveWave.x = 480*Screen.width/800f;
		// Saved so that showWave can put the banner back at its start before each run.
		preWavePos = this.wave.gameObject.transform.position;
	}
	
	public void ShowWarning(){
		this.warning.gameObject.SetActive(true);
		warning.ResetToBeginning();
		warning.Play();
		GameSoundResPlayR.gameSoundResPlayR.PlayWarning();
		Invoke("HideWarning", 4);
	}
	
	public void HideWarning(){
		this.warning.gameObject.SetActive(false);
	}
	
	public void ShowHeadShot(){
		this.headShot.gameObject.SetActive(true);
		this.headShot.Play(true);
		Invoke("HideHeadShot", 3);
	}
	
	private void HideHeadShot(){
		this.headShot.gameObject.SetActive(false);
	}

	void Update () {		
		// Both overlays are hidden and their flags cleared, so they stay hidden when play resumes.
		if(GameR.gameState != GameState.GAMEPLAY){//暂停或其他状态
			if(bShowBlood){
				this.enemyBlood.gameObject.SetActiveRecursively(false);
				this.enemyBloodS.gameObject.SetActiveRecursively(false);
				bShowBlood = false;
			}
			
			if(bShowWave){
				this.wave.gameObject.SetActiveRecursively(false);
				bShowWave = false;
			}
			return;
		}
		
		if(bShowBlood && Time.time - this.showBloodSTime > 2){
			this.enemyBlood.gameObject.SetActiveRecursively(false);
			this.enemyBloodS.gameObject.SetActiveRecursively(false);
			this.bShowBlood = false;
		}
		
		if(bShowWave){
			if(Time.time - this.showWaveSTime > 5){
				this.wave.gameObject.SetActiveRecursively(false);
				this.bShowWave = false;
			}else{
				// Slides the banner by moveWave times deltaTime, independent of frame rate.
				this.wave.gameObject.transform.Translate(moveWave * Time.deltaTime);
			}
		}
	}
	
	/// <summary>
	/// val is the bar's 0..1 fill. A value of 0 hides both bars at once without touching the timer;
	/// otherwise only the bar matching bSight shows and the 2-second timer restarts.
	/// </summary>
	public void showEnemyBlood(float val){
		if(val == 0){
			this.enemyBlood.gameObject.SetActiveRecursively(false);
			this.enemyBloodS.gameObject.SetActiveRecursively(false);
			return;
		}
		
		if(PlayerRManager.player.playerManager.bSight){
			this.enemyBloodS.gameObject.SetActiveRecursively(true);
			this.enemyBloodS.sliderValue = val;
			this.enemyBlood.gameObject.SetActiveRecursively(false);
		}else{
			this.enemyBloodS.gameObject.SetActiveRecursively(false);
			this.enemyBlood.gameObject.SetActiveRecursively(true);
			this.enemyBlood.sliderValue = val;
		}
		
		this.showBloodSTime = Time.time;
		this.bShowBlood = true;
	}
	
	/// <summary>
	/// Alternates green and red every 0.3 seconds while bShowWave holds, and any color other than
	/// green becomes green. After Update clears the flag, the next tick hides the banner and ends
	/// the chain.
	/// </summary>
	public void changeColor(){
		if(wave.color == Color.green){
			wave.color = Color.red;
		}else{
			wave.color = Color.green;
		}
		if(this.bShowWave){
			base.Invoke("changeColor", 0.3f);
		}else{
			this.wave.gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Resets position, text, the 5-second timer and visibility, then starts the color-flashing
	/// chain.
	/// </summary>
	public void showWave(String str){
		this.wave.text = str;
		this.wave.gameObject.transform.position = preWavePos;
		bShowWave = true;
		this.showWaveSTime = Time.time;
		this.wave.gameObject.SetActiveRecursively(true);
		base.Invoke("changeColor", 0.3f);
	}
}
