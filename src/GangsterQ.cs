/*
 * Sets up one enemy's animation set and clip size from its weapon type, then overrides RoleImp's
 * per-state AI hooks for idle, hide, ready, fighting, finding-player and random-walk behaviour.
 * ShootGun spends bullets from bulletsPerClip and switches to Reload when the clip is empty.
 * GangsterQAnim then plays the reload clip and sends ReloadComplete, which refills from
 * bulletsPerClipC and returns to Fighting. Killed subtracts each hit from blood and, on death,
 * reports the kill and any headshot to the manager for the current game mode.
 */
using UnityEngine;

public class GangsterQ : RoleImp
{
	public ParticleSystem fireEffectParticleSystem;
	
	/// <summary>
	/// Selects the animation set and clip size in Start; ShootGun also uses it to pick AK47 or M4
	/// sound messages, and other types play none there.
	/// </summary>
	public GType gtType;
	public Vector3 target;
	/// <summary>
	/// Full clip size that ReloadComplete refills to; bulletsPerClip is the live count that
	/// ShootGun decrements.
	/// </summary>
	protected float bulletsPerClipC = 30f;
	protected float bulletsPerClip=30f;
	
	
	 
	/// <summary>
	/// Animation names are registered between StartRole and AnimAddOk, so the weapon switch sits
	/// between those two calls.
	/// </summary>
	private void Start () {
		StartRole();
		
		switch(gtType) {
			case GType.GTAK47:
				AddAnimsAK47();
				SetBulletsPerClip(30);
				break;
			case GType.GTM4:
				AddAnimsM4();
				SetBulletsPerClip(30);
				break;
			// No clip size is set here, so a knife keeps the field defaults of 30.
			case GType.GTKNIFE:
				AddAnimsKnife();
				break;
			case GType.GTSNIPER:
				AddAnimsSniper();
				SetBulletsPerClip(12);
				break;
			// Any unlisted weapon type falls back to the AK47 animations and a 30-round clip.
			default:
				AddAnimsAK47();
				SetBulletsPerClip(30);
				break;
		}
		
		AnimAddOk();
	}
	
	private void AddAnimsM4() {
		AddAnimName(RoleAnim.DieAnim,"death4");
		AddAnimName(RoleAnim.DieAnim,"death2");
		AddAnimName(RoleAnim.DieAnim,"death3");
		AddAnimName(RoleAnim.IdleAnim,"idle_m4");
		AddAnimName(RoleAnim.IdleAnim,"idle_crouch_m4");
		AddAnimName(RoleAnim.RunAnim,"run_m4");
		AddAnimName(RoleAnim.WalkAnim,"run_m4");
		AddAnimName(RoleAnim.ReloadAnim,"reload_m4");
		AddAnimName(RoleAnim.ReloadAnim,"run_reload_m4");	
		AddAnimName(RoleAnim.ReloadAnim,"reload_crouch_m4");
		AddAnimName(RoleAnim.ShootAnim,"shoot_m4");
		AddAnimName(RoleAnim.ShootAnim,"walk_shoot_m4");
		AddAnimName(RoleAnim.ShootAnim,"run_shoot_m4");
		AddAnimName(RoleAnim.ShootAnim,"shoot_crouch_m4");
	}
	
	private void AddAnimsAK47() {	
		AddAnimName(RoleAnim.DieAnim,"death4");
		AddAnimName(RoleAnim.DieAnim,"death2");
		AddAnimName(RoleAnim.DieAnim,"death3");
		AddAnimName(RoleAnim.IdleAnim,"idle_ak");
		AddAnimName(RoleAnim.IdleAnim,"idle_crouch_ak");
		AddAnimName(RoleAnim.RunAnim,"run_ak");
		AddAnimName(RoleAnim.WalkAnim,"walk_ak");
		AddAnimName(RoleAnim.ReloadAnim,"run_reload_ak");
		AddAnimName(RoleAnim.ReloadAnim,"reload_ak");
		AddAnimName(RoleAnim.ReloadAnim,"reload_crouch_ak");
		AddAnimName(RoleAnim.ShootAnim,"shoot_ak");
		AddAnimName(RoleAnim.ShootAnim,"walk_shoot_ak");
		AddAnimName(RoleAnim.ShootAnim,"run_shoot_ak");
		AddAnimName(RoleAnim.ShootAnim,"shoot_crouch_ak");
	}
	
