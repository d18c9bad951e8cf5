/*
 * Runs the game-mode picker: six tiles sit in a grid whose UICenterOnChild picks the centred one.
 * Each tile is wrapped in a ModeObj that scales and fades it every frame, full size when selected
 * and 0.8 otherwise. Start covers locked modes with their price and centres the grid on the
 * current mode. Each frame the centred tile's name is compared with the last one seen; on a change
 * its symbol lights and its description shows, and if the mode is active it becomes current and
 * Common1 is updated. A tile's index doubles as its GameMode value.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModeMove : MonoBehaviour {

	public Transform gridMode;
	Transform curObj;
	string curName;
	/// <summary>
	/// Carousel tiles indexed by GameMode value; Start wraps the first six, and modeSymbols must
	/// hold a matching highlight at each index.
	/// </summary>
	public List<Transform> modes = new List<Transform>();
	public List<Transform> modeSymbols = new List<Transform>();
	private ModeObj mode1, mode2, mode3, mode4, mode5, mode6;

	public UILabel modeDesc;

	public static ModeMove modeMove;
	// Use this for initialization
	void Start () {
		modeMove = this;
		mode1 = new ModeObj (modes [0]);
		mode2 = new ModeObj (modes [1]);
		mode3 = new ModeObj (modes [2]);
		mode4 = new ModeObj (modes [3]);
		mode5 = new ModeObj (modes [4]);	
		mode6 = new ModeObj (modes [5]);

		// curName is captured before the grid is recentred below, so if the centred tile changes,
		// the first Update also sees a new name and runs ChangeModeSymbol.
		curName = gridMode.GetComponent<UICenterOnChild> ().centeredObject.name;
		curObj = gridMode.GetComponent<UICenterOnChild> ().centeredObject.transform;
		ShowModes ();

		// ChangeModeSymbol2 is used here because it skips the name comparison, so the symbol,
		// description and selectIndex are set at once for the current mode.
		switch (GameR.modeManager.curMode) {
		case GameMode.CompetitiveMode:
			gridMode.GetComponent<UICenterOnChild> ().CenterOn (modes [1]);
			ChangeModeSymbol2 ();
			break;
		case GameMode.EliteMode:
			gridMode.GetComponent<UICenterOnChild> ().CenterOn (modes [5]);
			ChangeModeSymbol2 ();
			break;
		case GameMode.KnifeMode:
			gridMode.GetComponent<UICenterOnChild> ().CenterOn (modes [3]);
			ChangeModeSymbol2 ();
			break;
		case GameMode.SniperMode:
			gridMode.GetComponent<UICenterOnChild> ().CenterOn (modes [2]);
			ChangeModeSymbol2 ();
			break;
		case GameMode.TimeMode:
			gridMode.GetComponent<UICenterOnChild> ().CenterOn (modes [4]);
			ChangeModeSymbol2 ();
			break;
		case GameMode.ZombieMode:
			gridMode.GetComponent<UICenterOnChild> ().CenterOn (modes [0]);
			ChangeModeSymbol2 ();
			break;
		}
	}

	public void ShowModes()
	{
		for (int i = 0; i < modes.Count; i++) {
			Transform mode = modes[i];
			Transform lockCover = mode.FindChild("0LockCover");
			UILabel label = lockCover.FindChild("Label").GetComponent<UILabel>();
			// The tile index is cast to GameMode, so tile 2 reads the SniperMode entry; an
			// inactive mode keeps its cover visible with its price as text.
			Mode modeInfo = GameR.modeManager.getModeByType((GameMode)i);
			if(modeInfo.active)
			{
				lockCover.gameObject.SetActive(false);
			}
			else
			{
				lockCover.gameObject.SetActive(true);
				label.text = "" + modeInfo.price;
			}
		}
	}
	/// <summary>
	/// Index of the tile drawn at full size; Update shrinks and fades every other tile to 0.8.
	/// </summary>
	int selectIndex = 0;
	// Update is called once per frame
	void Update () {
		if (selectIndex == 0) {
			mode1.MovePosition(1);
		} else {
			mode1.MovePosition(0.8f);
		}

		if (selectIndex == 1) {
			mode2.MovePosition(1);
		}else{
			mode2.MovePosition(0.8f);
		}

		if (selectIndex == 2) {
			mode3.MovePosition(1);
		}else {
			mode3.MovePosition(0.8f);
		}

		if (selectIndex == 3) {
			mode4.MovePosition(1);
		}else{
			mode4.MovePosition(0.8f);
		}		
		
		if (selectIndex == 4) {
			mode5.MovePosition(1);
		}else{
			mode5.MovePosition(0.8f);
		}

		if (selectIndex == 5) {
			mode6.MovePosition(1);
		}else{
			mode6.MovePosition(0.8f);
		}

		ChangeModeSymbol();
	}

	public void ChangeModeSymbol()
	{
		// Runs only when the centred tile's name differs from the last one recorded, so tile names
		// must be unique.
		if(curName != gridMode.GetComponent<UICenterOnChild>().centeredObject.name)
		{
			for(int i = 0; i < modes.Count; i++ )
			{	
				modeSymbols[i].gameObject.SetActive(false);
				if(modes[i].name == gridMode.GetComponent<UICenterOnChild>().centeredObject.name)
				{
					modeSymbols[i].gameObject.SetActive(true);
					Mode mode = GameR.modeManager.getModeByType((GameMode)i);

					selectIndex = i;

					// A locked mode is still highlighted and described, but the current mode stays
					// as it was.
					if(mode.active)
					{
						switch (i) {
						case 0:
							GameR.modeManager.setCurMode(GameMode.ZombieMode);
							Common1.comScript1.UpdateCommon1();
							break;
						case 1:
							GameR.modeManager.setCurMode(GameMode.CompetitiveMode);
							Common1.comScript1.UpdateCommon1();
							break;
						case 2:
							GameR.modeManager.setCurMode(GameMode.SniperMode);
							Common1.comScript1.UpdateCommon1();
							break;
						case 3:
							GameR.modeManager.setCurMode(GameMode.KnifeMode);
							Common1.comScript1.UpdateCommon1();
							break;
						case 4:
							GameR.modeManager.setCurMode(GameMode.TimeMode);
							Common1.comScript1.UpdateCommon1();
							break;
						case 5:
							GameR.modeManager.setCurMode(GameMode.EliteMode);
							Common1.comScript1.UpdateCommon1();
							break;
						default:
							break;
						}
					}

					modeDesc.text = mode.desc;
				}
			}

			// Recording the name makes later frames skip this work until the centring changes
			// again.
			curName = gridMode.GetComponent<UICenterOnChild>().centeredObject.name;
			curObj = gridMode.GetComponent<UICenterOnChild>().centeredObject.transform;  
		}
	}

	public void ChangeModeSymbol2()
	{

			// Same selection work as ChangeModeSymbol but unconditional, and it leaves curName
			// untouched.
			for(int i = 0; i < modes.Count; i++ )
			{	
				modeSymbols[i].gameObject.SetActive(false);
				if(modes[i].name == gridMode.GetComponent<UICenterOnChild>().centeredObject.name)
				{
					modeSymbols[i].gameObject.SetActive(true);
					Mode mode = GameR.modeManager.getModeByType((GameMode)i);
					
					selectIndex = i;
					
					if(mode.active)
					{
						switch (i) {
						case 0:
							GameR.modeManager.setCurMode(GameMode.ZombieMode);
							Common1.comScript1.UpdateCommon1();
							break;
						case 1:
							GameR.modeManager.setCurMode(GameMode.CompetitiveMode);
							Common1.comScript1.UpdateCommon1();
							break;
						case 2:
							GameR.modeManager.setCurMode(GameMode.SniperMode);
							Common1.comScript1.UpdateCommon1();
							break;
						case 3:
							GameR.modeManager.setCurMode(GameMode.KnifeMode);
							Common1.comScript1.UpdateCommon1();
							break;
						case 4:
							GameR.modeManager.setCurMode(GameMode.TimeMode);
							Common1.comScript1.UpdateCommon1();
							break;
						case 5:
							GameR.modeManager.setCurMode(GameMode.EliteMode);
							Common1.comScript1.UpdateCommon1();
							break;
						default:
							break;
						}
					}
					
					modeDesc.text = mode.desc;
				}
			}
	}
}

public class ModeObj
{
	private Transform mode;

	public ModeObj(Transform mode)
	{
		this.mode = mode;
	}

	public void MovePosition(float per)
	{
			// A value below 0.1 only lifts the alpha to 0.1 and leaves the scale as it was; for
			// 0.8 both scale and alpha become 0.8.
			if(per < 0.1f)
		{
			per = 0.1f;
		}
		else{
		mode.localScale = per * Vector3.one;
		}
		mode.GetComponent<UISprite> ().alpha = per;
	}
}
