/*
 * Drives the first-person player each frame: it moves the CharacterController and pulls it down by
 * gravity, bobs the gun while walking, and handles crouch, jump, sniper scope, reload, gunfire,
 * knife and grenade throws. Start reads weapon, which only InitPlayer sets, so InitPlayer must run
 * first. Update does nothing until InitPlayer has found the controller. Firing is gated by
 * enableShoot: reloads, scope drops, knife swings and grenade throws turn it off, and SetShoot or
 * setShoot turns it back on; a pending reload only refills the clip in that call. Other scripts
 * reach the static player through GetPlayer or the field itself.
 */
using System;
using UnityEngine;

public class PlayerRManager : MonoBehaviour {

	// Player object
	public static PlayerR player=null; 
	// Managers
	private WeaponManagerR weaponManager;
	private EffectsManagerR effectsManager;
	private ArmR arm;
	// Public objects and variables  玩家抬着枪的姿势
	public GameObject gunObject;
	public GameObject playerController;	// Player controller	
	// Private objects	
	private CharacterController controller; // Character controller component
	/// <summary>
	/// Vertical gap between the view object and the controller, measured in InitPlayer; DoNoHide
	/// adds it back to the controller's height to stand up exactly, however many times the player
	/// crouched.
	/// </summary>
	private float ccHeight; // Character controller height for restoring	
	
