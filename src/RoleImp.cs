using System.Collections;
using UnityEngine;

/// <summary>
/// Enemy state machine shared by GangsterQ and ZombieQ. Each UpdateRole runs the Play*Ai of the
/// current state, then picks the state's animation (once per state, or again after curAnim is
/// cleared), moves or halts the agent by that animation, and hands the name to callback.
/// </summary>
public abstract class RoleImp : MonoBehaviour {
	
	// 到达目的地的距离
	public const float REACHTARGETDISTANCE = 1f;
	// 近身攻击的距离
	public const float ATTACKDISTANCE = 2f;
	// 视野距离
	public const float SEEDISTANCE = 40f;
	
	// Animation of each RoleState, in enum order.
	private static readonly RoleAnim[] stateAnims = {
		RoleAnim.IdleAnim, RoleAnim.RunAnim, RoleAnim.WalkAnim, RoleAnim.IdleAnim,
		RoleAnim.ShootAnim, RoleAnim.ShootAnim, RoleAnim.ShootAnim, RoleAnim.RunAnim,
		RoleAnim.WalkAnim, RoleAnim.RunAnim, RoleAnim.ReloadAnim, RoleAnim.DieAnim,
		RoleAnim.HitedAnim };
	
	private ArrayList[] anims = new ArrayList[11];
	public ArrayList walkRunStopShootAnimArrayList;
	
	/// <summary>
	/// Plays an animation by name; an animation script (GangsterQAnim) sets it in Awake, otherwise
	/// StartRole points it at PlayAnim.
	/// </summary>
	public CallbackNoRet<string> callback;
	private string playedAnim;
	
	public string curAnim;
	public RoleState roleState = RoleState.Idle;
	public NavMeshAgent man;
	
	public Transform towardPlayer;	// 玩家身体 PlayerObj
	public Transform playerObj;		// 接收伤害的玩家 Player
	public GameObject[] hidePoints;
	public Vector3 destination;
	public Transform headObj;
	// 只检测这些层（墙等）的障碍物
	public LayerMask obstacleMask;
	
	public float starTime;
	public float TIMELONG;
	public int findingPlayerCount;
	
	public float beginAttackTime;
	public float attackTimeInterval = 1f;
	public float hitPlayRandom = 0.5f;
	public float attackforce = 10f;
	public float blood = 100f;
	public float fullBlood = 100f;
	public float defense = 1f;
	public int roleAi;
	public float walkSpeed = 1.5f;
	public float runSpeed = 4f;
	
	protected void StartRole() {
		man = GetComponent<NavMeshAgent>();
		towardPlayer = GameObject.FindGameObjectWithTag("PlayerObj").transform;
		FindPlayer();
		hidePoints = GameObject.FindGameObjectsWithTag("HidePoint");
		RandomDestination();
		if(callback == null) {
			callback = PlayAnim;
		}
	}
	
	// The Player object is rebuilt on every weapon switch, so it is looked up again when gone.
	private void FindPlayer() {
		GameObject p = GameObject.FindGameObjectWithTag("Player");
		if(p) {
			playerObj = p.transform;
		}
	}
	
	public void AddAnimName(RoleAnim ra, string animName) {
		if(anims[(int)ra] == null) {
			anims[(int)ra] = new ArrayList();
		}
		anims[(int)ra].Add(animName);
	}
	
	/// <summary>
	/// Splits the shoot animations: names starting with walk or run shoot on the move
	/// (WalkRunAnim), the rest stand still (WalkRunStopShootAnim).
	/// </summary>
	public void AnimAddOk() {
		for(int i = 0; i < anims.Length; i++) {
			if(anims[i] == null) {
				anims[i] = new ArrayList();
			}
		}
		foreach(string s in anims[(int)RoleAnim.ShootAnim]) {
			if(s.StartsWith("walk") || s.StartsWith("run")) {
				anims[(int)RoleAnim.WalkRunAnim].Add(s);
			} else {
				anims[(int)RoleAnim.WalkRunStopShootAnim].Add(s);
			}
		}
		walkRunStopShootAnimArrayList = anims[(int)RoleAnim.WalkRunStopShootAnim];
	}
	
