/*
 * Plays this weapon's animation clips on request and uses bShoot as a lock: once it is false,
 * Update waits for every clip to finish, then sets it back and sends setShoot(true) to parent
 * objects. Gun 12 runs a pullpin, throw, draw chain through timed Invokes. Gun 14 reloads with two
 * queued m3Insert messages and a later m3draw. draw also sets the current weapon's shooting
 * interval.
 */
using UnityEngine;

public class WeaponAnimR : MonoBehaviour {

	bool bShoot = true;
	float preShootTime;
	// Use this for initialization

	void Awake () {
		animation.Stop();
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only the first frame with no clip playing ends the lock, so setShoot is sent once per
		// locked action.
		if(!bShoot){
			if(!animation.isPlaying){
				bShoot = true;
				gameObject.SendMessageUpwards("setShoot", true);
			}
		}
	}
	
	public void idle(){
		animation.CrossFade("idle");
	}
	public void reload() {
		// Gun 12 plays no reload clip, so the next frame with nothing playing ends the lock at
		// once.
		if(PlayerRManager.player.curSelectedGun == 12){
			bShoot = false;
		}
		else if(PlayerRManager.player.curSelectedGun == 14){
			// The lock stays open during the reload clip; m3draw closes it at 1.5 s, and the lock
			// then ends when the clip stops.
			bShoot = true;
			Invoke("m3Insert", 0.1f);
			Invoke("m3Insert", 0.6f);
			animation.Play("reload");
			Invoke("m3draw", 1.5f);
		}
		else{
			bShoot = false;
			animation.Play("reload");
		}
	}
	
	public void draw() {
		if(PlayerRManager.player.curSelectedGun == 12) {
			DeployBomb();
		}
		else {
			WeaponR wp = GameR.weaponManager.GetCurSelectWeapon();
			if(PlayerRManager.player.curSelectedGun == 10) {
				wp.SetShootingInterval(0.067f);
			}
			else if(PlayerRManager.player.curSelectedGun == 14) {
				wp.SetShootingInterval(1.23f);
			}
			else {
				// Derived from the shoot1 clip length: a 1 s clip gives 0.22 s, and gun 2 then
				// cuts that to 0.22 × 0.3 = 0.066 s.
				wp.SetShootingInterval(animation["shoot1"].clip.length * 0.22f);
				if(PlayerRManager.player.curSelectedGun == 2) {
					wp.SetShootingInterval(wp.shootingInterval * 0.3f);
				}
			}
			bShoot = false;
			animation.Play("draw");
		}
	}
	
	public void shoot1() {
		if(PlayerRManager.player.curSelectedGun == 12) {
			PullinBomb();
		}
		else {
			bShoot = false;
			animation.Stop();
			if(GameR.weaponManager.GetCurSelectWeapon().bKnife) {
				int random = UnityEngine.Random.Range(0, 2);	
				if(random == 0){
					animation["shoot1"].speed = 1f;
					animation.Play("shoot1");
				}
				else {
					animation["shoot2"].speed = 1f;
					animation.Play("shoot2");				
				}
			}
			else {
				animation["shoot1"].speed = 1f;
				animation.Play("shoot1");
			}
		}
	}
	
	public void shoot2() {
		if(PlayerRManager.player.curSelectedGun == 12) {
			PullinBomb();
		}
		else {
			bShoot = false;
			animation["shoot2"].speed = 1f;
			animation.Play("shoot2");
		}
	}
	public void shoot1Loop() {
	}
	public void shootFast() {
		if(animation.IsPlaying("shootfast")){
			return;
		}
		animation["shootfast"].wrapMode = WrapMode.PingPong;
		animation["shootfast"].speed = 2.5f;
		animation.Play("shootfast");
	}
	
	public void shootEmpty() {
	}
	
	
	void PullinBomb(){
		animation["pullpin"].speed = 1f;
		animation.Play("pullpin");
		// Each step waits its clip's length, so throw starts as pullpin ends and draw starts as
		// throw ends.
		Invoke("throwBomb", animation["pullpin"].length);
	}
	
	void throwBomb() {
		animation["throw"].speed = 1f;
		animation.Play("throw");
		Invoke("DeployBomb", animation["throw"].length);
	}
	
	void DeployBomb() {
		bShoot = false;
		animation.Play("draw");
	}
	
	public void BoltpullSound() {
	}
	
	public void m3draw() {
		gameObject.SendMessageUpwards("BoltpullSound", SendMessageOptions.DontRequireReceiver);
		bShoot = false;
	}
	
	public void m3Insert() {
		gameObject.SendMessageUpwards("InsertshellSound");
	}
}
