/*
 * Runs an equipment screen with a gun list and a prop list, each paged eight cells at a time, a
 * detail panel for the selected entry, and a summary of the equipped main gun, sub gun and five
 * prop slots. ShowEquip(true) opens the screen, and EquipBtnResponse handles every click by
 * reading the static BtnClick.btnName. listType, wpArray, the page indexes and the selection
 * indexes are shared between methods: ShowGunsList or ShowPropsList must run before ShowSelectGun
 * or ShowSelectProp, which read what the list set. Start must run first, because the sizing
 * factors, the tween and equipScript are set there.
 */
using UnityEngine;
using System.Collections;

public class Equip : MonoBehaviour
{
	public GameObject equipObj;
	public UISprite mainGun;
	public UISprite subGun;
	public Transform[] props;
	/// <summary>
	/// Set in Start as the ratio of mainGun's on-screen size to the AK47 atlas sprite's pixel size.
	/// Every icon is sized as atlas size times this ratio: a 200-wide mainGun over a 100-pixel AK47
	/// gives 2, so a 60-pixel sprite is drawn 120 wide.
	/// </summary>
	private float wpScaleX;
	private float wpScaleY;
	private int rWpIndex = -1;
	/// <summary>
	/// The gun page, counted from 1. Cell i (1 to 8) shows wpArray[(i-1)+(pageIndex-1)*8].
	/// </summary>
	private int pageIndex = 1;
	/// <summary>
	/// ShowGunsList sets this to 0 and ShowPropsList sets it to 1, so the arrow and cell clicks act
	/// on whichever list was drawn last.
	/// </summary>
	public int listType = 0;//0 for gun, 1for prop

	public GameObject[] mainGunStars;
	public GameObject[] subGunStars;
	public Transform guns;
	public UILabel pages;
	/// <summary>
	/// The weapon-index table last passed to ShowGunsList. selectGunIndex is a position in this
	/// table, not a weapon index.
	/// </summary>
	private int[] wpArray;
	/// <summary>
	/// Rounded-up page total of wpArray: 20 entries give 3, and an empty table gives 0.
	/// </summary>
	private int pageCount;
	/// <summary>
	/// Position in wpArray across all pages, not the cell number: Cell3 on page 2 gives 10.
	/// </summary>
	private int selectGunIndex;
	
	public UILabel mgLabel;
	public UILabel sgLabel;
	
	public Transform propsObj;
	public UILabel propPages;
	private int propPageIndex = 1;
	private int propPageCount;
	private int selectPropIndex;
	/// <summary>
	/// Resolved by ShowSelectProp from propClassify and selectPropIndex. Prop buy and equip use it,
	/// so ShowSelectProp must have run for the current class.
	/// </summary>
	private PropR selectProp;
	private PropsClassify propClassify = PropsClassify.Armor;
	
	public UILabel gunName;
	public UILabel gunPrice;
	public GameObject[] stars;
	public UISlider dmageSlider;
	public UISprite selectGun;
	public UILabel damage;
	public UILabel frate;
	public UILabel reload;
	public UILabel clips;
	public UILabel clipSize;
	public GameObject equipBtn;
	public GameObject buyBtn;
	public GameObject upgradeBtn;
	public GameObject equiped;
	
	public GameObject propEquipBtn;
	
	public UILabel propCount;
	public UILabel propDesc;
	public UILabel propName;
	public UILabel propPrice;
	public UISprite propSprite;
	/// <summary>
	/// The TweenPosition on equipObj. It is played forward to show the screen and reversed to hide
	/// it.
	/// </summary>
	private UITweener tween;
	
	/// <summary>
	/// The game state from before the screen opened. It is not overwritten while Common2.bBack is
	/// true.
	/// </summary>
	public GameState preState;
	public Transform shengjiEf;
	
	/// <summary>
	/// Static, so the log line prints only on the first show for all instances in the run.
	/// </summary>
	private static bool bShowAds = false;
	
