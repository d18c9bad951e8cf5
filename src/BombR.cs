using UnityEngine;

/// <summary>
/// The thrown grenade: after its fuse it explodes, hurts every zombie and gangster within RADIUS
/// through their own damage path (a body hit) with the selected grenade's power, shows the kills
/// on the HUD, and is gone.
/// </summary>
public class BombR : MonoBehaviour {
	
	public const float FUSE = 2f;
	public const float RADIUS = 5f;

	// Use this for initialization
	void Start () {
		Invoke("Explode", FUSE);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void Explode () {
		// The damage path and the kill reward read the gun in hand: for the blast it is the
		// grenade slot, which takes the grenade's power.
		PlayerR player = PlayerRManager.player;
		int inHand = player.curSelectedGun;
		player.curSelectedGun = (int)GUNS.BOMB;
		GameR.weaponManager.GetCurSelectWeapon().attackPower = GameR.propManager.getCurSelectedGrenades().getPower();
		foreach (string tag in new string[] { "Zombie", "Gangsters" }) {
			foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag)) {
				if (Vector3.Distance(go.transform.position, transform.position) <= RADIUS) {
					go.SendMessage("ApplyDamage", false, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		player.curSelectedGun = inHand;
		PlayUI.playUIScript.updatePlayData();
		Destroy(gameObject);
	}
}
