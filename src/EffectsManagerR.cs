/*
 * Spawns and places visual effects at world points, using prefabs and the shared fire particle
 * system held in GamePlayR.gameRes. Hit-wall and blood effects are throttled so at most one of
 * each spawns per 0.2 seconds, and spawned effects copy the main camera's rotation.
 */
using UnityEngine;
public class EffectsManagerR : MonoBehaviour {
	float preHitWallEffect = 0;
	float prebloodOutEffect = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void PlayFireEffect(Transform point){
		// The one shared fire effect is moved onto the given point and replayed instead of being
		// instantiated.
		GamePlayR.gameRes.fireEffect.transform.position = point.position;
		GamePlayR.gameRes.fireEffect.transform.rotation = point.rotation;
		GamePlayR.gameRes.fireEffect.Play ();
	}
	public void PlayHitWallEffect(Vector3 point){
		if (Time.time - preHitWallEffect > 0.2f) {
			GameObject hitWall = (GameObject)GameObject.Instantiate (GamePlayR.gameRes.hitWallEffect, point, Camera.mainCamera.transform.rotation);
			preHitWallEffect = Time.time;
		}
	}
	public void PlayZombieDieExplosion(Vector3 point){
		GameObject.Instantiate (GamePlayR.gameRes.zombieDieExplosion, point, Camera.mainCamera.transform.rotation);
	}
	public void PlayBloodOutEffect(Vector3 point){
		if (Time.time - prebloodOutEffect > 0.2f) {
			// Zombie mode uses the green blood prefab; every other mode uses red.
			if (GameR.modeManager.curMode == GameMode.ZombieMode) {
				GameObject hitWall = (GameObject)GameObject.Instantiate (GamePlayR.gameRes.bloodOutEffectGreen, point, Camera.mainCamera.transform.rotation);
			} else {
				GameObject hitWall = (GameObject)GameObject.Instantiate (GamePlayR.gameRes.bloodOutEffectRed, point, Camera.mainCamera.transform.rotation);
			}
			prebloodOutEffect = Time.time;
		}
	}	
}