	public static Equip equipScript;
    void Start()
    {
		equipScript = this;
        equipObj.SetActive(false);
		// Reads the AK47 atlas sprite once, before any list or summary uses the factors.
		wpScaleX = mainGun.localSize.x / mainGun.atlas.GetSprite("AK47").width;
		wpScaleY = mainGun.localSize.y / mainGun.atlas.GetSprite("AK47").height;
		
		tween = equipObj.transform.GetComponent<TweenPosition>();
    }

    void Update()
    {
		
    }
	
	public void ShowEquip(bool bShow)
	{
		// Order matters: modes that force a weapon equip it before ShowEquiped reads the
		// selections. ShowGunsList then fills wpArray before ShowSelectGun indexes it.
		if (bShow)
		{
			if (!bShowAds)
			{
				bShowAds = true;
				Debug.Log("ShowAdsFromShowEquip");
			}
			// Reopening while Common2.bBack is set keeps the earlier preState instead of recording
			// EQUIP or another screen's state.
			if (!Common2.bBack)
			{
				preState = GameR.gameState;
			}
			if (GameR.modeManager.curMode == GameMode.KnifeMode)
			{
				GameR.weaponManager.EquipKnifeWp();
			}
			else if (GameR.modeManager.curMode == GameMode.SniperMode)
			{
				GameR.weaponManager.EquipSniperWp();
			}
			
			GameR.SetGameState(GameState.EQUIP);
			equipObj.SetActive(true);
			
			// Must come before ShowGunsList, which draws whatever page pageIndex names.
			pageIndex = 1;
			selectGunIndex = 0;
			ShowEquiped();
			
			ShowGunsList(WeaponManagerR.wpAll);
			ShowSelectGun();
			
			
			tween.PlayForward();
			Common2.comScript2.TweenMoveForward();
		}
		else
		{
			// Hiding only reverses the tween. equipObj stays active and the game state is not
			// restored here.
			tween.PlayReverse();
		}
	}
	
	/// <summary>
	/// Opens the screen on the props of one class.
	/// </summary>
	public void ShowEquip(PropsClassify pc)
	{
		// ShowEquip(true) first draws the gun list. The prop calls after it switch listType to 1,
		// so the prop list is what remains on screen.
		ShowEquip(true);
		propClassify = pc;
		propPageIndex = 1;
		selectPropIndex = 0;
		ShowPropsList();
		ShowSelectProp();
	}
	
	/// <summary>
	/// The weapon tab is this screen's gun list; ShowEquip(bool) alone shows or hides the screen.
	/// </summary>
	public void ShowWeapon(bool bShow)
	{
		if (bShow)
		{
			ShowWeapon(QWPType.ALLWP);
		}
	}
	
	/// <summary>
	/// Opens the screen on the guns of one type, in QWPType order of WeaponManagerR's tables.
	/// </summary>
	public void ShowWeapon(QWPType qType)
	{
		// Indexed by the integer value of qType, so the order must match QWPType and that value
		// must be 0 to 7. ShowEquip(true) first resets to page 1 with selection 0, so the first
		// gun of the chosen table is selected.
		int[][] tables = {WeaponManagerR.wpAll, WeaponManagerR.wpHeavyMachineGunIndex, WeaponManagerR.wpRifleIndex,
			WeaponManagerR.wpShotgunIndex, WeaponManagerR.wpSniperIndex, WeaponManagerR.wpHandgunIndex,
			WeaponManagerR.mainGunIndex, WeaponManagerR.subGunIndex};
		ShowEquip(true);
		ShowGunsList(tables[(int)qType]);
		ShowSelectGun();
	}
	