	private void AddAnimsKnife() {
		AddAnimName(RoleAnim.DieAnim,"death4");
		AddAnimName(RoleAnim.DieAnim,"death2");
		AddAnimName(RoleAnim.DieAnim,"death3");
		AddAnimName(RoleAnim.DieAnim,"death_k");
		AddAnimName(RoleAnim.IdleAnim,"idle_k");
		AddAnimName(RoleAnim.RunAnim,"run_k");
		AddAnimName(RoleAnim.ShootAnim,"attack1_k");
		AddAnimName(RoleAnim.ShootAnim,"attack2_k");
		AddAnimName(RoleAnim.ShootAnim,"attack3_k");
	}
	
	public void AddAnimsSniper() {
		AddAnimName(RoleAnim.DieAnim,"death4");
		AddAnimName(RoleAnim.DieAnim,"death2");
		AddAnimName(RoleAnim.DieAnim,"death3");
		AddAnimName(RoleAnim.IdleAnim,"idle_s");
		AddAnimName(RoleAnim.IdleAnim,"idle_crouch_s");
		AddAnimName(RoleAnim.RunAnim,"run_s");
		AddAnimName(RoleAnim.WalkAnim,"walk_s");
		AddAnimName(RoleAnim.ReloadAnim,"reload_s");
		AddAnimName(RoleAnim.ReloadAnim,"run_reload_s");
		AddAnimName(RoleAnim.ReloadAnim,"reload_crouch_s");
		AddAnimName(RoleAnim.ShootAnim,"shoot_s");
		AddAnimName(RoleAnim.ShootAnim,"walk_shoot_s");
		AddAnimName(RoleAnim.ShootAnim,"shoot_crouch_s");
	}
	
	
	
	/// <summary>
	/// After game over the AI keeps updating and every living enemy is pushed into RandomWalk; in
	/// any other non-gameplay state the mover is stopped each frame.
	/// </summary>
	private void LateUpdate () {
		if (GameR.gameState == GameState.GAMEPLAY){
			UpdateRole();
			
			if(roleState != RoleState.Die) {
				if(roleState == RoleState.Fighting) {
					// Turning speed is zeroed while fighting so the mover does not rotate the body
					// itself; other living states turn at 360.
					man.angularSpeed = 0;
				}
				else {
					man.angularSpeed = 360;
				}
			}
		}
		else if(GameR.gameManager.bGameOver) {
			UpdateRole();
			if(roleState != RoleState.Die && (roleState!= RoleState.RandomWalk)) {
				ChangeRoleState(RoleState.RandomWalk);
			}
		}
		else {
				if(man) {
					man.Stop();
				}
				
		}		
	}		
	
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so the index is always valid, but
	/// hidePoints must not be empty.
	/// </summary>
	protected override void PlayIdleAi(){
		if(curAnim==null) {
			return;
		}
		
		if(CanSeeTarget(towardPlayer)) {
			ChangeRoleState(RoleState.Fighting);
			RandomDestination();
		}
		else {
			ChangeRoleState(RoleState.Hide);
			destination = hidePoints[UnityEngine.Random.Range(0,hidePoints.Length)].transform.position;
		}
	}
	
	protected override void PlayHideAi(){
		if(curAnim==null) {
			return;
		}
		
		man.SetDestination(destination);
		
		// Reaching the hide point switches to ReadyFight, which stands still until the player is
		// visible.
		if(Distance2Pos(transform.position,man.destination)<=REACHTARGETDISTANCE) {
			ChangeRoleState(RoleState.ReadyFight);
		}
		
		if(NoObstacle()) {		
			Vector3 forward =  transform.TransformDirection(Vector3.forward);
			Vector3 toPlayer = towardPlayer.position-transform.position;
			// A positive dot product means the player is in front. Example: forward (0,0,1) and
			// toPlayer (2,0,-1) give -1, so the enemy keeps hiding.
			if(Vector3.Dot(forward, toPlayer) > 0)  {
				ChangeRoleState(RoleState.Fighting);
				RandomDestination();				
			}
		}
	}
	