	// Private variables
	private bool enableShoot; // Is sot enable?
	private bool bDraw;
	public bool bSight;//是否瞄准
	/// <summary>
	/// Set when a sniper scope was dropped only for a shot or reload, so the next SetShoot or
	/// setShoot puts it back.
	/// </summary>
	private bool bTmpSight;
	/// <summary>
	/// A reload is in progress; the clip is refilled and one clip used only when SetShoot or
	/// setShoot sees this flag.
	/// </summary>
	private bool bReload;//是否重新装弹
	private WeaponR weapon;//武器
	private bool bSwitchW;
	private bool bSquat;
	/// <summary>
	/// Time of the last shot, used both for the fire-rate gate in shoot and for the 0.5 s wait
	/// before a reload may start.
	/// </summary>
	private float beginShootTime;
	public Transform shootPos,shootPos2; // spawn point for rockets
	public LayerMask layerMask; // A mask for search an object
	//手臂上下移动
	private float moveArmDistance;//手向上或向下移动一格的值，1格2厘米
	private float normalMoveSpeed=6f;
	private float squatMoveSpeed=2.5f;
	/// <summary>
	/// Static, so the arm and sight objects found once by tag are reused by later instances.
	/// </summary>
	static GameObject armObj;
	static GameObject sightObject;
	ParticleSystem fireEffect,fireEffect2;
	ParticleSystem[] fireEffectAll,fireEffect2All;
	/// <summary>
	/// Per-second speed of the gun bob; MoveGuns flips its sign at each end of the 0 to 0.015
	/// range.
	/// </summary>
	private float stepD=0.04f;
	/// <summary>
	/// For double guns, true means the next shot uses the first muzzle and shoot1;
	/// ShootSoundAndAnim flips it after each shot. For single guns it stays true.
	/// </summary>
	private bool bDoubleGunFlag=true;
	/// <summary>
	/// Grenade prefab spawned by ThrowBomb.
	/// </summary>
	public GameObject bomb;
	
	
	// Use this for initialization
	void Start () 
	{
		// Init manager objects
		weaponManager = GameR.weaponManager;
		effectsManager = GamePlayR.effectsManager;
		arm=GamePlayR.arm;
		// Set the far clip pane of the gun camera
		Camera gunCamera = gunObject.transform.parent.GetComponent<Camera>();
		if (gunCamera) {
			gunCamera.farClipPlane = 1000f;	
		}

		Debug.Log("cur select gun:"+GetPlayer().curSelectedGun);
		//枪口闪光效果,single  or  double return game object ,get particleSystem
		GameObject o=Instantiate(GamePlayR.gameRes.fireEffect.gameObject) as GameObject;
		fireEffect=o.GetComponent<ParticleSystem>();
		fireEffect.transform.rotation=shootPos.rotation;//方向
		fireEffect.transform.position=shootPos.position;//位置
		fireEffect.transform.parent=shootPos;
		fireEffect.Stop();
		fireEffectAll=o.GetComponentsInChildren<ParticleSystem>();
		
		// The second flash is made only when the weapon in hand at start is a double gun.
		if(weapon.bDoubleGun){
			o=Instantiate(GamePlayR.gameRes.fireEffect.gameObject) as GameObject;
			fireEffect2=o.GetComponent<ParticleSystem>();
			fireEffect2.transform.rotation=shootPos2.rotation;
			fireEffect2.transform.position=shootPos2.position;
			fireEffect2.transform.parent=shootPos2;
			fireEffect2.Stop();
			fireEffect2All=o.GetComponentsInChildren<ParticleSystem>();
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Nothing moves outside gameplay, nor before InitPlayer has found the controller.
		if(GameR.gameState!=GameState.GAMEPLAY)return;
		
		if(controller==null){
			return;
		}
		if(bJump){
			DoJump();
		}
		// While airborne the body sinks at 4 units per second, so a 60 fps frame drops it about
		// 0.067 units.
		if (!controller.isGrounded) {
			if(!controller.isGrounded){
				controller.Move(Vector3.down *(10f-6f)*Time.deltaTime); 
			}
		}
		// In the Windows editor the W, S, A and D keys drive the on-screen stick by writing a half
		// deflection into it; with no key held the gun bob is undone and the player stops at once.
		if(Application.platform==RuntimePlatform.WindowsEditor){
			if(Input.GetKey("w")){
				GamePlayR.move.leftJoystick.position.x=0;
				GamePlayR.move.leftJoystick.position.y=0.5f;
				MovePlayer();
			}else if(Input.GetKey("s")){
				GamePlayR.move.leftJoystick.position.x=0;
				GamePlayR.move.leftJoystick.position.y=-0.5f;
				MovePlayer();
			}else if(Input.GetKey("a")){
				GamePlayR.move.leftJoystick.position.x=-0.5f;
				GamePlayR.move.leftJoystick.position.y=0;
				MovePlayer();
			}else if(Input.GetKey("d")){
				GamePlayR.move.leftJoystick.position.x=0.5f;
				GamePlayR.move.leftJoystick.position.y=0;
				MovePlayer();
			}else{
				huiFuMoveGuns();
				player.moveSpeed=0;
			}
		}else{
			MovePlayer();
		}
	}		
	
	/** 
	 * Process moving player.    处理moving的玩家
	 */
	public void MovePlayer() 
	{
		// Both axes under 0.15 count as a centred stick: the player stops and the gun returns to
		// rest.
		Vector2 vInput=GamePlayR.move.leftJoystick.position;
		if(Mathf.Abs(vInput.y)<0.15f && Mathf.Abs(vInput.x)<0.15f){
			player.moveSpeed=0;
			huiFuMoveGuns();
			return;
		}
		MoveGuns();
		SpeedUp();
		//向前走
		Vector3 v3=Vector3.forward*vInput.y+Vector3.right*vInput.x;
		v3.Normalize();
		
		//移动3D 处理一下要向那个方向移动
		v3=playerController.transform.TransformDirection(v3);
		v3.y=0;
		//用身体的controller 来控制向那个方向移动   主要是moveSpeed
		controller.Move(v3*Time.deltaTime*player.moveSpeed);
		
		if(!bSquat)
			GamePlayR.gameSoundResPlay.footStep();
	}
	
	/// <summary>
	/// Raises moveSpeed by 10 per second until it reaches the cap of 6, or 2.5 when crouched, so a
	/// standing player goes from rest to full speed in 0.6 s. A speed above the cap is cut to it at
	/// once.
	/// </summary>
	void SpeedUp(){
		float max;
		if(bSquat){
			max=squatMoveSpeed;
		}else{
			max=normalMoveSpeed;
		}
		if(player.moveSpeed>=max){
			player.moveSpeed=max;
		}else{
			player.moveSpeed+=Time.deltaTime*10;
		}
	}
	
	//移动枪械界面，上下移动
	void MoveGuns( ){
		// At 60 fps the step is about 0.00067 units. Only a frame longer than 0.4 s would exceed
		// 0.016, and such a step is held to 0.015 so the gun never jumps past the bob range.
		float offset=Time.deltaTime*stepD;
		
		//防止卡顿
		if(Mathf.Abs(offset)>0.016f){
			if(offset<0){
				offset=-0.015f;
			}else{
				offset=0.015f;
			}
		}
		
		//坐标等于 0.015 或  坐标是0 的时候，stepD改变方向
		moveArmDistance+=offset;
		gunObject.transform.Translate(Vector3.forward*offset);
		// The running total is kept so huiFuMoveGuns can move the gun back by exactly the distance
		// it travelled.
		if(moveArmDistance>=0.015f){
			stepD=-Mathf.Abs(stepD);
		}else if(moveArmDistance<=0f){
			stepD=Mathf.Abs(stepD);
		}
	}
	
	void huiFuMoveGuns(){
		// Undoes the whole bob in one step and resets the total, so the gun returns to its rest
		// position.
		if(moveArmDistance==0)return;
		gunObject.transform.Translate(Vector3.forward*-moveArmDistance);
		moveArmDistance=0;	
	}
	
	
	/** 
	 * Init player position, weapon.
	 * pr 初始化枪械位置，朝向，方向
	 */
	public void InitPlayer(Quaternion pr)
	{
		playerController.transform.rotation=pr;
		// Init controller
		controller = GameObject.FindGameObjectWithTag("PlayerObj").GetComponent<CharacterController>();
		player.playerController=playerController;
		// Measured here while standing; DoNoHide relies on this value.
		ccHeight=player.playerController.transform.position.y-controller.transform.position.y;
		
		
		// The sight and arm objects are looked up by tag only once; the sight overlay starts
		// hidden and the arms start shown.
		if(!sightObject){
			sightObject=GameObject.FindGameObjectWithTag("Sight");
		}
		if(sightObject)
			sightObject.SetActiveRecursively(false);
		if(armObj==null){
			armObj = GameObject.FindGameObjectWithTag("Arms");
		}
		if(!armObj.active){
			armObj.SetActiveRecursively(true);
		}
		
		// Init weapon
		weaponManager =GameR.weaponManager; 
		weapon =  (WeaponR)weaponManager.GetCurSelectWeapon();  //获取玩家当前选择的武器
		// Firing stays off after drawing until SetShoot or setShoot turns it on.
		enableShoot = false;
		bDraw=true;
		bSight=false;
		
		player.SetPlayerManager(this);
		
		BroadcastMessage("draw",SendMessageOptions.DontRequireReceiver); // Send message to all gun child objects
		BroadcastMessage("BoltpullSound");  //  枪栓拉 这个声音

		PlayUI.playUIScript.updatePlayData();
	}
	

	/// <summary>
	/// Turns firing on or off, puts back a scope dropped by DoTmpNoSight, and finishes a pending
	/// reload by filling the clip and using up one clip.
	/// </summary>
	public void SetShoot(bool b){
		enableShoot=b;
		if(bTmpSight){
			bSight=true;
			switchSightOrNo();
			bTmpSight=false;
		}
		if(bReload){
			weapon.setBullets(weapon.getBulletsPerClip(),false);
			weapon.setClips(weapon.getClips()-1,false);
			bReload=false;
		}
	}
	/// <summary>
	/// Plays the switch sound every time, but toggles the scope only with a sniper weapon and not
	/// while the scope is temporarily dropped.
	/// </summary>
	public void DoSniper(){
		GameSoundResPlayR.gameSoundResPlayR.SwitchShotSound();
		//瞄准镜  切换状态
		if(GameR.weaponManager.isJujiCurSelectGun() && !bTmpSight){
			bSight=!bSight;
			switchSightOrNo();
		}
	}
	private void switchSightOrNo(){
		// Entering the scope aligns the main camera with the CameraSight object, narrows the field
		// of view, hides gun and arms, and allows firing. Leaving restores the CameraMain rotation
		// and a 60-degree view, and does not change enableShoot.
		if(bSight){
			GameObject camSight=GameObject.Find("CameraSight");
			Camera.mainCamera.transform.rotation=camSight.transform.rotation;
			Camera.mainCamera.fov=GameR.fov;

			sightObject.SetActiveRecursively(true);
			gunObject.SetActiveRecursively(false);
			armObj.SetActiveRecursively(false);
			enableShoot=true;
		}else{
			GameObject camSight=GameObject.Find("CameraMain");
			Camera.mainCamera.transform.rotation=camSight.transform.rotation;
			Camera.mainCamera.fov=60;
			sightObject.SetActiveRecursively(false);
			gunObject.SetActiveRecursively(true);
			armObj.SetActiveRecursively(true);
		}
	}
	
	/// <summary>
	/// For sniper weapons only: drops an active scope, records that in bTmpSight, and blocks firing
	/// until SetShoot or setShoot, so the scope comes back after the shot or reload.
	/// </summary>
	private void DoTmpNoSight(bool reload=false){
		if(GameR.weaponManager.isJuji(player.curSelectedGun)){
			if(bSight){
				bSight=false;
				switchSightOrNo();
				bTmpSight=true;				
			}
			enableShoot=false;
		}
	}
	
	//蹲下
	public void DoHide(){
		// Crouching lowers the view by 0.5 and sets the crouch speed; Jump refuses while crouched.
		Vector3 pos=player.playerController.transform.position;
		pos.y-=0.5f;
		player.playerController.transform.position=pos;
		player.moveSpeed=squatMoveSpeed;
		bSquat=true;
	}
	//站起
	public void DoNoHide(){
		Vector3 pos=player.playerController.transform.position;
		// The height comes from the controller plus ccHeight rather than from adding 0.5 back, so
		// repeated crouches cannot make the view drift.
		pos.y=controller.transform.position.y+ccHeight;
		player.playerController.transform.position=pos;
		player.moveSpeed=normalMoveSpeed;
		bSquat=false;
	}
	
	/**
	 * Send all weapon reload message
	 * qz 强制换弹
	 * 装弹  投手雷
	 */
	public bool ReloadGun(bool qz)
	{
		//刀
		if(GameR.weaponManager.isKnife(player.curSelectedGun)){
			return false;
		}
		// Returns true when the caller must not fire now. The knife never reloads, and while a
		// reload runs every call returns true.
		if(bReload)return true;
		//投手雷 
		if(player.curSelectedGun==12){
			//有炸弹  没有炸弹
			if(GameR.propManager.getCurSelectedGrenades().getCount()<=0){
				// Slot 12 throws grenades: with none left it plays a dry fire and a message and
				// blocks the shot; otherwise it lets doShoot throw.
				GameSoundResPlayR.gameSoundResPlayR.DryFire();
				ShowMessage.msg.showMsg(GameStringR.noBombs);
				return true;
			}
			return false;
		}
		//换弹
		if(qz || weapon.getBullets()==0){
			//满子弹 不能装弹直接返回
			if(qz && weapon.getBullets()==weapon.getBulletsPerClip()){
				// A forced reload of a full clip does nothing and lets the shot go on; in every
				// other case an empty clip or a forced reload blocks the shot.
				return false;
			}
			
			//子弹剩余数 大于 0 
			if(weapon.getClips()>0) {
				//最短换弹时间
				if(Time.time-beginShootTime<0.5f)return true;
				DoTmpNoSight(true);
				//发送换弹命令  自动会把child 发送过去
				bReload=true;
				// The gun children play the reload; the clip is only refilled when SetShoot or
				// setShoot sees bReload.
				BroadcastMessage("reload",SendMessageOptions.DontRequireReceiver);
				BroadcastMessage("ClipSound",SendMessageOptions.DontRequireReceiver);
				enableShoot=false;
			}
			//子弹没有了
			else{
				// With no clips left the gun stays empty, and each trigger press repeats this dry
				// fire.
				GameSoundResPlayR.gameSoundResPlayR.DryFire();
				ShowMessage.msg.showMsg(GameStringR.noBullets);
			}		
			return true;
		}
		return false;
	}
	
	public void shoot(){
		if(!enableShoot)return;
		
		
		// An empty clip starts the automatic reload here, and the shot is skipped.
		if(ReloadGun(false))return;

		// Fires only once shootingInterval has passed since beginShootTime; a press that comes
		// sooner is ignored, not queued.
		float offset=Time.time-beginShootTime;
		//可以开枪  开枪刀
		if(offset>=weapon.shootingInterval){
			beginShootTime=Time.time;
			Debug.Log("weapon.shootingInterval:"+weapon.shootingInterval);
			if(weapon.bKnife){
				DoKnifeShoot();
			}else{
				doShoot();	
			}
		}
	}
	private void doShoot(){
		SendMessage("ShootSound",SendMessageOptions.DontRequireReceiver); // Play shoot audio clip
		player.shootCount++;	
		// The bullet count drops on every call, a grenade throw included.
		weapon.bullets--;
		if(player.curSelectedGun!=12){
			//枪口闪光效果   玩家当前选择不是投手雷
			if(!bSight){
				// No muzzle flash while scoped. The flag picks the muzzle of the gun that fires
				// this shot, before ShootSoundAndAnim flips it.
				if(bDoubleGunFlag){
					foreach(ParticleSystem ps in fireEffectAll){
						ps.Play();
					}	
				}else{
					foreach(ParticleSystem ps in fireEffect2All){
						ps.Play();
					}		
				}
			}
			// The ray starts at the crosshair's screen point, which is a separate point when
			// scoped, and hits only layers in layerMask.
			Ray ray;
			//瞄准   向外发射射线
			if(bSight){
				ray = Camera.mainCamera.ScreenPointToRay(arm.armSightVec3);
			}else{
				ray = Camera.mainCamera.ScreenPointToRay(arm.armVec3);
			}
			//发射射线
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, Mathf.Infinity,layerMask))
			{
				// A head collider sends true and a body collider sends false to ApplyDamage on the
				// target, and either one counts as a hit for the player; any other collider shows
				// a bullet-hole effect.
				if(hit.collider.gameObject.tag == "GangsterHead")
				{
					effectsManager.PlayBloodOutEffect(hit.point); // Play blood out effect	
					// 角色头   射线  信息射线接受
					hit.collider.gameObject.SendMessageUpwards("ApplyDamage",true); // Send message	to gangster
					player.shoothited +=1;
				}
				else if(hit.collider.gameObject.tag == "GangsterBody")
				{
					effectsManager.PlayBloodOutEffect(hit.point); // Play blood out effect	
					hit.collider.gameObject.SendMessageUpwards("ApplyDamage",false); // Send message	to gangster
					player.shoothited+=1;
				}
				else{
					effectsManager.PlayHitWallEffect(hit.point); // Play bullet hole effect	
				}
			}
			ShootSoundAndAnim();//发射 射速声音特效
		}else{
			//throw bomb
			if(Time.time-PlayUI.gStartCoolTime>PlayUI.gCoolTime){
				PlayUI.gStartCoolTime=Time.time;				
				enableShoot=false;
				PropR bomb=GameR.propManager.getCurSelectedGrenades();
				// The grenade leaves after the selected grenade's throw delay, but its count drops
				// at once; firing stays off until SetShoot or setShoot.
				Invoke("ThrowBomb",bomb.throwBombTime);
				bomb.setCount(bomb.getCount()-1,false);
				BroadcastMessage("shoot1",SendMessageOptions.DontRequireReceiver);
			}else{
				ShowMessage.msg.showMsg(GameStringR.gCooling);
			}
		}
	}
	
	void ThrowBomb(){
		GameObject bbomb=Instantiate(bomb,shootPos.transform.position,Quaternion.identity) as GameObject;
		// The prefab is pushed with a force of 2500 along the view's forward direction; its own
		// script takes over from there.
		bbomb.rigidbody.AddForce(playerController.transform.forward*2500);
	}
	
	private void DoKnifeShoot(){
		// The knife hurts every zombie and gangster that is in front of the player and within
		// knifeAttackRange, measured on the ground plane, so one swing can hurt several targets.
		// Firing stays off until SetShoot or setShoot.
		enableShoot=false;
		GameObject[] arrayZombies=GameObject.FindGameObjectsWithTag("Zombie");
		GameObject[] arrayGangsters=GameObject.FindGameObjectsWithTag("Gangsters");
		bool bAttack=false;
		
		for(int i=0;i<arrayZombies.Length;i++){
			if(CanSeeTarget(arrayZombies[i].transform) && Distance2Pos(arrayZombies[i].transform.position,this.transform.position)<=weapon.knifeAttackRange){
				bAttack=true;
				arrayZombies[i].SendMessage("ApplyDamage",false);
				Vector3 offVec3=Vector3.zero;
				// Blood appears 1.2 units above the target's origin.
				offVec3.y=1.2f;
				effectsManager.PlayBloodOutEffect(arrayZombies[i].transform.position+offVec3);
			}		
		}
	
		for(int i=0;i<arrayGangsters.Length;i++){
			if(CanSeeTarget(arrayGangsters[i].transform) && Distance2Pos(arrayGangsters[i].transform.position,this.transform.position)<=weapon.knifeAttackRange){
				bAttack=true;
				arrayGangsters[i].SendMessage("ApplyDamage",false);	
				Vector3 offVec3=Vector3.zero;
				offVec3.y=1.2f;
				effectsManager.PlayBloodOutEffect(arrayGangsters[i].transform.position+offVec3);
			}		
		}	
		if(bAttack){
			// One hit is counted per swing, however many targets it struck.
			player.shoothited++;
			SendMessage("ShootSound",SendMessageOptions.DontRequireReceiver); // Play shoot audio clip
		}else{
			SendMessage("ShootEmptySound",SendMessageOptions.DontRequireReceiver); // Play shoot audio clip
		}
	
		ShootSoundAndAnim();
	}
	
	/// <summary>
	/// Does the same as SetShoot, and also refreshes the HUD after a completed reload.
	/// </summary>
	public void setShoot(bool b){
		enableShoot=b;
		if(bTmpSight){
			bSight=true;
			switchSightOrNo();
			bTmpSight=false;
		}
		if(bReload){
			weapon.setBullets(weapon.getBulletsPerClip(),false);
			weapon.setClips(weapon.getClips()-1,false);
			bReload=false;
			PlayUI.playUIScript.updatePlayData();
		}
	}
	
	// Apply damage to player
	public void ApplyDamage(float lv)  // 设置主角戴德伤害值
	{
		// Damage outside gameplay is ignored. Blood is clamped at 0, and reaching 0 ends the game
		// as a loss.
		if(GameR.gameState!=GameState.GAMEPLAY)return;
		
		float value=(float)(lv);
		player.blood=player.blood-value;
		if(player.blood<=0)
		{
			player.blood=0; // Set blood zero
			GameR.gameManager.bGameOver=true;
			GameR.gameManager.bWin=false;
			OverUI.overUIScript.ShowGameOver();
		}
		Vector3 v3=this.transform.position;
		v3.y=shootPos.position.y;
		v3.x=shootPos.position.x;
		PlayUI.playUIScript.updatePlayData();
		PlayUI.playUIScript.PlayBlood();
	}
	
	private void ShootSoundAndAnim(){
		
		// Every shot drops a sniper scope until firing is turned back on.
		DoTmpNoSight(false);//是否变瞄准
		//双枪
		if(weapon.bDoubleGun){
			if(bDoubleGunFlag)
			{
				gunObject.SendMessage("shoot1",SendMessageOptions.DontRequireReceiver);
			}else{
				gunObject.SendMessage("shoot2",SendMessageOptions.DontRequireReceiver);
			}
			bDoubleGunFlag=!bDoubleGunFlag;
		}else{
			gunObject.SendMessage("shoot1",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	// Static method for access player
	public static PlayerR GetPlayer()
	{
		return player; // Retuen player
	}
	
	//jump
	bool bJump=false;
	float beginDoJump;
	
	/// <summary>
	/// Starts a jump unless the player is crouched or already jumping.
	/// </summary>
	public void Jump(){
		if(!bSquat && !bJump){
			bJump=true;
			beginDoJump=Time.time;
		}
	}
	
	void DoJump(){
		// For the first 0.3 s the body rises at 7 units per second, about 2.1 units in all before
		// gravity. A new jump can start only after 0.6 s.
		if(Time.time-beginDoJump<0.3f){
			Vector3 offset;
			offset.x=offset.z=0;
			offset.y=7*Time.deltaTime;
			controller.Move(offset);
		
		}else if(Time.time-beginDoJump>0.6f){
			bJump=false;
		} 
	}
	////////////////////////////////////
	protected float Distance2Pos(Vector3 pos1,Vector3 pos2)
	{
		// Distance that ignores height: (0,5,3) and (4,0,0) are 5 apart.
		pos1.y=pos2.y=0;
		return Vector3.Distance(pos1,pos2);
	}

	public bool CanSeeTarget (Transform target) 
	{
		// A missing or destroyed target is never seen.
		if(!target)
		{
			return false;
		}
		
		Vector3 transforward=playerController.transform.TransformDirection(Vector3.forward);
		Vector3 clientToServerVec3=target.position-transform.position;
		
		// Only checks that the target lies in the half-space ahead of the view; walls and range
		// are not checked, and a target exactly beside the player counts as unseen.
		if(Vector3.Dot(transforward,clientToServerVec3)>0){
			return true;
		}else{
			return false;
		}
	}
}