	protected void UpdateRole() {
		if(!playerObj) {
			FindPlayer();
		}
		switch(roleState) {
		case RoleState.Idle: PlayIdleAi(); break;
		case RoleState.Hide: PlayHideAi(); break;
		case RoleState.RandomWalk: PlayRandomWalkAi(); break;
		case RoleState.ReadyFight: PlayReadyFightAi(); break;
		case RoleState.Fighting: PlayFightingAi(); break;
		case RoleState.FightingDestroyObj: PlayFightingDestroyAi(); break;
		case RoleState.FightingEggObj: PlayFightingEggAi(); break;
		case RoleState.FindingPlayer: PlayFindingPlayerAi(); break;
		case RoleState.FindingDestroyObj: PlayFindingDestroyAi(); break;
		case RoleState.FindingEggObj: PlayFindingEggAi(); break;
		case RoleState.Hited: PlayHitedAi(); break;
		case RoleState.Reload:
			// A role with no reload animation (knife) reloads at once.
			if(anims[(int)RoleAnim.ReloadAnim].Count == 0) {
				SendMessage("ReloadComplete", SendMessageOptions.DontRequireReceiver);
			}
			break;
		}
		
		RoleAnim ra = stateAnims[(int)roleState];
		if(curAnim == null) {
			curAnim = RandomAnim(ra);
		}
		if(curAnim == null) {
			return;
		}
		// Run and walk animations move the agent; every other one stands still.
		if(man) {
			if(curAnim.StartsWith("run") || curAnim.StartsWith("walk")) {
				man.speed = (ra == RoleAnim.WalkAnim || curAnim.StartsWith("walk_")) ? walkSpeed : runSpeed;
				man.Resume();
			} else {
				man.Stop();
			}
		}
		if(callback != null) {
			callback(curAnim);
		}
	}
	
	// A state with no animation of its own falls back to walk, run, then idle.
	private string RandomAnim(RoleAnim ra) {
		if(anims[0] == null) {
			return null;
		}
		ArrayList list = anims[(int)ra];
		if(list.Count == 0) {
			list = anims[(int)RoleAnim.WalkAnim];
		}
		if(list.Count == 0) {
			list = anims[(int)RoleAnim.RunAnim];
		}
		if(list.Count == 0) {
			list = anims[(int)RoleAnim.IdleAnim];
		}
		if(list.Count == 0) {
			return null;
		}
		return (string)list[Random.Range(0, list.Count)];
	}
	
	/// <summary>
	/// Used when no animation script set callback (zombies): hit and death play once, the others
	/// loop; each name starts once per state.
	/// </summary>
	private void PlayAnim(string animName) {
		if(animName == playedAnim || !animation || animation[animName] == null) {
			return;
		}
		playedAnim = animName;
		bool once = roleState == RoleState.Hited || roleState == RoleState.Die;
		animation[animName].wrapMode = once ? WrapMode.Clamp : WrapMode.Loop;
		animation.CrossFade(animName);
	}
	
	/// <summary>
	/// The new state picks a fresh animation and restarts its timer. A dead role stays dead.
	/// </summary>
	public void ChangeRoleState(RoleState rs) {
		if(roleState == RoleState.Die) {
			return;
		}
		roleState = rs;
		curAnim = null;
		playedAnim = null;
		starTime = 0;
	}
	
	public void RandomDestination() {
		if(hidePoints != null && hidePoints.Length > 0) {
			destination = hidePoints[Random.Range(0, hidePoints.Length)].transform.position;
		} else {
			destination = transform.position;
		}
	}
	