	public void EquipBtnResponse()
	{
		string btnName = BtnClick.btnName;		
		if ("LeftButton" == btnName)
		{
			if (listType == 0)
			{
				// Clamped at page 1, so pressing left on the first page only redraws it.
				pageIndex --;
				if (pageIndex < 1)
				{
					pageIndex = 1;
				}
				ShowGunsList(wpArray);
			}
			else
			{
				propPageIndex --;
				if (propPageIndex < 1)
				{
					propPageIndex = 1;
				}
				ShowPropsList();
			}
		}
		else if ("RigthButton" == btnName)
		{
			if (listType == 0)
			{
				pageIndex ++;
				// Clamped at the last page: with 20 guns (3 pages), pressing right on page 3 stays
				// on 3.
				if (pageIndex >= pageCount)
				{
					pageIndex = pageCount;
				}
				ShowGunsList(wpArray);
			}
			else
			{
				propPageIndex ++;
				if (propPageIndex >= propPageCount)
				{
					propPageIndex = propPageCount;
				}
				
				ShowPropsList();
			}
		}
		else if (btnName != null && btnName.Length == 5 && btnName.StartsWith("Cell") && btnName[4] >= '1' && btnName[4] <= '8')
		{
			int index = int.Parse(btnName.Replace("Cell", string.Empty));
			if (listType == 0)
			{
				// Turns the cell number into an absolute position: Cell5 on page 3 gives 4 + 16 =
				// 20.
				selectGunIndex = (index - 1) + (pageIndex - 1) * 8;
				ShowSelectGun();
			}
			else
			{
				selectPropIndex = (index - 1) + (propPageIndex - 1) * 8;
				ShowSelectProp();
			}    
		}
		else if ("BuySprite" == btnName)
		{
			// check wallet
			if (listType == 0)
			{
                WeaponR curGun = GameR.weaponManager.GetWeapon(wpArray[selectGunIndex]);
                // A positive return from Shop.Buy is taken as a paid purchase. The gun is then
                // activated and equipped at once, and both the detail panel and the summary are
                // redrawn.
                if(Shop.Buy(1,curGun.price) > 0)
                {
                    curGun.setActive(true, false);
					GameR.weaponManager.EquipeGun(wpArray[selectGunIndex]);
                    ShowSelectGun();
                    ShowEquiped();
					GameSoundResR.gameSoundRes.PlayEquip();
                }
			}
			else
			{
				if(Shop.Buy(1, selectProp.price) > 0)
				{
					GameR.propManager.EquipProp(selectProp );
					// Buying a prop equips it and adds exactly one to its count.
					selectProp.setCount(selectProp.count + 1, false);
					ShowSelectProp();
					ShowEquiped();
					GameSoundResR.gameSoundRes.PlayEquip();
				}              
			}
			
		}
		else if ("UpdateSprite" == btnName)
		{
		    WeaponR curGun = GameR.weaponManager.GetWeapon(wpArray[selectGunIndex]);
			// Level 5 is the cap and matches the five stars and the 0.2-per-level slider. An
			// upgrade costs 20% of the price, truncated: 1234 costs 246.
			if (curGun.LV >= 5)
			{
				ShowMessage.msg.showMsg(GameStringR.maxedLevel);
				return;
			}
			//check wallet
			if(Shop.Buy(1,(int)(curGun.price * 0.2f)) > 0)
			{
				curGun.setLV(curGun.LV + 1, false);
				ShowSelectGun();
				GameSoundResR.gameSoundRes.PlayUpgrade();
				
		        // The effect copy is parented to equipObj at local origin with unit scale, so it
		        // appears at the panel's centre. The local named transform hides the inherited
		        // property inside this block.
		        Transform transform = Instantiate(shengjiEf) as Transform;
		        transform.parent = equipObj.transform;
				transform.localPosition = Vector3.zero;
		        transform.localScale = Vector3.one;
			}
		}
		else if ("EquipSprite" == btnName)
		{
			if (listType == 0)
			{
				GameR.weaponManager.EquipeGun(wpArray[selectGunIndex]);
				ShowSelectGun();
				ShowEquiped();
			}
			else
			{
				GameR.propManager.EquipProp(selectProp);
				ShowSelectProp();
				ShowEquiped();
			}
			GameSoundResR.gameSoundRes.PlayEquip();
		}
		else if ("MainWeaponSprite" == btnName)
		{			
			// Resets paging to the main-gun table and turns the pager back on, since XSprite may
			// have hidden it.
			pageIndex = 1;
			selectGunIndex = 0;
			ShowEquiped();
			
			ShowGunsList(WeaponManagerR.mainGunIndex);
			ShowSelectGun();
			pages.transform.parent.gameObject.SetActive(true);
		}
		else if ("SubWeapoinSprite" == btnName)
		{
			pageIndex = 1;
			selectGunIndex = 0;
			ShowEquiped();
			
			ShowGunsList(WeaponManagerR.subGunIndex);
			ShowSelectGun();
			pages.transform.parent.gameObject.SetActive(true);
		}
		else if (btnName != null && btnName.Length == 11 && btnName.StartsWith("ItemSprite") && btnName[10] >= '1' && btnName[10] <= '5')
		{
			int index = int.Parse(btnName.Replace("ItemSprite", string.Empty));
			// ItemSprite1 to 5 map to Armor, Gloves, Decoy, Medical and Grenade in that order. The
			// length check limits the parsed number to 1 to 5, so every case sets a class.
			switch(index)
			{
			case 1:
				propClassify = PropsClassify.Armor;
				break;
			case 2:
				propClassify = PropsClassify.Gloves;
				break;
			case 3:
				propClassify = PropsClassify.Decoy;
				break;
			case 4:
				propClassify = PropsClassify.Medical;
				break;
			case 5:
				propClassify = PropsClassify.Grenade;
				break;
			}
			propPageIndex = 1;
			selectPropIndex = 0;
			ShowEquiped();
			ShowPropsList();
			ShowSelectProp();
		} 
		else if ("XSprite" == btnName)
		{
			// Hides both pagers. ShowGunsList, ShowPropsList and the weapon-slot buttons turn them
			// on again.
			pages.transform.parent.gameObject.SetActive(false);
			propPages.transform.parent.gameObject.SetActive(false);
		}
		else if ("BuyClips" == btnName)
		{
			WeaponR weapon = GameR.weaponManager.GetWeapon(wpArray[selectGunIndex]);
			// Clips can be bought only for an owned weapon.
			if (!weapon.active)
			{
				ShowMessage.msg.showMsg(GameStringR.cantBuyBullet);
				return;
			}
			
			int price = weapon.getClipPrice();
			// Weapon index 11 gets clips free while it holds 5 or fewer. The positive count
			// returned by Shop.Buy is added to the clip total.
			if (wpArray[selectGunIndex] == 11 && weapon.clips <= 5)
			{
				price = 0;
			}
			int count = Shop.Buy(5, price);
			if (count > 0 )
			{
				weapon.setClips(weapon.clips + count, false);
				ShowSelectGun();
				GameR.gameSoundRes.PlayBuyBullet();
			}
		}
	}
	
