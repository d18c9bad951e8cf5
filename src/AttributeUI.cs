/*
 * Attribute tab, filled from PlayerRManager.player each time it is shown. Its singleton is set in
 * Awake, so AESWComm can hide it from its own Start.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class AttributeUI : MonoBehaviour
{
	public static AttributeUI attributeUIScript;
	public GameObject attributeObj;
	public UILabel cmode;
	public UILabel zmode;
	public UILabel emode;
	public UILabel level;
	public UISlider defense;
	
	
	void Awake () {
		attributeUIScript = this;
	}
	
	void Update () {
	}
	
	public void AttributeBtnResponse()
	{
		string BtnName = BtnClick.btnName;
		// Any button whose name starts with "Upgrade" opens the upgrade screen.
		if(BtnName.StartsWith("Upgrade")) //部队升级相关组件
		{
			//升级
			UpgradeUI.upgradeUIScript.ShowUpgrade(true);
		}
	}
	
	public void ShowAttribute(bool bShow)
	{
		if(bShow)
		{
			attributeObj.SetActive(true);
			
			level.text = ""+PlayerRManager.player.level;
			// The slider takes levelUpgrade directly, so it is expected to lie in the 0 to 1 range
			// of a UISlider.
			defense.value= PlayerRManager.player.levelUpgrade;
                
		}
		else
		{
			attributeObj.SetActive(false);
		}
		
	}
	
	void OnDestroy()
	{
		attributeUIScript = null;
		print("Weapon UI Destroy");
	}
}
