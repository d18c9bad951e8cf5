/*
 * Hosts the tabbed panel for weapons, equipment, the shop and attributes. Buttons report through
 * BtnClick.btnName; names that are not special actions go to ShowCommBtn. ShowCommBtn sets the
 * game state, turns on exactly one of the four sub-panels through their static singletons, records
 * the tab index in i and moves the highlight with ShowTab. Start opens the panel on the weapon tab
 * unless the game is in MODE state, where ModeUI's Awake shows the mode screen instead.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class AESWComm : MonoBehaviour
{
	/// <summary>
	/// Static singleton, set in Start and cleared in OnDestroy, so other screens can reach this
	/// panel.
	/// </summary>
	public static AESWComm aeswComm;
	public GameObject aeswObj;
	public UISprite[] pitchSprites;
	public Transform[] tabs;
	public Transform tabEf;
	/// <summary>
	/// Index of the current tab, 0 to 3. It must stay valid for both pitchSprites and tabs.
	/// </summary>
	private int i;
	
	void Start () {
		aeswComm = this;
		aeswObj.SetActive(false);
		
		if(GameR.gameState != GameState.MODE)
		{
			ShowAESWComm(true);
		}
		
	}
	
	void Update () {
	}
	
	public void ShowAESWComm(bool bShow)
	{
		// Showing the panel always resets it to the weapon tab and refreshes the shared header
		// through CommonUI.
		if(bShow)
		{
			aeswObj.SetActive(true);
			ShowCommBtn("0Weapon");
            CommonUI.commonUIScript.UpdateCommon();
		}
		else
		{
			aeswObj.SetActive(false);
		}
		
	}
	
	void OnDestroy()
	{
		aeswComm = null;
		print("AESWComm UI Destroy");
	}

	public void AESWCommBtnResponse()
	{
		string BtnName = BtnClick.btnName;
		if(BtnName.Equals("Set"))
		{
			Set.setScript.ShowSet(true);
		}
		else if(BtnName.Equals("Exit"))
		{
			U3dCallAndroid.Exit();
		}
		else if(BtnName.Equals("FeedBack"))
		{
			U3dCallAndroid.FeedBack();
		}
		else if(BtnName.Equals("KeFu"))
		{
			Kefu.kefuScript.ShowKefu(true);
		}
		else if(BtnName.Equals("Exchange"))
		{
		}
		else if(BtnName.Equals("BackButton")) // 返回上层菜单
		{
			// Leaving hides this panel and hands control back to the mode screen, which sets state
			// MODE again.
			aeswObj.SetActive(false);
			ModeUI.modeUIScript.ShowMode(true);
		}
		else
		{
			// Any other name is treated as a tab name. An unknown name leaves i unchanged, so the
			// current tab is simply highlighted again.
			ShowCommBtn(BtnName);
		}
	}
	
	public void ShowWeapon(QWPType qType)
	{
		aeswObj.SetActive(true);
		// Opens the weapon tab for one weapon type. It sets the same state as the "0Weapon" tab
		// but calls the type-specific ShowWeapon overload.
		GameR.SetGameState(GameState.WEAPON);
		AttributeUI.attributeUIScript.ShowAttribute(false);
		Equip.equipScript.ShowEquip(false);
		Shop2.shopScript.ShowShop(false);
		Equip.equipScript.ShowWeapon(qType);
        i = 0;
        ShowTab(i);
	}
	public void ShowEquip(PropsClassify pc)
	{

		aeswObj.SetActive(true);
		GameR.SetGameState(GameState.EQUIP);
		AttributeUI.attributeUIScript.ShowAttribute(false);
		Equip.equipScript.ShowWeapon(false);
		Shop2.shopScript.ShowShop(false);
		Equip.equipScript.ShowEquip(pc);
        i = 1;
        ShowTab(i);

	}
	
	public bool ShowCommBtn(string btnname)
	{
		// Each branch hides the three other sub-panels before or after showing its own, so only
		// one stays visible.
		if(btnname.Equals("0Weapon")){
			GameR.SetGameState(GameState.WEAPON);
			AttributeUI.attributeUIScript.ShowAttribute(false);
			Equip.equipScript.ShowEquip(false);
			Shop2.shopScript.ShowShop(false);
			Equip.equipScript.ShowWeapon(true);
            i = 0;
			Debug.Log("0Weapon");
		}
		else if(btnname.Equals("1Equip")){
			GameR.SetGameState(GameState.EQUIP);
			AttributeUI.attributeUIScript.ShowAttribute(false);
			Equip.equipScript.ShowEquip(true);
			Shop2.shopScript.ShowShop(false);
			Equip.equipScript.ShowWeapon(false);
            i = 1;
		}
		else if(btnname.Equals("2Shop")){
			GameR.SetGameState(GameState.SHOP2);
			AttributeUI.attributeUIScript.ShowAttribute(false);
			Equip.equipScript.ShowEquip(false);
			Shop2.shopScript.ShowShop(true);
			Equip.equipScript.ShowWeapon(false);
            i = 2;
		}
		else if(btnname.Equals("3Nature")){
			GameR.SetGameState(GameState.Attribute);
			AttributeUI.attributeUIScript.ShowAttribute(true);
			Equip.equipScript.ShowEquip(false);
			Shop2.shopScript.ShowShop(false);
			Equip.equipScript.ShowWeapon(false);
            i = 3;
		}
        // Runs for every name, so it needs tabs and pitchSprites to each have at least i+1
        // entries.
        ShowTab(i);
		return false;
	}

    private void ShowTab(int i)
    {
        for (int j = 0; j < pitchSprites.Length; j++)
        {
            if(j==i){
                pitchSprites[j].gameObject.SetActive(true);
            }else
            {
                pitchSprites[j].gameObject.SetActive(false);
            }
        }
        // Reparents the shared highlight onto the chosen tab, then resets its local position to
        // zero and its scale to 1 so it sits exactly on that tab whatever the parent's transform.
        tabEf.parent = tabs[i];
        tabEf.localPosition = Vector3.zero;
        Vector3 vec3 = new Vector3();
        vec3.x = vec3.y = vec3.z = 1;
        tabEf.localScale = vec3;
    }
}
