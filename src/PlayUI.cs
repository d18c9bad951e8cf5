/*
 * Drives the in-game HUD. Awake registers the static playUIScript, sets the starting field of view
 * and, in time mode only, starts a once-a-second countdown. Update polls the player, weapon and
 * prop managers each frame to blink empty counters, draw the grenade and decoy cooldown fills, and
 * fire while the fire button is held. updatePlayData rewrites the labels and weapon icons and is
 * called after actions that change them. PlayBtnResponse routes named button presses to the
 * player, the weapon manager and the shop, and ShowPlay reloads both cooldown lengths from the
 * selected props when play resumes.
 */
using UnityEngine;
using System.Collections;

public class PlayUI : MonoBehaviour {
	
	public GameObject playUI;
	
	public GameObject sniperShot;
	
	public UISlider cameraFovS;
	/// <summary>
	/// Holds the last applied value of one minus the FOV slider. DoCameraFovS only changes the
	/// field of view once the slider has moved at least 0.05 away from it.
	/// </summary>
	private float preCameraFovSV;
	
	private PlayerRManager playerRManager;
	
	public UILabel gunClip;
	public UILabel medicalCount;
	public UILabel coinsCount;
	public UILabel eggCount;
	public UILabel gCount;
	public UILabel killCount;
	
	public UISprite medicalSS;
	public UISprite clipSS;
	public UISprite gSS;
	public UISprite eggSS;
	/// <summary>
	/// These are the last blink times for the clip or grenade icon (SSColor), the decoy icon
	/// (SSColor2) and the medical icon (SSColor3). A value of zero means that icon has not blinked
	/// yet.
	/// </summary>
	private float timeS = 0;
	private float timeS2 = 0;
	private float timeS3 = 0;
	private float switchWTime = 0;
	
	public GameObject egg;
	
	public UISlider sjSlider;
	public UILabel sjLabel;
	
	public UISlider bloodSlider;
	public UILabel bloodLabel;
	
	public UISlider leftSlider;
	
	public UISprite eggCool;
	public UISprite gCool;
	public GameObject eggBtn;
	
	public GameObject snperIcon;
	
	/// <summary>
	/// Awake sets this, so other scripts reach this HUD through the type, and a later instance
	/// replaces it.
	/// </summary>
	public static PlayUI playUIScript;
	
	/// <summary>
	/// Tracks the crouch toggle; it flips on each Crouch press while a player manager exists.
	/// </summary>
	private bool bHide = false;	
	
	public UISprite genageSprite;
	
	public UISprite tjWpSprite;
	
	public UILabel curLevel;
	
	public TweenAlpha blood;
	
	/// <summary>
	/// Holds the weapon index from WeaponRecommend, or -1 when there is none. ShowTjWeapon sets it,
	/// and the RecommandWP button and UnlockWeaponCallback use it.
	/// </summary>
	private int curTjWeapon;
	
	//临时
	private float tjWpScaleX;
	/// <summary>
	/// These are ratios of the recommended-weapon widget's laid-out size to the AK47 atlas sprite's
	/// pixel size, set in Awake. Multiplying any weapon sprite's pixel size by them draws it at the
	/// same scale as that reference.
	/// </summary>
	private float tjWpScaleY;
	
	public GameObject ydPanel;
	
	public UILabel time;
	
	/// <summary>
	/// Stores the Time.time of the last decoy throw. Starting at -100 leaves the cooldown already
	/// over at game start, as long as the cooldown is under 100 seconds.
	/// </summary>
	private float eggStartCoolTime = -100;
	
	/// <summary>
	/// Decoy cooldown length in seconds; ShowPlay replaces it with the decoy's power.
	/// </summary>
	private float eggCoolTime = 60;
	/// <summary>
	/// Reciprocal of eggCoolTime, so the fill falls from 1 to 0 across the cooldown; 0.017 is about
	/// 1/60, matching the starting 60.
	/// </summary>
	private float eggCoolTime2 = 0.017f;

	/// <summary>
	/// Reciprocal of gCoolTime (1/10 for the starting 10 seconds), refreshed by ShowPlay.
	/// </summary>
	private float gCoolTime2 = 1/10f;
	