	/// <summary>
	/// Sets both gun sprites, then fills the five prop slots in this order: medical, decoy,
	/// grenade, gloves, armor. A slot with a count above 0 hides its "no" child and shows
	/// "X&lt;count&gt;" with the item sprite; otherwise only "no" shows.
	/// </summary>
	public void ShowEquiped()
	{
		mainGun.spriteName = GameR.weaponManager.GetWeapon(PlayerRManager.player.curSelectedMainGun).spriteName;
		subGun.spriteName = GameR.weaponManager.GetWeapon(PlayerRManager.player.curSelectedSubGun).spriteName;

		
		Transform txt = props[0].FindChild("no");
		UILabel num = (UILabel)props[0].FindChild("Num").GetComponent<UILabel>();
		UISprite prop = props[0].FindChild("prop").GetComponent<UISprite>();
		PropR item = GameR.propManager.getMedical();
		if (item.count > 0)
		{
			txt.gameObject.SetActive(false);
			num.gameObject.SetActive(true);
			num.text = "X" + item.count;
			prop.gameObject.SetActive(true);
			prop.spriteName = item.spriteName;
		}
		else
		{
			txt.gameObject.SetActive(true);
			num.gameObject.SetActive(false);
			prop.gameObject.SetActive(false);
		}
		
		
		txt = props[1].FindChild("no");
		num = (UILabel)props[1].FindChild("Num").GetComponent<UILabel>();
		prop = props[1].FindChild("prop").GetComponent<UISprite>();
		item = GameR.propManager.getDecoy();
		if (item.count > 0)
		{
			txt.gameObject.SetActive(false);
			num.gameObject.SetActive(true);
			num.text = "X" + item.count;
			prop.gameObject.SetActive(true);
			prop.spriteName = item.spriteName;
		}
		else
		{
			txt.gameObject.SetActive(true);
			num.gameObject.SetActive(false);
			prop.gameObject.SetActive(false);
		}
		
		
		txt = props[2].FindChild("no");
		num = (UILabel)props[2].FindChild("Num").GetComponent<UILabel>();
		prop = props[2].FindChild("prop").GetComponent<UISprite>();
		item = GameR.propManager.getCurSelectedGrenades();
		if (item.count > 0)
		{
			txt.gameObject.SetActive(false);
			num.gameObject.SetActive(true);
			num.text = "X" + item.count;
			prop.gameObject.SetActive(true);
			prop.spriteName = item.spriteName;
		}
		else
		{
			txt.gameObject.SetActive(true);
			num.gameObject.SetActive(false);
			prop.gameObject.SetActive(false);
		}
		
		
		txt = props[3].FindChild("no");
		num = (UILabel)props[3].FindChild("Num").GetComponent<UILabel>();
		prop = props[3].FindChild("prop").GetComponent<UISprite>();
		item = GameR.propManager.getCurSelectedGloves();
		if (item.count > 0)
		{
			txt.gameObject.SetActive(false);
			num.gameObject.SetActive(true);
			num.text = "X" + item.count;
			prop.gameObject.SetActive(true);
			prop.spriteName = item.spriteName;
		}
		else
		{
			txt.gameObject.SetActive(true);
			num.gameObject.SetActive(false);
			prop.gameObject.SetActive(false);
		}
		
		
		txt = props[4].FindChild("no");
		num = (UILabel)props[4].FindChild("Num").GetComponent<UILabel>();
		prop = props[4].FindChild("prop").GetComponent<UISprite>();
		item = GameR.propManager.getCurSelectedArmor();
		if (item.count > 0)
		{
			txt.gameObject.SetActive(false);
			num.gameObject.SetActive(true);
			num.text = "X" + item.count;
			prop.gameObject.SetActive(true);
			prop.spriteName = item.spriteName;
		}
		else
		{
			txt.gameObject.SetActive(true);
			num.gameObject.SetActive(false);
			prop.gameObject.SetActive(false);
		}

		// Index 13 is handled as an empty main slot: stars hidden, sprite cleared and the label
		// switched. Any other index is resized from the sprite name set above.
		if (PlayerRManager.player.curSelectedMainGun != 13)
		{
			mainGun.width = (int) (wpScaleX * mainGun.atlas.GetSprite(mainGun.spriteName).width);
			mainGun.height = (int) (wpScaleY * mainGun.atlas.GetSprite(mainGun.spriteName).height);

			int gunLV = GameR.weaponManager.GetWeapon(PlayerRManager.player.curSelectedMainGun).LV;
			// Lights one star per level: LV 3 turns stars 0 to 2 on and 3 to 4 off. Both star
			// arrays need at least five entries.
			for (int i = 0; i < 5; ++i)
			{
				if (i < gunLV)
				{
					mainGunStars[i].SetActive(true);
				}
				else
				{
					mainGunStars[i].SetActive(false);
				}
			}
			mainGunStars[0].transform.parent.gameObject.SetActive(true);
			mgLabel.text = "主武器";
		}
		else
		{
			mainGunStars[0].transform.parent.gameObject.SetActive(false);
			mainGun.spriteName = string.Empty;
			mgLabel.text = "无主武器";
		}
		
		// Same rule for the sub gun: index 13 clears the slot.
		if (PlayerRManager.player.curSelectedSubGun != 13)
		{
			subGun.width = (int) (wpScaleX * subGun.atlas.GetSprite(subGun.spriteName).width);
			subGun.height = (int) (wpScaleY * subGun.atlas.GetSprite(subGun.spriteName).height);
			int gunLV = GameR.weaponManager.GetWeapon(PlayerRManager.player.curSelectedSubGun).LV;
			for (int i = 0; i < 5; ++i)
			{
				if (i < gunLV)
				{
					subGunStars[i].SetActive(true);
				}
				else
				{
					subGunStars[i].SetActive(false);
				}
			}
			subGunStars[0].transform.parent.gameObject.SetActive(true);
			sgLabel.text = "副武器";
		}
		else
		{
			subGunStars[0].transform.parent.gameObject.SetActive(false);
			subGun.spriteName = string.Empty;
			sgLabel.text = "无副武器";
		}
	}
	
	
	
