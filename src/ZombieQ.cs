/*
 * Zombie enemy behaviour built on RoleImp. Start registers animations and speeds by zombie type.
 * LateUpdate picks the egg or objective state each frame during play. The overridden Play…Ai
 * methods each handle one RoleState by steering the agent man, switching state through
 * ChangeRoleState and dealing damage. Killed applies weapon damage scaled by defense and, on
 * death, updates the counters of whichever mode manager is active.
 */
using UnityEngine;
public class ZombieQ : RoleImp {
	GameObject destroyPos;
	ZMB zmb;
	ZType zType;
	/// <summary>
	/// The hit reaction plays at most once per hitTimeInterval seconds; CheckPlayHitAnim rerolls
	/// the interval after each play.
	/// </summary>
	float preHitTime = 0.0f;
	float hitTimeInterval = 1f;
	ZBSound zbSound;
	/// <summary>
	/// Start overwrites this with 1 and 4, so SetRoarTime only sticks when called after Start.
	/// </summary>
	public Vector2 roarTime;
	void Start () {
		StartRole ();
		// zType must be set through SetZType before Start runs, or it keeps the enum's default
		// value.
		switch (zType) {
		case ZType.Zombie1:
		case ZType.Zombie2:
			AddZombieAnims ();
			SetWalkSpeed(1.7f);
			SetRunSpeed(4f);
			break;
		case ZType.Boss:
			AddBossAnims();
			SetWalkSpeed(2f);
			SetRunSpeed(2f);
			break;
		default:
			AddZombieAnims ();
			this.SetWalkSpeed(1.7f);
			this.SetRunSpeed(4f); 
			break;
		}
		AnimAddOk ();
		zbSound = GetComponent<ZBSound> ();
		roarTime.x = 1;
		roarTime.y = 4;
	}
	private void AddBossAnims(){
		AddAnimName (RoleAnim.IdleAnim, "idle");
		AddAnimName (RoleAnim.DieAnim, "death");
		AddAnimName (RoleAnim.WalkAnim, "walk");
		AddAnimName (RoleAnim.ShootAnim, "attack");
		AddAnimName (RoleAnim.HitedAnim, "hited");
	}
	private void AddZombieAnims(){
		AddAnimName (RoleAnim.IdleAnim, "idle");
		AddAnimName (RoleAnim.WalkAnim, "walk1");
		AddAnimName (RoleAnim.WalkAnim, "walk2");
		AddAnimName (RoleAnim.WalkAnim, "walk3");
		AddAnimName (RoleAnim.ShootAnim, "attack1");
		AddAnimName (RoleAnim.ShootAnim, "attack2");
		AddAnimName (RoleAnim.ShootAnim, "attack3");
		AddAnimName (RoleAnim.ShootAnim, "attack4"); 
		AddAnimName (RoleAnim.HitedAnim, "hited");
	}
	void LateUpdate () {
		if (GameR.gameState == GameState.GAMEPLAY) {
			if (roleState != RoleState.Die) {
				// While an egg exists, every living zombie is pulled into the egg states; once it
				// is gone, zombies still in them go back to the destroy object.
				if (Egg.bHasEgg) {
					if (roleState != RoleState.FindingEggObj && roleState != RoleState.FightingEggObj) {
						ChangeRoleState(RoleState.FindingEggObj);
					}
				} else {
					if (roleState == RoleState.FindingEggObj || roleState == RoleState.FightingEggObj) {
						ChangeRoleState(RoleState.FindingDestroyObj);
					}
				}
			}
			UpdateRole ();
		} else if (GameR.gameManager.bGameOver) {
			UpdateRole ();
		} else {
			if(man){
				man.Stop();
			}
		}
	}
	/// <summary>
	/// PlayIdle Ai
	/// </summary>
	protected override void PlayIdleAi(){
		// Returns early while curAnim is null, as it is after PlayFindingPlayerAi gives up a
		// chase.
		if (curAnim == null) {
			return;
		}
		if (CanSeeTarget (towardPlayer)) {
			ChangeRoleState(RoleState.FindingPlayer);
			RandomDestination ();
		} else {
			ChangeRoleState(RoleState.Hide);
			// Int Random.Range excludes the upper bound, so any index of hidePoints can be chosen.
			destination = hidePoints[Random.Range(0,hidePoints.Length)].transform.position;
		}
	}
	/// <summary>
	/// Plays the hide ai.
	/// </summary>
	protected override void PlayHideAi(){
		if (curAnim == null) {
			return;
		}
		man.SetDestination( destination);
		// Reaching the hide point switches to ReadyFight, but the player check below can still
		// override it in the same frame.
		if (Distance2Pos(this.transform.position, man.destination) <= REACHTARGETDISTANCE) {
			ChangeRoleState(RoleState.ReadyFight);
			Debug.Log("PlayHideAi ChangeRoleState");
		}
		
		if (NoObstacle ()) {
			Vector3 fwd = transform.TransformDirection (Vector3.forward);
			Vector3 targetDir = towardPlayer.position - transform.position;
			// A positive dot product means the player lies in front of the zombie, within 90
			// degrees of its facing.
			if (Vector3.Dot (fwd, targetDir) > 0) {
				ChangeRoleState (RoleState.FindingPlayer);
				RandomDestination ();
			}
		}		
	}
	/// <summary>
	/// Plays the fighting ai.
	/// </summary>
	protected override void PlayFightingAi(){
		if (curAnim == null) {
			return;
		}
		if (!NearTarget (towardPlayer)) {
			ChangeRoleState(RoleState.FindingPlayer);
			// roleAi acts as a percentage: with roleAi 70, Random.Range(1,100) yields 1–99, so 70
			// of 99 draws chase the player's position and the rest wander.
			if(Random.Range(1,100) <= roleAi){
				destination = playerObj.position;
			}else{
				RandomDestination();
			}
		} else if (AttackDue ()) {
			ApplyDamagePlayer ();
		}
	}