	/// <summary>
	/// Start time of the grenade cooldown, which Update compares with Time.time; this class never
	/// assigns it beyond the starting -100, which leaves the cooldown over at start.
	/// </summary>
	public static float gStartCoolTime = -100;
	
	/// <summary>
	/// Grenade cooldown length in seconds, replaced in ShowPlay by the selected grenade's power.
	/// </summary>
	public static float gCoolTime = 10;
	
	public UISprite mainGun;
	public UISprite subGun;
	public UILabel noMainGun;
	
	public GameObject newGift;

	
    void Awake () {
		playUIScript = this;
		// The slider is inverted. Slider 0 gives fovmax, slider 1 gives fovmin, and slider 0.25
		// puts the FOV three quarters of the way from fovmin to fovmax.
		preCameraFovSV = 1 - cameraFovS.sliderValue;
		GameR.fov = (1 - cameraFovS.sliderValue) * (GameR.fovmax - GameR.fovmin) + GameR.fovmin;
		// Finds the PlayerRManager on the object tagged Player; Update repeats this lookup while
		// it is still missing.
		if(!this.playerRManager){
			playerRManager = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerRManager>();
		}
			Debug.Log(tjWpSprite);
			// Uses the AK47 sprite as the reference. The widget's laid-out size divided by that
			// sprite's pixel size gives the scale later applied to the other weapon icons.
			tjWpScaleX = tjWpSprite.localSize.x /tjWpSprite.atlas.GetSprite("AK47").width;
			tjWpScaleY = tjWpSprite.localSize.y /tjWpSprite.atlas.GetSprite("AK47").height;
			ydPanel.SetActive(false);
			this.blood.gameObject.SetActive(false);
			
			// Enters GAMEPLAY; QDT hides its enemy bar and wave banner in any other state.
			GameR.SetGameState(GameState.GAMEPLAY);
			
			// Only time mode shows the countdown label and starts UpdateTime by name, which then
			// restarts itself every second.
			if(GameR.modeManager.curMode == GameMode.TimeMode){
				this.time.gameObject.SetActive(true);
				StartCoroutine("UpdateTime");
			}else{
				this.time.gameObject.SetActive(false);
			}
	}
	
	void Update () {
		if(!this.playerRManager){
			playerRManager = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerRManager>();
		}	
		// Medical and decoy icons blink when their counts reach zero. The clip icon blinks for the
		// current gun, or the grenade icon blinks instead while the grenade slot is selected.
		SSColor3(medicalSS, GameR.propManager.getMedical().getCount());
		SSColor2(eggSS, GameR.propManager.getDecoy().getCount());
		if(PlayerRManager.player.curSelectedGun == (int)GUNS.BOMB){			
			SSColor(gSS, GameR.propManager.getCurSelectedGrenades().getCount());
		}else{
			SSColor(clipSS, GameR.weaponManager.GetCurSelectWeapon().getClips());		
		}
		// The crystal bar appears only in zombie mode. Its fill comes from TargetCamera, and its
		// label shows crystal blood truncated to an int, with 0 for zero or negative values.
		switch(GameR.modeManager.curMode){
		case GameMode.ZombieMode:
			if(!sjSlider.gameObject.activeSelf){
				sjSlider.gameObject.SetActiveRecursively(true);
			}
			sjSlider.sliderValue = TargetCamera.sliderValue;
			if(ZombieQModeManager.crystalBlood > 0){
				sjLabel.text = "" + (int)ZombieQModeManager.crystalBlood;
			}else{
				sjLabel.text = "0";
			}
			break;
		default:
			if(sjSlider.gameObject.activeSelf){
				sjSlider.gameObject.SetActiveRecursively(false);
			}
			break;
		}
		
		// The grenade overlay fill is 1 - elapsed/gCoolTime, so 2.5 s into a 10 s cooldown gives 1
		// - 0.25 = 0.75. The overlay hides once elapsed passes gCoolTime.
		if(Time.time - gStartCoolTime <= gCoolTime){
			if(!this.gCool.gameObject.active){
				this.gCool.gameObject.SetActiveRecursively(true);
			}
			this.gCool.fillAmount = 1 - (Time.time - gStartCoolTime) * gCoolTime2;
		}else{
			if(this.gCool.gameObject.active){
				this.gCool.gameObject.SetActiveRecursively(false);
			}
		}
		
		// Same scheme for the decoy, whose start time PlayBtnResponse sets on a throw.
		if(Time.time - eggStartCoolTime <= eggCoolTime){
			if(!this.eggCool.gameObject.active){
				this.eggCool.gameObject.SetActiveRecursively(true);
			}
			this.eggCool.fillAmount = 1 - (Time.time - eggStartCoolTime) * this.eggCoolTime2;
		}else{
			if(this.eggCool.gameObject.active){
				this.eggCool.gameObject.SetActiveRecursively(false);
			}
		}


		// Firing is continuous: each frame that the fire button stays pressed calls shoot and
		// refreshes the ammo labels.
		if(FireBtnClick.bPressedFireBtn){
			playerRManager.shoot();
			updatePlayData();
		}
    }
	