	public void UpdatePropsList()
	{
		
		
		
	}
	
	/// <summary>
	/// Armor, gloves and grenades come as lists. Decoy and medical are a single item, shown only in
	/// the first cell of page 1.
	/// </summary>
	public void ShowPropsList()
	{
		propPages.transform.parent.gameObject.SetActive(true);
		pages.transform.parent.gameObject.SetActive(false);
		listType = 1;
		ArrayList wp = null;
		PropR item = null;
		switch(propClassify)
		{
		case PropsClassify.Armor:
			wp = GameR.propManager.getArmors();
			break;
		case PropsClassify.Decoy:
			item = GameR.propManager.getDecoy();
			break;
		case PropsClassify.Gloves:
			wp = GameR.propManager.getGloves();
			break;
		case PropsClassify.Grenade:
			wp = GameR.propManager.getGrenades();
			break;
		case PropsClassify.Medical:
			item = GameR.propManager.getMedical();
			break;
		}

		for (int i = 1; i <= 8; ++i)
		{
			Transform cell = propsObj.FindChild("Cell" + i);
			UISprite gun = cell.FindChild("prop").GetComponent<UISprite>();
			// Same cell-to-position formula as the gun list, using propPageIndex.
			int index = (i - 1) + (propPageIndex-1) * 8;
			if (wp != null)
			{
				if (index < wp.Count)
				{
					cell.gameObject.SetActive(true);
					item = (PropR)wp[index];
					gun.spriteName = item.spriteName;
				}
				else
				{
					cell.gameObject.SetActive(false);
				}
			}
			else
			{
				// For a single-item class only position 0 shows, so one page and one cell.
				if (index < 1)
				{
					cell.gameObject.SetActive(true);
					gun.spriteName = item.spriteName;
				}
				else
				{
					cell.gameObject.SetActive(false);
				}
			}
			// Runs for hidden cells too, sizing them from whatever sprite name they already hold.
			gun.width = (int) (wpScaleX * gun.atlas.GetSprite(gun.spriteName).width);
			gun.height = (int) (wpScaleY * gun.atlas.GetSprite(gun.spriteName).height);
		}
		if (wp != null)
		{
			// Rounded-up page count: 17 props give 2 + 1 = 3. Single items always give 1.
			propPageCount = wp.Count / 8 + (wp.Count % 8 > 0  ? 1 : 0);
		}
		else
		{
			propPageCount = 1;
		}
		propPages.text = string.Empty + propPageIndex +  "/" + propPageCount ;	
	}
	
