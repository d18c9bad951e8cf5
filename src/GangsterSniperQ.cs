/*
 * Ties the sniper's firing to its shoot animation: ShootGun only arms firing, and GangsterQAnim
 * calls ShootGun2 each time it starts the clip. ShootGun2 fires, spends a bullet and reloads when
 * the clip is empty.
 */
using UnityEngine;

public class GangsterSniperQ : GangsterQ {
	
	private bool bStopShoot = true;

	protected override void ShootGun () {
		bStopShoot = false;
	}
	
	public void ShootGun2 () {
	
		if(bStopShoot) {
			return;
		}
		
		fireEffectParticleSystem.Play();
		
		if(UnityEngine.Random.value <= hitPlayRandom  && playerObj) {
			playerObj.SendMessage("ApplyDamage", attackforce, SendMessageOptions.DontRequireReceiver);							
		}		
			
		
		bulletsPerClip--;

		beginAttackTime = Time.time;
			
		SendMessage("JujiShootSound");
			
			
		
		if(bulletsPerClip <= 0) {
			
			ChangeRoleState(RoleState.Reload);
			beginAttackTime = 0;
			
			SendMessage("JujiClipSound");
			
		}

	}
}