	/// <summary>
	/// While count is 0 or less, the sprite toggles between white and red at most every 0.5
	/// seconds, and any non-white color becomes white. Once count is positive it is reset to white,
	/// but only if it has blinked before (timeS3 nonzero).
	/// </summary>
	public void SSColor3(UISprite ss, int count){
		if(count <= 0){
			if(Time.time - this.timeS3 > 0.5f){
				this.timeS3  = Time.time;
				if(ss.color == Color.white){
					ss.color = Color.red;
				}else{
					ss.color = Color.white;
				}
			}			
		}else{
			if(this.timeS3 != 0){
				ss.color = Color.white;
			}	
		}
	}
	
	/// <summary>
	/// Same blink logic as SSColor3, driven by its own timer timeS2.
	/// </summary>
	public void SSColor2(UISprite ss, int count){
		if(count <= 0){
			if(Time.time - this.timeS2 > 0.5f){
				this.timeS2  = Time.time;
				if(ss.color == Color.white){
					ss.color = Color.red;
				}else{
					ss.color = Color.white;
				}
			}			
		}else{
			if(this.timeS2 != 0){
				ss.color = Color.white;
			}	
		}
	}
	
	/// <summary>
	/// Same blink logic again with timeS; the clip and grenade icons share this timer.
	/// </summary>
	public void SSColor(UISprite ss, int count){
		if(count <= 0){
			if(Time.time - this.timeS > 0.5f){
				this.timeS  = Time.time;
				if(ss.color == Color.white){
					ss.color = Color.red;
				}else{
					ss.color = Color.white;
				}
			}			
		}else{
			if(this.timeS != 0){
				ss.color = Color.white;
			}	
		}
	}
	