	/// <summary>
	/// Stores the table for later selection and paging. Callers must set pageIndex first, because
	/// it is not reset here.
	/// </summary>
	public void ShowGunsList(int[] gunIndexs)
	{
		propPages.transform.parent.gameObject.SetActive(false);
		pages.transform.parent.gameObject.SetActive(true);
		listType = 0;
		wpArray = gunIndexs;
		
		for (int i = 1; i <= 8; ++i)
		{
			Transform cell = guns.FindChild("Cell" + i);
			UISprite gun = cell.FindChild("gun").GetComponent<UISprite>();
			int index = (i - 1) + (pageIndex-1) * 8;
			if (index < gunIndexs.Length)
			{
				cell.gameObject.SetActive(true);
				gun.spriteName = GameR.weaponManager.GetWeapon(gunIndexs[index]).spriteName;
			}
			else
			{
				cell.gameObject.SetActive(false);
			}
		}
		
		// Rounded-up page total: 20 guns give 2 + 1 = 3, shown as "1/3" on the first page.
		pageCount = gunIndexs.Length / 8 + (gunIndexs.Length % 8 > 0  ? 1 : 0);
		pages.text = string.Empty + pageIndex +  "/" + pageCount ;	
	
	}
	
	public void ShowSelectGun()
	{
		// Requires wpArray from ShowGunsList, with selectGunIndex inside its bounds.
		WeaponR gun = GameR.weaponManager.GetWeapon(wpArray[selectGunIndex]);
		gunName.text = gun.name;
		gunPrice.text = string.Empty + gun.price;
		
		for (int i = 0; i < 5; ++i)
		{
			if (i < gun.LV)
			{
				stars[i].SetActive(true);
			}
			else
			{
				stars[i].SetActive(false);
			}
			
		}
		// 0.2 per level fills the slider at the LV 5 cap: LV 2 gives 0.4.
		dmageSlider.value = 0.2f * gun.LV;
		selectGun.spriteName = gun.spriteName;

		damage.text = string.Empty + gun.attackPower;
		selectGun.width = (int) (wpScaleX * selectGun.atlas.GetSprite(selectGun.spriteName).width);
		selectGun.height = (int) (wpScaleY * selectGun.atlas.GetSprite(selectGun.spriteName).height);
		
		// Knives hide the clip size, fire rate, reload and clip rows, because none of them apply.
		if (GameR.weaponManager.isKnife(wpArray[selectGunIndex]))
		{
			clipSize.transform.parent.gameObject.SetActive(false);
			frate.transform.parent.gameObject.SetActive(false);
			reload.transform.parent.gameObject.SetActive(false);
			clips.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			clipSize.transform.parent.gameObject.SetActive(true);
			clipSize.text = string.Empty + gun.bulletsPerClip;
			frate.transform.parent.gameObject.SetActive(true);
			reload.transform.parent.gameObject.SetActive(true);
			clips.transform.parent.gameObject.SetActive(true);
			frate.text = string.Empty + gun.FRATES+"S";
			reload.text = string.Empty + gun.RELOAD+"S";
			clips.text = string.Empty + gun.clips;
			
		}

		// An owned gun shows upgrade and hides buy and price; equip shows unless it is already
		// equipped. An unowned gun shows only buy and its price.
		if (gun.active)
		{
			if (GameR.weaponManager.CheckCurGunEquiped(wpArray[selectGunIndex]))
			{
				equipBtn.SetActive(false);
			}
			else
			{
				equipBtn.SetActive(true);
			}
			upgradeBtn.SetActive(true);
			buyBtn.SetActive(false);
		
			gunPrice.parent.gameObject.SetActive(false);
		}
		else
		{
			equipBtn.SetActive(false);
			upgradeBtn.SetActive(false);
			buyBtn.SetActive(true);
			gunPrice.parent.gameObject.SetActive(true);
		}
		
		if (GameR.weaponManager.CheckCurGunEquiped(wpArray[selectGunIndex]))
		{
			equiped.SetActive(true);
		}
		else
		{
			equiped.SetActive(false);
		}
		
	}
	
