/*
 * Runs the map picker: after ShowMap, Update watches which map frame the UICenterOnChild has
 * centered and either makes that map current or shows its unlock terms. Frames are named
 * FrameSpriteN with N counting from 1, while mapManager indexes from 0, so lookups use N-1 but
 * SetCurMapIndex gets N. Locked maps are bought with coins one at a time, or all together through
 * a platform payment whose callback is named as a string.
 */
using UnityEngine;

public class Map1 : MonoBehaviour {
	
	public static Map1 mapScript;
	
	public Transform mapObj;
	public Transform [] mapTrans;
	UITweener tween;
	public UICenterOnChild centerOnChild;
	
	//记录前一个状态
	public GameState preState;
	
	public UILabel curSelectedMap;
	public UILabel unlockDesc;
	
	public GameObject unlockAllMapsBtn;
	
	int curSelectedMapIndex;//当前选中进行解锁的地图
	
	// Use this for initialization
	void Awake () {
		mapScript=this;
		mapObj.gameObject.SetActive(false);
		tween=mapObj.transform.GetComponent<TweenPosition>();
	}
	
	
	
	/// <summary>
	/// centerName holds the last handled frame; ShowMap empties it so the first centered frame is
	/// processed again.
	/// </summary>
	string centerName=string.Empty;
	float preTime=1.0f;
	int movetoMapIndex=1;
	bool bFlag;
	public void CenterOn(){
	}
	
	
	// Update is called once per frame
	void Update () {
		if(GameR.gameState != GameState.MAP)return;
		// For one second after ShowMap sets preTime, the view is forced onto the current map's
		// frame (movetoMapIndex is 1-based).
		if( (Time.time-preTime < 1.0f )){
			centerOnChild.CenterOn(mapTrans[movetoMapIndex-1]);
		}
		
		if(centerOnChild.centeredObject && !centerName.Equals(centerOnChild.centeredObject.name)){
			centerName=centerOnChild.centeredObject.name;
			int index=int.Parse(centerName.Replace("FrameSprite",string.Empty));
			MapR map=GameR.mapManager.GetMapByIndex(index-1);
			if(map.active){
				unlockDesc.gameObject.SetActive(false);
				curSelectedMap.gameObject.SetActive(true);
				curSelectedMap.text=GameStringR.selectedMap+map.name;
				GameR.mapManager.SetCurMapIndex(index);
			}else{
				unlockDesc.gameObject.SetActive(true);
				// "$" becomes (N-1)*10, e.g. FrameSprite3 gives 20, and "%" becomes the map name.
				unlockDesc.text=GameStringR.unlockDescStr.Replace("$",""+(index-1)*10).Replace("%",map.name);
			}
			bFlag=true;
			
		}
	}
	
	public void ShowMap(bool bShow){
		if(bShow){
			bFlag=false;
			movetoMapIndex=GameR.mapManager.curMapIndex;
			centerName=string.Empty;
			preTime=Time.time;
			if(!Common2.bBack ){
				preState=GameR.gameState;
			}
			mapObj.gameObject.SetActive(true);
			GameR.SetGameState(GameState.MAP);
			ShowMapSelf();	
			
			
			Common2.comScript2.TweenMoveForward();
			tween.PlayForward();
		}else{
			tween.PlayReverse();
		}
	}
	
	public void ShowMapSelf(){
		int count=0;
		MapR map = null;
		 
		for(int i=0;i<GameR.mapManager.maps.Count;i++){
			map=GameR.mapManager.GetMapByIndex(i);
			Transform mapFrame=null;
			if(map.active==true){
				count++;
				// mapTrans must have an entry, with a Lock child, for every map in mapManager.
				mapFrame=mapTrans[i].FindChild("Lock");
				mapFrame.gameObject.SetActive(false);
			}else{
				Debug.Log(i);
				mapFrame=mapTrans[i].FindChild("Lock");
				UILabel label=mapFrame.FindChild("Label").GetComponent<UILabel>();
				label.text=string.Empty+map.price+GameStringR.coins;
				mapFrame.gameObject.SetActive(true);
			}
		}
		
		// The unlock-all button is hidden once two or more maps are active.
		if(count >=2)
			unlockAllMapsBtn.SetActive(false);
		else
			unlockAllMapsBtn.SetActive(true);
	}
	
	public void NextPage(){
		
	}
	
	
	//处理地图等点击按钮的回调
	public void MapBtnResponse(){
		string type = BtnClick.btnName;
		
		Debug.Log(type);
		
		switch (type) {
		case "FrameSprite1":
		case "FrameSprite2":
		case "FrameSprite3":
		case "FrameSprite4":
		case "FrameSprite5":
		case "FrameSprite6":
		case "FrameSprite7":
		case "FrameSprite8":
		case "FrameSprite9":
			// Stored 1-based because UnlockOneMapRet reads it later; tapping an active frame does
			// nothing here, as selection happens in Update.
			curSelectedMapIndex=int.Parse(type.Replace("FrameSprite",string.Empty));
			MapR map=GameR.mapManager.GetMapByIndex(curSelectedMapIndex-1);
			if(!map.active){
				//解锁该地图
				if( Shop.Buy(1,map.price)>0){
					UnlockOneMapRet();
				}
				
			}
			break;
		case "UnlockAllMaps":
			//解锁所有地图
			U3dCallAndroid.openPay(""+PAYITEM.allmaps,this.gameObject,"UnlockAllMapsRet");//通知购买到的回调
			break;
		default:
			break;
		}
		
	}
	
	
	//解锁单张地图回调
	public void UnlockOneMapRet(){
		MapR map=GameR.mapManager.GetMapByIndex(curSelectedMapIndex-1);
		map.setActive(true);
		ShowMapSelf();
		GameR.mapManager.SetCurMapIndex(curSelectedMapIndex);
		ShowMessage.msg.showMsg(GameStringR.unlockMapSuccess.Replace("$",map.name));
	}
	
	public void UnlockAllMapsRet(){
		MapR map=null;
		for(int i=0;i<GameR.mapManager.maps.Count;i++){
			map=GameR.mapManager.GetMapByIndex(i);
			map.setActive(true);
		}
		ShowMapSelf();
		ShowMessage.msg.showMsg(GameStringR.unlockAllMaps);
	}
}