	/// <summary>
	/// Alternates between moving and standing. While a run or walk clip plays, the enemy heads to
	/// destination; on arrival it picks a random clip from walkRunStopShootAnimArrayList and a new
	/// destination. Any other clip means standing for a random 5.5 to 10.5 seconds, after which
	/// curAnim is cleared and later calls return early until it is set again.
	/// </summary>
	protected override void PlayFightingAi(){	
		if(curAnim==null) {
			return;
		}
		
		if(curAnim!=null && (curAnim.StartsWith("run")|| curAnim.StartsWith("walk"))) {
				
				man.SetDestination(destination);
				if(Distance2Pos(transform.position,man.destination)<=REACHTARGETDISTANCE) {
					man.Stop();
					starTime = 0;
					curAnim = (string)walkRunStopShootAnimArrayList[Random.Range(0,walkRunStopShootAnimArrayList.Count)];
					RandomDestination();
				}
				
		}		
		else {
			
			man.Stop();
		
			if(starTime == 0)
			{
				starTime = Time.time;
				TIMELONG = Random.Range(5.5f,10.5f);
			}
			if(Time.time - starTime >= TIMELONG)
			{
				curAnim = null;	
				starTime = 0;	
			}	
		}	
		
		if(!CanSeeTarget(towardPlayer)){
			ChangeRoleState(RoleState.FindingPlayer);
		}
		else if(TowardTarget(towardPlayer)) {
			ShootGun();
		}
	}
	
	/// <summary>
	/// Fires at most one shot per attackTimeInterval: the first call only starts the timer, and
	/// each shot restarts it. Example: with an interval of 0.2 and a 30-round clip, the clip
	/// empties about 6 seconds after firing begins.
	/// </summary>
	protected virtual void ShootGun() {
						
		if(beginAttackTime == 0) {
			beginAttackTime = Time.time;
		}

		if(Time.time - beginAttackTime >= attackTimeInterval) {
			fireEffectParticleSystem.Play();

			if(UnityEngine.Random.value <= hitPlayRandom  && playerObj) {
				playerObj.SendMessage("ApplyDamage", attackforce, SendMessageOptions.DontRequireReceiver);	
				Debug.Log ("attackforce:"+attackforce);	  						
			}		
			
			bulletsPerClip--;

			beginAttackTime = Time.time;
			
			if(gtType == GType.GTAK47) {
				SendMessage("AK47ShootSound");
			} else if(gtType == GType.GTM4) {
				SendMessage("M4a1ShootSound");
			}
			
		}
		
		// Clearing beginAttackTime makes the first call after the reload wait a full interval
		// before firing.
		if(bulletsPerClip <= 0) {
			
			ChangeRoleState(RoleState.Reload);
			beginAttackTime = 0;
			
			if(gtType == GType.GTAK47) {
				SendMessage("AK47ClipSound");
			} else if(gtType == GType.GTM4) {
				SendMessage("M4a1ClipSound");
			}
		}
		
	}
	
	protected override void PlayReadyFightAi(){
		if(curAnim==null) {
			return;
		}
		
		man.Stop();
		if(CanSeeTarget(towardPlayer)) {
				ChangeRoleState(RoleState.Fighting);					
		}
	}
	
	protected override void PlayRandomWalkAi() {
		man.SetDestination(destination);
		if(REACHTARGETDISTANCE >= Distance2Pos(transform.position, man.destination)) {
			RandomDestination();
		}
		
		if(CanSeeTarget(towardPlayer)) {
				ChangeRoleState(RoleState.Fighting);					
		}
	}
	
	/// <summary>
	/// Every 3 to 5 seconds the search counter grows and a new random destination is picked. For
	/// the first three periods the enemy wanders; after that it walks straight to the player's
	/// position. Seeing the player resets the counter.
	/// </summary>
	protected override void PlayFindingPlayerAi() {
		
		if(curAnim==null) {
			return;
		}
		if(starTime == 0)
		{
			starTime = Time.time;
			TIMELONG = Random.Range(3.0f,5.0f);
		}
		if(Time.time - starTime >= TIMELONG)
		{
			starTime = 0;
			findingPlayerCount +=1;
			curAnim = null;
			RandomDestination();
		}		
		
		if(findingPlayerCount < 3f) {
			man.SetDestination(destination);
			if((REACHTARGETDISTANCE >= Distance2Pos(transform.position, man.destination))) {
				man.Stop();
				curAnim = null;
				RandomDestination();		
			}
		}
		else {
			man.SetDestination(playerObj.position);
		}
		
		if(CanSeeTarget(towardPlayer)) {
			Debug.Log ("CanSeePlayer");
			
			findingPlayerCount = 0;
			ChangeRoleState(RoleState.Fighting);
			RandomDestination();
		}	
	}
	