	public void ShowSelectProp()
	{
		// Decoy and medical ignore selectPropIndex, because each is a single item.
		switch(propClassify)
		{
		case PropsClassify.Armor:
			selectProp = GameR.propManager.getArmor(selectPropIndex);
			break;
		case PropsClassify.Decoy:
			selectProp = GameR.propManager.getDecoy();
			break;
		case PropsClassify.Gloves:
			selectProp = GameR.propManager.getGlove(selectPropIndex);
			break;
		case PropsClassify.Grenade:
			selectProp = GameR.propManager.getGrenade(selectPropIndex);
			break;
		case PropsClassify.Medical:
			selectProp = GameR.propManager.getMedical();
			break;
		}
	
		if (GameR.propManager.IfEquipThisProp(selectProp))
		{
			propEquipBtn.SetActive(false);
		}
		else
		{
			propEquipBtn.SetActive(true);
		}
		
		// Checked after the equip test so that a zero count hides the button even when the prop is
		// not equipped.
		if (selectProp.count <= 0)
		{
			propEquipBtn.SetActive(false);
			Debug.Log("count");
		}
		
		propCount.text = string.Empty + selectProp.count;
		propDesc.text = string.Empty + selectProp.desc;
		propName.text = selectProp.name;
		propPrice.text = string.Empty + selectProp.price;
		propSprite.spriteName = selectProp.spriteName;
		
	}
}