	/// <summary>
	/// Reads the managers and the player afresh on each call, so callers don't need to say what
	/// changed.
	/// </summary>
	public void updatePlayData(){
		WeaponR weaponSelect = GameR.weaponManager.GetCurSelectWeapon();
		// The grenade slot shows 0; other guns show bullets/clips, for example 30 bullets and 4
		// clips read "30/4".
		if(GameR.weaponManager.getCurSelectedGun() == (int)GUNS.BOMB){
			gunClip.text = "" + 0;
		}else{
			gunClip.text = "" + weaponSelect.bullets + "/" + weaponSelect.clips;	
		}
		
		medicalCount.text = "X" + GameR.propManager.getMedical().getCount();
		coinsCount.text = "" + PlayerRManager.player.coins;
		eggCount.text = "X" + GameR.propManager.getDecoy().getCount();
		// Fills the health bar on a 100-point scale; zombie mode replaces this fill below using
		// TargetCamera.fullbd.
		this.bloodSlider.sliderValue= PlayerRManager.player.blood * 0.01f;
		this.bloodLabel.text = "" + (int)PlayerRManager.player.blood;
		this.gCount.text ="X" + GameR.propManager.getCurSelectedGrenades().count;
		switch(GameR.modeManager.curMode){
		case GameMode.CompetitiveMode:
		case GameMode.SniperMode:
		case GameMode.KnifeMode:
			// Shows killed/total and fills the progress bar with the ratio, for example 3 of 12
			// gives 0.25. The float cast avoids integer division, which would give 0.
			this.killCount.text = "" + GangsterQModeManager.killedCount + "/" + GangsterQModeManager.gangstersCount;
			this.leftSlider.sliderValue = (float)GangsterQModeManager.killedCount/GangsterQModeManager.gangstersCount;
			this.curLevel.transform.parent.gameObject.SetActive(false);
			break;
		case GameMode.ZombieMode:
			// The zombie total counts normal zombies plus both kinds of boss.
			int totalCount = ZombieQModeManager.zombiesCount+ZombieQModeManager.bossCount+ZombieQModeManager.mediumBossCount;
			this.killCount.text = "" + ZombieQModeManager.killedCount + "/" + totalCount;
			this.leftSlider.sliderValue = (float)ZombieQModeManager.killedCount/totalCount;
			this.curLevel.transform.parent.gameObject.SetActive(true);
			this.curLevel.text = "" + ZombieQModeManager.curSelectLevel;
			this.bloodSlider.sliderValue= PlayerRManager.player.blood * TargetCamera.fullbd;
			break;
		// Elite and time modes show a bare kill count and leave the progress slider as it was.
		case GameMode.EliteMode:
			this.killCount.text = "" + EliteQModeManager.killedCount;
			this.curLevel.transform.parent.gameObject.SetActive(false);
			break;
		case GameMode.TimeMode:
			this.killCount.text = "" + TimeModeManager.killedCount;
			this.curLevel.transform.parent.gameObject.SetActive(false);
			break;
		}
		// The sniper icon shows only while isJujiCurSelectGun returns true.
		if(GameR.weaponManager.isJujiCurSelectGun()){
			snperIcon.SetActiveRecursively(true);
		}else{
			snperIcon.SetActiveRecursively(false);
		}
		
		genageSprite.spriteName = GameR.propManager.getCurSelectedGrenades().spriteName;
		
		// In knife and sniper modes, the main-gun slot shows the selected grenade's sprite.
		if(GameR.modeManager.curMode == GameMode.KnifeMode || GameR.modeManager.curMode == GameMode.SniperMode){
			mainGun.spriteName = GameR.propManager.getCurSelectedGrenades().spriteName;
		}else{
			mainGun.spriteName = GameR.weaponManager.GetWeapon(PlayerRManager.player.curSelectedMainGun).spriteName;
		}
		// With index 13 the main icon is blanked and the noMainGun label shown; otherwise the icon
		// is resized with the AK47-based scale.
		if(PlayerRManager.player.curSelectedMainGun != 13){
			this.mainGun.width = (int)(tjWpScaleX * mainGun.atlas.GetSprite(mainGun.spriteName).width);
			this.mainGun.height = (int)(tjWpScaleY * mainGun.atlas.GetSprite(mainGun.spriteName).height);
			this.noMainGun.gameObject.SetActive(false);		
		}else{
			this.mainGun.spriteName = "";
			this.noMainGun.gameObject.SetActive(true);
		}
		
		// The sub gun gets the same resize, or an empty sprite name when its index is 13.
		subGun.spriteName = GameR.weaponManager.GetWeapon(PlayerRManager.player.curSelectedSubGun).spriteName;
		if(PlayerRManager.player.curSelectedSubGun != 13){
		this.subGun.width = (int)(tjWpScaleX * subGun.atlas.GetSprite(subGun.spriteName).width);
		this.subGun.height = (int)(tjWpScaleY * subGun.atlas.GetSprite(subGun.spriteName).height);
		}else{
			subGun.spriteName = "";
		}
		
		// The new-gift button hides once player.bGift1 is set.
		if(PlayerRManager.player.bGift1){
			this.newGift.SetActive(false);
		}else{
			newGift.SetActive(true);
		}
	}
	
