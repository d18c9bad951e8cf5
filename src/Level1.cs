/*
 * Drives the zombie-mode level picker. Levels are grouped into chapters of six, and one of three
 * layout objects, chosen by chapter index modulo three, shows a chapter's six slots. Opening the
 * panel switches to LEVEL and redraws. Button callbacks read BtnClick.btnName to page chapters or
 * pick a level, which hands off to LevelInfo.
 */
using UnityEngine;

public class Level1 : MonoBehaviour {
	
	public static Level1 level1Script;
	public GameObject level1Obj;
	public GameObject[] levels;
	public int curChapter = 1;
	public UILabel chapterLabel;
	public int chapterCount = 1;
	int oneChapterCount = 6;
	
	UITweener tween;
	
	//记录前一个状态
	public GameState preState;
	
	public Transform levelEf;
	
	// Use this for initialization
	void Start () {
		level1Script=this;
		level1Obj.SetActive(false);
		
		tween=level1Obj.GetComponent<TweenPosition>();
		
		// Chapter index of the highest unlocked level, e.g. zombieModeLevel 8 gives (8-1)/6 = 1,
		// the chapter holding levels 7 to 12.
		curChapter=(GameR.modeManager.zombieModeLevel-1)/oneChapterCount;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//显示关数据
	public void ShowLevel(bool bShow){
		if(bShow ){
			// While Common2.bBack is set, the previously recorded preState is left unchanged.
			if(!Common2.bBack ){
				preState=GameR.gameState;
			}
			level1Obj.SetActive(true);
			GameR.SetGameState(GameState.LEVEL);
			// Highest chapter index reachable with Next; it is only refreshed here, so paging
			// relies on the panel having been opened first.
			chapterCount=(GameR.modeManager.zombieModeLevel-1)/6;
			ShowLevel((curChapter)%3);
			
			level1Obj.SetActive(true);
			
			tween.PlayForward();
			Common2.comScript2.TweenMoveForward();
			
			//下个状态显示，隐藏当前状态。因为这两个脚本都会订阅回调
			Invoke("HideCommon1Delay",0.5f);
			
		}else{
			tween.PlayReverse();
			Common1.comScript1.common1.SetActive(true);
		}
	}
	
	public void HideCommon1Delay(){
		Common1.comScript1.common1.SetActive(false);
	}
	
	public void ShowLevel(int map){
		
		for(int i=0;i<levels.Length;i++){
			levels[i].SetActive(false);
		}
		// map is curChapter % 3, so levels needs at least three entries, each with children Level1
		// to Level6.
		levels[map].SetActive(true);
		
		for(int i=0;i<oneChapterCount;i++){
			// 1-based level number of slot i, e.g. chapter 1, slot 2 gives 1*6+2+1 = 9.
			int curLevel=curChapter * oneChapterCount +i+1;
			Transform levelFrame=levels[map].transform.FindChild("Level"+(i+1));
			
			UISprite frame=levelFrame.GetComponent<UISprite>();
			UISprite star1=frame.transform.FindChild("star1").GetComponent<UISprite>();
			UISprite star2=frame.transform.FindChild("star2").GetComponent<UISprite>();
			UISprite star3=frame.transform.FindChild("star3").GetComponent<UISprite>();
			Transform starbg=frame.transform.FindChild("starbg");
			UILabel level=frame.transform.FindChild("LV").GetComponent<UILabel>();
			
			if(curLevel <= GameR.modeManager.zombieModeLevel){//已通关
				frame.spriteName="levelpassed";
				
				int stars=GameR.modeManager.getStars(curLevel);
				// A star count outside 0 to 3 matches no case and leaves the star objects as they
				// were.
				switch(stars){
				case 0:
					star1.gameObject.SetActive(false);
					star2.gameObject.SetActive(false);
					star3.gameObject.SetActive(false);
					break;
				case 1:
					star1.gameObject.SetActive(true);
					star2.gameObject.SetActive(false);
					star3.gameObject.SetActive(false);
					break;
				case 2:
					star1.gameObject.SetActive(true);
					star2.gameObject.SetActive(true);
					star3.gameObject.SetActive(false);
					break;
				case 3:
					star1.gameObject.SetActive(true);
					star2.gameObject.SetActive(true);
					star3.gameObject.SetActive(true);
					break;
				}
				starbg.gameObject.SetActive(true);
			}else{
				frame.spriteName="levelnopass";
				
				star1.gameObject.SetActive(false);
				star2.gameObject.SetActive(false);
				star3.gameObject.SetActive(false);
				starbg.gameObject.SetActive(false);
			}
			
			// The selected level overrides the passed sprite, and the shared levelEf marker is
			// reparented onto this slot with zero offset and unit scale.
			if(curLevel==ZombieQModeManager.curSelectLevel){
				frame.spriteName="levelselected";
				
				levelEf.parent=frame.transform;
				levelEf.localPosition=Vector3.zero;
				levelEf.localScale=Vector3.one;
			}
			
			level.text=""+(curLevel);
		}
		
		chapterLabel.text=""+(curChapter+1);
	}
	
	public void LevelBtnResponse(){
		string type = BtnClick.btnName;
		
		switch (type) {
		case("Pre"):
			if(curChapter<=0 ){
				return;
			}
			curChapter--;
			ShowLevel((curChapter)%3);
			tween.ResetToBeginning();
			tween.PlayForward();
			break;
		case("Next"):
			// chapterCount is the last chapter index, so Next stops on the chapter holding the
			// highest unlocked level.
			if(curChapter >= chapterCount){
				return;
			}
			curChapter++;
			ShowLevel((curChapter)%3);
			tween.ResetToBeginning();
			tween.PlayForward();
			break;
		case "Level1":
		case "Level2":
		case "Level3":
		case "Level4":
		case "Level5":
		case "Level6":
			// Slot digit plus chapter offset, e.g. Level3 in chapter 1 gives 3+6 = 9; levels above
			// zombieModeLevel are ignored, but the chapter is still redrawn.
			int sel=int.Parse(type.Replace("Level",string.Empty))+oneChapterCount*curChapter;
			Debug.Log("level:"+sel);
			if(sel <= GameR.modeManager.zombieModeLevel){
				ZombieQModeManager.curSelectLevel=sel;
				LevelInfo.levelInfoUIScript.ShowLevelInfo();
			}
			ShowLevel((curChapter)%3);
			break;
		default:
			break;
		}
		
	}
}
