/*
 * Builds and refreshes the zombie-mode level select screen. ShowLevel clones the hidden mapSprite
 * template once per seven levels into its UIGrid. ShowMapsInfo then fills each page's seven slots
 * with a level number, a lock state, earned stars and the selection marker. Clicking an unlocked
 * slot sets ZombieQModeManager.curSelectLevel and redraws. Back hides the screen, opens the
 * recommended-equipment view and destroys the pages.
 */
using UnityEngine;
using System;
using System.Collections;
public class LevelUI : MonoBehaviour {	
	#region variables
	public static LevelUI levelUIScript;
	public GameObject levelUI;
	
	public Transform mapSprite;
	public UIGrid uiGrid;
	public Transform selected;
	public UIScrollView sv;
	public static float preScrollView = -1f;
	public Transform allTran;
	/// <summary>
	/// Holds the cloned page Transforms made by CreateMap; only ClearMaps empties it.
	/// </summary>
	private ArrayList mapsArray = new ArrayList ();
	#endregion
	#region functions
	// Use this for initialization
	void Start () {
		levelUIScript = this;
		levelUI.SetActive(false);
	}
	void Update () {
	}
	public void ShowLevel(bool bShow){
		if (bShow) {
						levelUI.SetActive (true);
						GameR.SetGameState (GameState.LEVEL);
						CreateMap ();
						ShowMapsInfo ();
				} else {
						levelUI.SetActive (false);
				}
	}
	public void CreateMap(){
		ClearMaps ();
		// Pages are the unlocked level count divided by seven, rounded up: 15 gives 2 full pages
		// plus 1 for the remainder, so 3.
		int mapCount = GameR.modeManager.zombieModeLevel / 7;
		if (GameR.modeManager.zombieModeLevel % 7 > 0) {
			mapCount++;
		}
		Debug.Log ("GameR.modeManager.zombieModeLevel:" + GameR.modeManager.zombieModeLevel);
		Debug.Log ("mapCount:" + mapCount + "," + mapCount % 7);
		mapSprite.gameObject.SetActive (false);
		for (int i=0; i<mapCount; i++) {
			Transform map = GameObject.Instantiate(mapSprite, mapSprite.position, mapSprite.rotation) as Transform;
			map.parent = mapSprite.parent;
			
			map.localScale = mapSprite.localScale;
			map.name = "" + i + "MapSprite";
			map.gameObject.SetActive (true);
			mapsArray.Add (map);
		}
		// Lays the new clones out in the grid right away.
		uiGrid.repositionNow = true;
		uiGrid.Reposition ();
	}
	public void ShowMapsInfo(){
		for (int i=0; i<mapsArray.Count; i++) {
			Transform map = (Transform)mapsArray[i];
			for (int j=0; j< 7; j++) {
				// Slot j of page i shows level i*7+j+1, so page index 1, slot index 2 is level 10.
				int level = i * 7 + j + 1;
				UILabel levelNum = map.FindChild("Level"+ (j + 1)).FindChild("LevelNum").GetComponent<UILabel>();
				levelNum.text = "" + level;
				UISprite levelSprite = map.FindChild("Level"+ (j + 1)).FindChild("LevelSprite").GetComponent<UISprite>();
				if(GameR.modeManager.zombieModeLevel >= level){
					levelSprite.spriteName = "LevelNormal";
					Transform starLeft = map.FindChild("Level"+ (j + 1)).FindChild("StarTrough").FindChild("StarLeft");
					Transform starMid = map.FindChild("Level"+ (j + 1)).FindChild("StarTrough").FindChild("StarMid");
					Transform starRight = map.FindChild("Level"+ (j + 1)).FindChild("StarTrough").FindChild("StarRight");
					int stars = GameR.modeManager.getStars(level);
					
					// Stars fill left to right; a value outside 0–3 leaves the stars as they were.
					switch(stars){
					case 0:
						starLeft.gameObject.SetActive(false);
						starMid.gameObject.SetActive(false);
						starRight.gameObject.SetActive(false);
						break;
					case 1:
						starLeft.gameObject.SetActive(true);
						starMid.gameObject.SetActive(false);
						starRight.gameObject.SetActive(false);
						break;
					case 2:
						starLeft.gameObject.SetActive(true);
						starMid.gameObject.SetActive(true);
						starRight.gameObject.SetActive(false);
						break;
					case 3:
						starLeft.gameObject.SetActive(true);
						starMid.gameObject.SetActive(true);
						starRight.gameObject.SetActive(true);
						break;
					}
				}else{
					levelSprite.spriteName = "LevelLock";
					map.FindChild("Level"+ (j + 1)).FindChild("StarTrough").gameObject.SetActive(false);
					Debug.Log("LevelLock");
				}
				// The selected level's sprite is blanked and the selected marker is reparented
				// onto it and centred.
				if(ZombieQModeManager.curSelectLevel == level){
					levelSprite.spriteName = "NULL";
					selected.parent = levelSprite.transform;
					selected.localPosition = Vector3.zero;
					selected.localScale = Vector3.one;
				}
			}
		}
	}
	public void LevelBtnResponse(){
		string name = BtnClick.btnName;
		if (name.Equals ("LevelSprite")) {
			// The level number is read back from the LevelNum label that ShowMapsInfo wrote next
			// to the clicked sprite.
			int level = int.Parse(UIButton.current.transform.parent.FindChild("LevelNum").GetComponent<UILabel>().text);
			if(level <= GameR.modeManager.zombieModeLevel){
				ZombieQModeManager.curSelectLevel = level;
				ShowMapsInfo();
			}
		} else if (name.Equals ("BackSprite")) {
			levelUI.SetActive(false);
			RecommandEquiped.recommandEquipedScript.ShowRecommandEquiped(true);
			ClearMaps();
		}
	}
	private void ClearMaps(){
		// The marker is moved off the pages first, since it may be a child of one and would be
		// destroyed with it.
		selected.parent = mapSprite.parent;
		for (int i=0; i<mapsArray.Count; i++) {
			GameObject.DestroyObject((((Transform)mapsArray[i]).gameObject));
		}
		mapsArray.Clear ();
	}
	#endregion
}
