/*
 * Plays the legacy Animation clips that GangsterQ requests through its callback, and sends
 * ReloadComplete once a reload clip has finished.
 */
using UnityEngine;

public class GangsterQAnim : MonoBehaviour {
	private string preAimName;
	
	private bool bReload;
	private bool bTest;
	public bool bDeath;
	private AnimationState shoot;
	
	private GangsterQ gq; 
	
	private void Awake () {
		animation.Stop();
		animation.wrapMode = WrapMode.Loop;
		gq = GetComponent<GangsterQ>();
		gq.callback = playAnimByName;
	}	
	
	/// <summary>
	/// A looped clip is crossfaded again until it reports playing, then bTest is cleared.
	/// </summary>
	private void Update () {
		if(bReload) {
			if(!animation.isPlaying) {
				SendMessage("ReloadComplete", SendMessageOptions.DontRequireReceiver);
				bReload = false;
			}
		}	
		
		if(bTest) {
			if(!animation.isPlaying) {
				animation.CrossFade(preAimName);		
			} else {
				bTest = false;
			}
		}	
	}	
	
	/// <summary>
	/// Death and reload clips play once, clamped, and are guarded so repeated requests are ignored.
	/// A sniper in Fighting fires one shot each time the shoot clip starts over.
	/// </summary>
	public void playAnimByName(string animName) {
		preAimName = animName;

		if(animName.StartsWith("death") || animName.Contains("reload")) {
			
			if(animName.Contains("reload")) {
				if(!bReload) {
					animation[animName].wrapMode = WrapMode.Clamp;
					animation.CrossFade(animName);
					bReload = true;	
				}
			} else {
				if(!bDeath) {
					animation[animName].wrapMode = WrapMode.Clamp;
					animation.CrossFade(animName);
					bDeath = true;
				}
			}
			
			bTest = false;
		} else if (gq.gtType == GType.GTSNIPER && gq.roleState == RoleState.Fighting) {
			
			if(!animation.IsPlaying(animName)) {
				((GangsterSniperQ)gq).ShootGun2();
				animation.wrapMode = WrapMode.Clamp;
				animation.CrossFade(animName);
			}
		} else {
			animation.wrapMode = WrapMode.Loop;
			animation.CrossFade(animName);			
			bTest = true;
		}
	}
	
	
}