	/// <summary>
	/// A dead enemy is left unchanged.
	/// </summary>
	public void ReloadComplete() {
		if(roleState != RoleState.Die) {
			bulletsPerClip = bulletsPerClipC;
			ChangeRoleState(RoleState.Fighting);
		}		
	}
	
		
	/// <summary>
	/// Sets both the full size and the current count, so the clip starts full.
	/// </summary>
	public void SetBulletsPerClip(int clipSize) {
		bulletsPerClipC = clipSize;
		
		bulletsPerClip = bulletsPerClipC;		
	}
	
	public void SetGType(GType gType) {
		gtType = gType;
	}
	
	/// <summary>
	/// Both paths apply damage the same way and differ only in which mode manager counts kills and
	/// headshots.
	/// </summary>
	protected override void Killed(bool bHitHead) {
		
		if(GameR.modeManager.curMode == GameMode.EliteMode) {
			KilledEliteMode(bHitHead);
		}
		else {
			KilledNoEliteMode(bHitHead);
		}
		
	}
	
	private void KilledEliteMode(bool bHitHead) {
		Debug.Log (defense);
		if(bHitHead) {
			// Damage is attackPower times defense, doubled on a headshot. Example: blood 100,
			// attackPower 20, defense 0.5 and a headshot leave 80, and 0.8 is passed to
			// showEnemyBlood.
			blood -= 2 * GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
		}
		else {
			blood -= GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;					
		}
		if( blood > 0) {	
			QDT.qdt.showEnemyBlood(0.01f*blood);
	
			GameSoundResPlayR.gameSoundResPlayR.PlayHit();
		}
		else {
			RoleDIe();
			blood = 0;
			if(bHitHead) {
				QDT.qdt.ShowHeadShot();
				EliteQModeManager.headshots+=1;
				GameSoundResPlayR.gameSoundResPlayR.PlayNiceSound();	
			}						
						
			EliteQModeManager.killedCount+=1;
			QDT.qdt.showEnemyBlood(0);
			gameObject.tag = "GangstersDeath";
			man.Stop();
			
			if(man) {
				Object.Destroy(man);
				man = null;
			}
			
			GameSoundResPlayR.gameSoundResPlayR.PlayGDie();
			ChangeRoleState(RoleState.Die);
			
			EliteQModeManager.eliteQModeManager.CheckQAndC();	
		}
	}
	
	
	private void KilledNoEliteMode(bool bHitHead) {
				
		if(bHitHead) {
			blood -= 2 * GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
		}
		else {
			blood -= GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;					
		}
		if( blood > 0) {	
			QDT.qdt.showEnemyBlood(0.01f*blood);
	
			GameSoundResPlayR.gameSoundResPlayR.PlayHit();
		}
		else {
			RoleDIe();
			blood = 0;
			if(bHitHead) {
				QDT.qdt.ShowHeadShot();
				GangsterQModeManager.headshots+=1;
				GameSoundResPlayR.gameSoundResPlayR.PlayNiceSound();	
			}						
						
			GangsterQModeManager.killedCount+=1;
			QDT.qdt.showEnemyBlood(0);
			gameObject.tag = "GangstersDeath";
			man.Stop();
			
			if(man) {
				Object.Destroy(man);
				man = null;
			}
			
			GameSoundResPlayR.gameSoundResPlayR.PlayGDie();
			ChangeRoleState(RoleState.Die);
			
			GangsterQModeManager.gangsterQModeManager.CheckQGangsters();	
		}
	}
	
	/// <summary>
	/// Sets only the live count, so the next reload still refills to bulletsPerClipC.
	/// </summary>
	public void setBulletsPerClip(int bpc) {
		bulletsPerClip = bpc;
	}
}