	/// <summary>
	/// The attack timer: a beginAttackTime of 0 starts it; true once every attackTimeInterval.
	/// </summary>
	private bool AttackDue () {
		if (beginAttackTime == 0) {
			beginAttackTime = Time.time;
		}
		if (Time.time - beginAttackTime >= attackTimeInterval) {
			beginAttackTime = Time.time;
			return true;
		}
		return false;
	}

	public void ApplyDamagePlayer() {
		// Any component on the player with an ApplyDamage method receives attackforce; having no
		// receiver is not an error.
		playerObj.SendMessage ("ApplyDamage", attackforce, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Plays the ready fight ai.
	/// </summary>
	protected override void PlayReadyFightAi(){
		if (curAnim == null) {
			return;
		}
		man.Stop ();
		if (CanSeeTarget (towardPlayer)) {
			ChangeRoleState(RoleState.FindingPlayer);
		}
	}
	/// <summary>
	/// Play the random walk ai.
	/// </summary>
	protected override void PlayRandomWalkAi(){
		man.SetDestination( destination);
		if (Distance2Pos(this.transform.position, man.destination) <= REACHTARGETDISTANCE) {
			RandomDestination();
		}
		if (CanSeeTarget (towardPlayer)) {
			ChangeRoleState(RoleState.FindingPlayer);
		}
	}
	/// <summary>
	/// Plays the finding player ai.
	/// </summary>
	protected override void PlayFindingPlayerAi(){
		// A starTime of 0 means no chase timer is running; the first call starts one lasting a
		// random 3–10 seconds.
		if(starTime == 0){
			starTime = Time.time;
			TIMELONG = Random.Range(3f, 10f);
		}
		// When the timer runs out the chase is dropped: the counter records it, curAnim is cleared
		// and a random destination is picked, though the agent is still aimed at the player below.
		if(Time.time - starTime >= TIMELONG){
			starTime = 0;
			findingPlayerCount++;
			
			curAnim = null;
			RandomDestination();
		}
		man.SetDestination(playerObj.position);
		// Getting close resets the give-up counter and switches to Fighting.
		if (NearTarget (towardPlayer)) {
			findingPlayerCount = 0;
			ChangeRoleState(RoleState.Fighting);
			RandomDestination();
		}
	}
	/// <summary>
	/// Plays the fighting destroy ai.
	/// </summary>
	protected override void PlayFightingDestroyAi(){
		if (curAnim == null) {
			return;
		}
		// Crystal damage shares the attack timer used against the player.
		if (NearTarget (ZombieQModeManager.destroyObjPos.transform)) {
			if (AttackDue ()) {
				ApplyDamageCrystal ();
			}
		} else {
			ChangeRoleState(RoleState.FindingDestroyObj);
		}

	}
	public void ApplyDamageCrystal(){
		// Lowers the shared crystal health directly, with no lower bound here.
		ZombieQModeManager.crystalBlood -= attackforce;
	}
	protected override void PlayFightingEggAi(){
		if (curAnim == null) {
			return;
		}
		bool bHasEgg = TowardTarget (Egg.eggTran);
		if (NearTarget (Egg.eggTran)) {

			if(bHasEgg){
				if (beginAttackTime == 0) {
					beginAttackTime = Time.time;
				}
				if (Time.time - beginAttackTime >= attackTimeInterval) {
					beginAttackTime = Time.time;
				}
			}
		} else {
			ChangeRoleState (RoleState.FindingEggObj);
		}
	}
	/// <summary>
	/// Plays the finding destroy ai.
	/// </summary>
	protected override void PlayFindingDestroyAi(){
		man.SetDestination( ZombieQModeManager.destroyObjPos.transform.position);
		if (NearTarget (ZombieQModeManager.destroyObjPos.transform)) {
			ChangeRoleState(RoleState.FightingDestroyObj);
		}
		// A player within 4 units pulls the zombie off the objective; this check runs after the
		// one above, so it wins when both hold.
		if(NearTarget(towardPlayer, 4)){
			ChangeRoleState(RoleState.FindingPlayer);	
		}
	}
	/// <summary>
	/// Plays the finding Egg Ai.
	/// </summary>
	protected override void PlayFindingEggAi(){
		if (Egg.eggTran != null) {
			man.SetDestination( Egg.eggTran.position);
			if (NearTarget (Egg.eggTran)) {
				ChangeRoleState(RoleState.FightingEggObj);
			}	
		}
	}
	public void SetZType(ZType zt){
		zType = zt;
	}
	public ZType GetZType(){
		return zType;
	}
	public void SetZmb(ZMB z){
		zmb = z;
	}
	public ZMB GetZmb(){
		return zmb;
	}
	/// <summary>
	/// Zombie and elite modes have their own handlers; every other mode goes to KilledTimeMode.
	/// </summary>
	protected override void Killed(bool bHitHead){
		if (GameR.modeManager.curMode == GameMode.ZombieMode) {
			KilledZombieMode (bHitHead);
		} else if (GameR.modeManager.curMode == GameMode.EliteMode) {
			KilledEliteMode (bHitHead);
		} else {
			KilledTimeMode (bHitHead);
		}

	}

	private void KilledZombieMode(bool bHitHead){
		if (bHitHead) {
			// A head hit counts double: attackPower 10 and defense 0.5 remove 10 blood, a body hit
			// 5.
			blood -= 2 * GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
		} else {
			blood -= GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
		}
		zbSound.ZombieHitedSound ();
		CheckPlayHitAnim ();
		// A surviving zombie only updates the health bar with its remaining fraction, so 30 of 100
		// shows 0.3; a hit leaving exactly 0 kills.
		if (blood > 0.0f) {
			QDT.qdt.showEnemyBlood (blood / fullBlood);
			return;// 血量没低于0，才设置为死，并且销毁
		}
		RoleDIe ();
		ChangeRoleState (RoleState.Die);
		blood = 0;
		if (bHitHead) {
			QDT.qdt.ShowHeadShot();
			ZombieQModeManager.headshots++;
			GameSoundResPlayR.gameSoundResPlayR.PlayNiceSound();
		}
		ZombieQModeManager.killedCount++;
		QDT.qdt.showEnemyBlood (0.0f);
		this.gameObject.tag = "GangstersDeath";
		man.Stop ();
		if (man) {
			Object.Destroy (man);
			man = null;
		}
		// The kill and headshot counters are already updated by the time CheckQZombies runs.
		ZombieQModeManager.zombieQModeManager.CheckQZombies ();

		GamePlayR.effectsManager.PlayZombieDieExplosion (headObj.position);
	}

	/// <summary>
	/// Same flow as KilledZombieMode, but the counters belong to EliteQModeManager and the check is
	/// CheckQAndC.
	/// </summary>
	private void KilledEliteMode(bool bHitHead){
		if (bHitHead) {
			blood -= 2 * GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
		} else {
			blood -= GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
		}
		zbSound.ZombieHitedSound ();
		CheckPlayHitAnim ();
		if (blood > 0.0f) {
			QDT.qdt.showEnemyBlood (blood / fullBlood);
			return;// 血量没低于0，才设置为死，并且销毁
		}
		RoleDIe ();
		ChangeRoleState (RoleState.Die);
		blood = 0;
		if (bHitHead) {
			QDT.qdt.ShowHeadShot();
			EliteQModeManager.headshots++;
			GameSoundResPlayR.gameSoundResPlayR.PlayNiceSound();
		}
		QDT.qdt.showEnemyBlood (0.0f);
		this.gameObject.tag = "GangstersDeath";
		man.Stop ();
		if (man) {
			Object.Destroy (man);
			man = null;
		}
		EliteQModeManager.killedCount++;
		EliteQModeManager.eliteQModeManager.CheckQAndC ();
		
		GamePlayR.effectsManager.PlayZombieDieExplosion (headObj.position);
	}

	/// <summary>
	/// Handles every mode not matched above, recording kills in TimeModeManager.
	/// </summary>
	private void KilledTimeMode(bool bHitHead){
		if (bHitHead) {
			blood -= 2 * GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
		} else {
			blood -= GameR.weaponManager.GetCurSelectWeapon().attackPower * defense;
		}
		zbSound.ZombieHitedSound ();
		CheckPlayHitAnim ();
		if (blood > 0.0f) {
			QDT.qdt.showEnemyBlood (blood / fullBlood);
			return;// 血量没低于0，才设置为死，并且销毁
		}
		RoleDIe ();
		ChangeRoleState (RoleState.Die);
		blood = 0;
		if (bHitHead) {
			QDT.qdt.ShowHeadShot();
			TimeModeManager.headshots++;
			GameSoundResPlayR.gameSoundResPlayR.PlayNiceSound();
		}
		QDT.qdt.showEnemyBlood (0.0f);
		this.gameObject.tag = "GangstersDeath";
		man.Stop ();
		if (man) {
			Object.Destroy (man);
			man = null;
		}
		TimeModeManager.killedCount++;
		TimeModeManager.timeModeManager.CheckQAndC ();
		
		GamePlayR.effectsManager.PlayZombieDieExplosion (headObj.position);
	}
	private void CheckPlayHitAnim(){
		if (Time.time - preHitTime > hitTimeInterval) {
			ChangeRoleState (RoleState.Hited);
			preHitTime = Time.time;
			// The next hit reaction waits a random 0–2 seconds, so shots landing close together
			// can skip the animation.
			hitTimeInterval = Random.Range (0, 2f);
		}
	}
	public void HitedComplete(){
		// Returns to chasing after a hit reaction, unless the zombie died in the meantime.
		if (roleState != RoleState.Die) {
			ChangeRoleState (RoleState.FindingPlayer);
		}
	}
	public void SetRoarTime(int start, int end){
		roarTime.x = start;
		roarTime.y = end;
	}
}