	/// <summary>
	/// Distance on the ground plane; height is ignored.
	/// </summary>
	public float Distance2Pos(Vector3 pos1, Vector3 pos2) {
		pos1.y = pos2.y = 0;
		return Vector3.Distance(pos1, pos2);
	}
	
	/// <summary>
	/// In sight range with no obstacle between the head and the target.
	/// </summary>
	public bool CanSeeTarget(Transform target) {
		if(!target) {
			return false;
		}
		return Distance2Pos(transform.position, target.position) <= SEEDISTANCE && !Blocked(target);
	}
	
	public bool NoObstacle() {
		return towardPlayer && !Blocked(towardPlayer);
	}
	
	private bool Blocked(Transform target) {
		Vector3 from = headObj ? headObj.position : transform.position;
		RaycastHit hit;
		return Physics.Raycast(new Ray(from, target.position - from), out hit, Vector3.Distance(from, target.position), obstacleMask);
	}
	
	public bool NearTarget(Transform target, float dist = ATTACKDISTANCE) {
		if(!target) {
			return false;
		}
		return Distance2Pos(transform.position, target.position) <= dist;
	}
	
	/// <summary>
	/// Turns toward the target at 360 degrees per second and returns true once facing it (within
	/// about 25 degrees), when it snaps to face it exactly.
	/// </summary>
	public bool TowardTarget(Transform target) {
		if(!target) {
			return false;
		}
		Vector3 pos = target.position;
		pos.y = transform.position.y;
		Vector3 dir = pos - transform.position;
		dir.Normalize();
		if(Vector3.Dot(transform.TransformDirection(Vector3.forward), dir) > 0.9f) {
			transform.LookAt(pos);
			return true;
		}
		float side = Vector3.Dot(transform.TransformDirection(Vector3.right), dir) >= 0 ? 1f : -1f;
		transform.Rotate(0, side * 360f * Time.deltaTime, 0);
		return false;
	}
	
	/// <summary>
	/// The body's hit colliders stop counting as hits and stop shots once dead.
	/// </summary>
	public void RoleDIe() {
		foreach(Collider c in GetComponentsInChildren<Collider>()) {
			c.gameObject.tag = "Untagged";
			c.enabled = false;
		}
	}
	
	/// <summary>
	/// Sent by PlayerRManager (true for a head hit). Hits on a dead role are ignored.
	/// </summary>
	public void ApplyDamage(bool bHitHead) {
		if(roleState == RoleState.Die) {
			return;
		}
		Killed(bHitHead);
	}
	
	protected abstract void Killed(bool bHitHead);
	
	protected virtual void PlayIdleAi() {}
	protected virtual void PlayHideAi() {}
	protected virtual void PlayRandomWalkAi() {}
	protected virtual void PlayReadyFightAi() {}
	protected virtual void PlayFightingAi() {}
	protected virtual void PlayFightingDestroyAi() {}
	protected virtual void PlayFightingEggAi() {}
	protected virtual void PlayFindingPlayerAi() {}
	protected virtual void PlayFindingDestroyAi() {}
	protected virtual void PlayFindingEggAi() {}
	
	/// <summary>
	/// Once the hit animation has played out, HitedComplete is sent (ZombieQ resumes the chase).
	/// </summary>
	protected virtual void PlayHitedAi() {
		if(curAnim != null && (!animation || !animation.IsPlaying(curAnim))) {
			SendMessage("HitedComplete", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void SetBlood(float b) { blood = b; }
	public void SetFullBlood(float fb) { fullBlood = fb; }
	public void SetDefense(float d) { defense = d; }
	public void SetAttackforce(float af) { attackforce = af; }
	public void SetAttackTimeInterval(float ati) { attackTimeInterval = ati; }
	public void SetHitPlayRandom(float hpr) { hitPlayRandom = hpr; }
	public void SetRoleAi(int ai) { roleAi = ai; }
	public void SetWalkSpeed(float ws) { walkSpeed = ws; }
	public void SetRunSpeed(float rs) { runSpeed = rs; }
}