	/// <summary>
	/// Dispatches on the button name that BtnClick.btnName holds; a name matching no branch does
	/// nothing.
	/// </summary>
	public void PlayBtnResponse () {
		string name = BtnClick.btnName;
		Debug.Log(name);
		if("Reload".Equals(name)){
			if(playerRManager){
				playerRManager.ReloadGun(true);
			}
		}else if("Sniper".Equals(name)){
			//开关
			playerRManager.DoSniper();
		}else if("Pause".Equals(name)){
			PauseUI.pauseUIScript.ShowQPause();
		}else if("Jump".Equals(name)){
			if(playerRManager){
				playerRManager.Jump();
			}
		}else if("Crouch".Equals(name)){
			if(playerRManager){
				// Crouch toggles between DoHide and DoNoHide; nothing happens while no player
				// manager exists.
				if(bHide){
					playerRManager.DoNoHide();
				}else{
					playerRManager.DoHide();
				}
				bHide = !bHide;
			}
		}else if("SwitchGun".Equals(name)){
			// In sniper and knife modes, and with no main gun (13), the cycle is grenade and sub gun
			// only. Elsewhere, leaving the grenade goes to the main gun, otherwise to the sub gun.
			if((int)GUNS.BOMB == GameR.weaponManager.getCurSelectedGun()){
				if(GameR.modeManager.curMode == GameMode.SniperMode || GameR.modeManager.curMode == GameMode.KnifeMode){
					GameR.weaponManager.SwitchWeapon(GameR.weaponManager.getCurSelectedSubGun());
				}else if(13 !=GameR.weaponManager.getCurSelectedMainGun()){
					GameR.weaponManager.SwitchWeapon(GameR.weaponManager.getCurSelectedMainGun());
				}else{
					GameR.weaponManager.SwitchWeapon(GameR.weaponManager.getCurSelectedSubGun());
				}
			}else{
				// Outside sniper and knife modes with a main gun, this branch swaps main and sub,
				// so the grenade is reached here only in those modes or with no main gun.
				if(GameR.modeManager.curMode == GameMode.SniperMode || GameR.modeManager.curMode == GameMode.KnifeMode || 13 == GameR.weaponManager.getCurSelectedMainGun()){
					GameR.weaponManager.SwitchWeapon((int)GUNS.BOMB);
				}else if(GameR.weaponManager.isMainGunCurSelectGun()){
					GameR.weaponManager.SwitchWeapon(PlayerRManager.player.curSelectedSubGun);
				}else{
					GameR.weaponManager.SwitchWeapon(PlayerRManager.player.curSelectedMainGun);
				}
			}
			updatePlayData();
		}else if("Clips".Equals(name)){
			// The ammo purchase adds Shop.Buy's result to the clips, and a result of 0 leaves
			// everything unchanged.
			if((int)GUNS.BOMB != GameR.weaponManager.getCurSelectedGun()){
				WeaponR weaponSelect = GameR.weaponManager.GetCurSelectWeapon();
				int clipsPrice = weaponSelect.getClipPrice();
				// Balrog clips cost nothing while 5 or fewer remain.
				if(PlayerRManager.player.curSelectedGun == (int)GUNS.Balrog && weaponSelect.clips <= 5){
					clipsPrice = 0;
				}
				int result = Shop.Buy((int)BUYITEM.CLIP, clipsPrice);
				if(result != 0){
					weaponSelect.setClips(weaponSelect.getClips() + result, false);
					Debug.Log("clips:" + weaponSelect.getClips());
					updatePlayData();
				}
			}else{
				// With the grenade slot selected, the Clips button buys grenades at the grenade's
				// price.
				PropR grenade = GameR.propManager.getCurSelectedGrenades();
				int result = Shop.Buy((int)BUYITEM.CLIP, grenade.getPrice());
				if(result != 0){
					grenade.setCount(grenade.getCount() + result, false);
					updatePlayData();
				}
			}
		}else if("Medical".Equals(name)){
			PropR medical = GameR.propManager.getMedical();
			PlayerR player = PlayerRManager.player;
			// A medkit restores 40% of full crystal blood in zombie mode, or 40 points elsewhere,
			// capped at the maximum, so 80 of 100 rises to 120 and is capped to 100. At full
			// health the method returns early, which spends no kit and skips updatePlayData.
			if(medical.getCount() > 0){
				switch(GameR.modeManager.curMode){
					case GameMode.ZombieMode:
						if(player.blood >= ZombieQModeManager.fullCrystalBlood){
							return;
						}
					
						GameSoundResPlayR.gameSoundResPlayR.DrinkMedkitSound();
						player.setBlood(player.blood + ZombieQModeManager.fullCrystalBlood * 0.4f);
						if(player.blood > ZombieQModeManager.fullCrystalBlood){
							player.setBlood(ZombieQModeManager.fullCrystalBlood);
						}
						medical.setCount(medical.getCount() - 1, false);
					break;
					default:
						if(player.blood >= 100){
							return;
						}
						GameSoundResPlayR.gameSoundResPlayR.DrinkMedkitSound();
						player.setBlood(player.blood + 40);
						if(player.blood > 100){
							player.setBlood(100);
						}
						medical.setCount(medical.getCount() - 1, false);
					break;
				}
			}else{
				// With no kits left, the button buys medkits instead of using one.
				int result = Shop.Buy((int)BUYITEM.CLIP, medical.getPrice());
				if(result != 0){
					medical.setCount(medical.getCount() + result, false);
				}
			}
			updatePlayData();
		}else if("Grenade".Equals(name)){
			// The first press selects the grenade slot; a press while it is already selected buys
			// more grenades.
			if((int)GUNS.BOMB != GameR.weaponManager.getCurSelectedGun()){
				GameR.weaponManager.SwitchWeapon((int)GUNS.BOMB);
				updatePlayData();
			}else{
				PropR grenade = GameR.propManager.getCurSelectedGrenades();
				int result = Shop.Buy((int)BUYITEM.CLIP, grenade.getPrice());
				if(result != 0){
					grenade.setCount(grenade.getCount() + result, false);
					updatePlayData();
				}
			}
		}else if("Decoy".Equals(name)){//诱饵
			PropR decoy = GameR.propManager.getDecoy();
			// With no decoys, the press buys some and returns, so a purchase never throws one on
			// the same press.
			if(decoy.getCount() <= 0){
				int result = Shop.Buy((int)BUYITEM.CLIP, decoy.getPrice());
				if(result != 0){
					decoy.setCount(decoy.getCount() + result, false);
					updatePlayData();
				}
				return;
			}
			
			// During the cooldown, a press shows only a message.
			if(Time.time - this.eggStartCoolTime <= this.eggCoolTime){
				ShowMessage.msg.showMsg(GameStringR.eCooling);
				return;
			}
			
			// The cooldown restarts before the Egg.bHasEgg check. A press while a decoy already
			// exists still restarts it, but throws and spends nothing.
			this.eggStartCoolTime = Time.time;
			if(!Egg.bHasEgg){
				Transform trans = PlayerRManager.player.playerController.transform;
				Vector3 vec3 = trans.eulerAngles;
				// Keeps only the yaw, so the decoy spawns level and is pushed along the player's
				// facing with a force of 2500.
				vec3.z = vec3.x = 0;
				GameObject go = (GameObject)Instantiate(GameR.propManager.getDecoy().pref, trans.position, Quaternion.Euler(vec3.x, vec3.y, vec3.z));
				go.rigidbody.AddForce(go.transform.forward * 2500);
				decoy.setCount(decoy.getCount() - 1, false);
				Egg.liveTime = 10;
				updatePlayData();
			}
		}else if("RecommandWP".Equals(name)){
			
			TJWpUI.tJWpUIScript.ShowRecommandWp(this.curTjWeapon);
		}else if("AddCoins".Equals(name)){
			Gold.goldScript.ShowGold(true);
		}else if("NewGift".Equals(name)){
			NewGift.giftScript.ShowGift(true);
		}
	}
	
	/// <summary>
	/// Equips the recommended weapon, then asks for the next recommendation to display.
	/// </summary>
	public void UnlockWeaponCallback(){
		GameR.weaponManager.SwitchWeapon(curTjWeapon);
		ShowTjWeapon();
	}
	
	/// <summary>
	/// Hides the recommendation panel when the index is -1; otherwise it shows that weapon's icon
	/// at the shared AK47-based scale.
	/// </summary>
	public void ShowTjWeapon(){
		curTjWeapon = WeaponRecommend.getRecommendWeaponIndex();
		if(curTjWeapon != -1){
			this.tjWpSprite.transform.parent.gameObject.SetActive(true);
			this.tjWpSprite.spriteName = GameR.weaponManager.GetWeapon(curTjWeapon).spriteName;
			this.tjWpSprite.width = (int)(tjWpScaleX * tjWpSprite.atlas.GetSprite(tjWpSprite.spriteName).width);
			this.tjWpSprite.height = (int)(tjWpScaleY * tjWpSprite.atlas.GetSprite(tjWpSprite.spriteName).height);
		}else{
			this.tjWpSprite.transform.parent.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// With true, returns to play. It shows the guide panel for 8 seconds while ydcount is under 2,
	/// hides the sniper overlay, reloads cooldowns and refreshes the HUD.
	/// </summary>
	public void ShowPlay(bool bShow){
		if(bShow){
			GameR.SetGameState(GameState.GAMEPLAY);
			if(GameR.gameManager.ydcount >= 2){
				ydPanel.SetActive(false);
			}else{
				ydPanel.SetActive(true);
				Invoke("HideYDPanel", 8);
			}
			playUI.SetActive(true);
			sniperShot.SetActive(false);
			
			// The cooldown lengths come from the props' power, and their reciprocals feed Update's
			// fill formula, so a power of 20 gives 0.05 and the fill empties over 20 seconds.
			eggCoolTime = GameR.propManager.getDecoy().getPower();
			gCoolTime = GameR.propManager.getCurSelectedGrenades().getPower();
			eggCoolTime2 = 1/this.eggCoolTime;
			gCoolTime2 = 1/gCoolTime;
			
			// The decoy cooldown button is shown only in zombie mode.
			if(GameR.modeManager.curMode == GameMode.ZombieMode){
				this.eggCool.transform.parent.gameObject.SetActive(true);
			}else{
				this.eggCool.transform.parent.gameObject.SetActive(false);
			}
			
			ShowTjWeapon();
			updatePlayData();
		}else{
			playUI.SetActive(false);
		}
	}
	
	/// <summary>
	/// Restarts the tween from its beginning, so each hit replays the flash instead of continuing
	/// it.
	/// </summary>
	public void PlayBlood(){
		this.blood.gameObject.SetActive(true);
		this.blood.ResetToBeginning();
		this.blood.Play();
		Debug.Log("PlayBlood");
	}
	
	public void HideYDPanel(){
		ydPanel.SetActive(false);
	}
	
	public void DoCameraFovS(){
		// Moves under 0.05 are ignored. The mapping is inverse: slider 0 gives fovmin+37 and
		// slider 1 gives fovmin.
		if(Mathf.Abs(preCameraFovSV - (1 - cameraFovS.sliderValue)) >= 0.05f){
			GameR.fov = (1 - cameraFovS.sliderValue) * 37 + GameR.fovmin;
			this.preCameraFovSV = 1 - cameraFovS.sliderValue;
			Camera.mainCamera.fov = GameR.fov;
		}
	}
	
	/// <summary>
	/// The first run stores the start time in the static TimeModeManager.playTime. Later runs show
	/// TimeModeTime minus the elapsed time, truncated, so 120 with 30.4 s elapsed shows 89. A
	/// nonzero playTime left from before continues the same countdown.
	/// </summary>
	IEnumerator UpdateTime(){
		int itime = (int)TimeModeManager.TimeModeTime;
		if(TimeModeManager.playTime == 0){
			TimeModeManager.playTime = Time.time;
		}else{
			itime = (int)(TimeModeManager.TimeModeTime - (Time.time - TimeModeManager.playTime));
		}
		this.time.text = "" + itime;
		
		yield return new WaitForSeconds(1);
		// Restarts by name each second until the shown value is 0 or less, then ends the game as a
		// win.
		if(itime > 0){
			StartCoroutine("UpdateTime");
		}else{
			GameR.gameManager.SetbGameOver(true);
			GameR.gameManager.SetbWin(true);
			OverUI.overUIScript.ShowGameOver();
		}
	}	
}
