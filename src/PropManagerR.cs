/*
 * Loads every prop from the props XML resource and files each into its category. It then restores
 * saved counts, wear and the equipped armour, glove and grenade indices from PlayerPrefs. Gloves,
 * armours and grenades are lists indexed by each prop's index. Medical, decoy and radar each hold
 * one prop, the last one of that category in the file. Equipping a prop only records its index and
 * saves it at once, and the getCurSelected methods then index the list with it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

public class PropManagerR {
	
	//Prop 分类存储
	private ArrayList allProps=new ArrayList();
	private ArrayList gloves=new ArrayList();
	private ArrayList armors=new ArrayList();
	private ArrayList grenades=new ArrayList();
	//医疗包
	private PropR medical=new PropR();
	//诱饵
	private PropR decoy=new PropR();
	//雷达
	private PropR radar=new PropR();
	
	static Dictionary<string,int> dg;

	public PropManagerR()
	{
		// Parsing must come first, since initProp builds its keys from the spriteName read from
		// the file.
		ParsePropsXml();
		for(int i=0;i<gloves.Count;i++){
			((PropR)gloves[i]).initProp();	
			Debug.Log("Prop index:"+((PropR)gloves[i]).index);
			//Glove 枪手套
		}
		for(int i=0;i<armors.Count;i++){
			((PropR)armors[i]).initProp();	
			//Armor
		}
		for(int i=0;i<grenades.Count;i++){
			((PropR)grenades[i]).initProp();	
			//Grenade 手雷
		}
		// If the file has no prop of one of these categories, the default empty prop stays.
		medical.initProp();
		decoy.initProp();
		radar.initProp();
		
		Debug.Log("gloves count:"+gloves.Count);
		Debug.Log("armors count:"+armors.Count);
		Debug.Log("grenades count:"+grenades.Count);
		Debug.Log("medical desc:"+medical.getDesc());
		Debug.Log("decoy desc:"+decoy.getDesc());
		Debug.Log("radar desc:"+radar.getDesc());
		
		// Saved selections default to 0, the first prop of each list.
		curSelectedGlove=PreviewLabs.PlayerPrefs.GetInt(PropManagerRCurSelectedGlove,0);
		curSelectedArmor=PreviewLabs.PlayerPrefs.GetInt(PropManagerRCurSelectedArmor,0);
		curSelectedGrenade=PreviewLabs.PlayerPrefs.GetInt(PropManagerRCurSelectedGrenade,0);
		Debug.Log("Start curSelectedGlove:"+curSelectedGlove);
	}
	
	
	/// <summary>
	/// Keys under which the equipped indices are saved.
	/// </summary>
	public const string PropManagerRCurSelectedGlove="P.curSelectedGlove";
	public const string PropManagerRCurSelectedArmor="P.curSelectedArmor";
	public const string PropManagerRCurSelectedGrenade="P.curSelectedGrenade";

	public int curSelectedGlove;
	public int curSelectedArmor;
	public int curSelectedGrenade;
	public ArrayList getAllProps()
	{
		return allProps;
	}
	public ArrayList getGloves()
	{
		return gloves;
	}
	public ArrayList getArmors()
	{
		return armors;
	}
	public ArrayList getGrenades()
	{
		return grenades;
	}
	public PropR getMedical()
	{
		return medical;
	}
	public PropR getDecoy()
	{
		return decoy;
	}
	public PropR getRadar()
	{
		return radar;
	}
	
	//suitcmp  装备
	public void setCurSelectedGlove(int csg){
		curSelectedGlove=csg;
		// Every change is saved and flushed at once.
		PreviewLabs.PlayerPrefs.SetInt(PropManagerRCurSelectedGlove,csg);		
		PreviewLabs.PlayerPrefs.Flush();
	}
	public void setCurSelectedArmor(int csa){
		curSelectedArmor=csa;
		PreviewLabs.PlayerPrefs.SetInt(PropManagerRCurSelectedArmor,csa);		
		PreviewLabs.PlayerPrefs.Flush();
	}
	public void setCurSelectedGrenade(int csg){
		curSelectedGrenade=csg;
		PreviewLabs.PlayerPrefs.SetInt(PropManagerRCurSelectedGrenade,csg);		
		PreviewLabs.PlayerPrefs.Flush();
	}
	public int getCurSelectedArmorCount(){
		// The saved index is used directly, so it must lie within the list; an empty list makes
		// these calls throw.
		PropR armor=(PropR)armors[curSelectedArmor];
		return armor.getCount();
	}
	public PropR getCurSelectedArmor(){
		return (PropR)armors[curSelectedArmor];
	}
	
	//cal the count of glove
	public int getCurSelectedGlovesCount(){
		PropR glove=(PropR)gloves[curSelectedGlove];
		return glove.getCount();
	}
	public PropR getCurSelectedGloves(){
		return (PropR)gloves[curSelectedGlove];
	}
	
	public int getCurSelectedGrenadesCount(){
		PropR grenade=(PropR)grenades[curSelectedGrenade];
		return grenade.getCount();
	}
	public PropR getCurSelectedGrenades(){
		return (PropR)grenades[curSelectedGrenade];
	}	
	
	public PropR getGlove(int index){
		return (PropR)gloves[index];
	}
	public PropR getGrenade(int index){
		return (PropR)grenades[index];
	}
	public PropR getArmor(int index){
		return (PropR)armors[index];
	}

	/// <summary>
	/// Only armour, gloves and grenades can be equipped; props of other categories get no equip
	/// button.
	/// </summary>
	public bool ifNeedEquipBtn(PropR prop){
		if(prop.pc==PropsClassify.Armor ||
			prop.pc==PropsClassify.Gloves ||
			prop.pc==PropsClassify.Grenade
		   ){
			return true;
		}
		return false;	
	}
	
	/// <summary>
	/// Props of other categories are ignored.
	/// </summary>
	public void EquipProp(PropR prop){
		switch(prop.pc){
			case PropsClassify.Armor:
				setCurSelectedArmor(prop.index);
				break;
			case PropsClassify.Gloves:
				setCurSelectedGlove(prop.index);
				break;
			case PropsClassify.Grenade:
				setCurSelectedGrenade(prop.index);
				break;
		}		
	}	

	//判断  还需要装备吗 
	public bool IfEquipThisProp(PropR prop){
		// True when the prop is the equipped one of its category and some are left; for other
		// categories it is true whenever any are left.
		switch(prop.pc){
			case PropsClassify.Armor:
				if(curSelectedArmor==prop.index){
					if(prop.count>0){
						return true;
					}else{
						return false;
					}
				
				}else{
					return false;
				}
			case PropsClassify.Gloves:
				if(curSelectedGlove==prop.index){
					if(prop.count>0){
						return true;
					}else{
						return false;
					}
				}else{
					return false;
				}
			case PropsClassify.Grenade:
				if(curSelectedGrenade==prop.index){
					if(prop.count>0){
						return true;
					}else{
						return false;
					}
				}else{
					return false;
				}
			default:
				if(prop.count>0){
					return true;
				}else{
					return false;
				}						
			}
	}
	

	void ParsePropsXml(){
		// Each child of the root props element is one prop, whose child elements set its fields by
		// name. Unknown names are skipped, and a prop whose pc is not recognised stays only in
		// allProps.
		TextAsset Props=(TextAsset)Resources.Load("props",typeof(TextAsset));
		XmlDocument xml=new XmlDocument();
		// Without a resolver, external references in the document are not fetched.
		xml.XmlResolver=null;
		xml.LoadXml(Props.text);	
		XmlNode node=xml.SelectSingleNode("props");
		XmlNodeList nodeList=node.ChildNodes;
		
		foreach(XmlNode xn in nodeList){
			PropR prop=new PropR();
			XmlElement xe=(XmlElement)xn;
			XmlNodeList propsNodeList=xe.ChildNodes;
			allProps.Add(prop);
			foreach(XmlNode xn2 in propsNodeList){
				if("name".Equals(xn2.Name)){
					prop.setName(xn2.InnerText);
				}else if("pc".Equals(xn2.Name)){
					switch(xn2.InnerText){
					case "Gloves":
						prop.setPc(PropsClassify.Gloves);
						// The index is the prop's position in its category list: the third Armor
						// element gets index 2.
						prop.setIndex(gloves.Count);
						gloves.Add(prop);
						break;
					case "Armor":
						prop.setPc(PropsClassify.Armor);
						prop.setIndex(armors.Count);
						armors.Add(prop);
						break;
					case "Medical":
						prop.setPc(PropsClassify.Medical);
						medical=prop;
						break;
					case "Grenade":
						prop.setPc(PropsClassify.Grenade);
						prop.setIndex(grenades.Count);
						grenades.Add(prop);
						break;
					case "Decoy":
						prop.setPc(PropsClassify.Decoy);
						decoy=prop;
						break;
					case "Radar":
						prop.setPc(PropsClassify.Radar);
						radar=prop;
						break;
				}
					
				}else if("spriteName".Equals(xn2.Name)){
					prop.setSpriteName(xn2.InnerText);
				}else if("desc".Equals(xn2.Name)){
					prop.setDesc(xn2.InnerText);
				}else if("count".Equals(xn2.Name)){
					// The saved-value key joins a prefix with spriteName, so spriteName must come
					// before count in the element. The file's count is stored only when no saved
					// value exists, and initProp later reads the saved one.
					prop.setCount(int.Parse(xn2.InnerText),true);
				}else if("damage".Equals(xn2.Name)){
					// Like count, after spriteName: the saved wear of the one in use wins.
					prop.fullDamage=int.Parse(xn2.InnerText);
					prop.setDamage(prop.fullDamage,true);
				}else if("price".Equals(xn2.Name)){
					prop.setPrice(int.Parse(xn2.InnerText));
				}else if("power".Equals(xn2.Name)){
					prop.setPower(int.Parse(xn2.InnerText));
				}else if("resistance".Equals(xn2.Name)){
					prop.setResistance(int.Parse(xn2.InnerText));
				}else if("throwbombtime".Equals(xn2.Name)){
					// Parsed with the invariant culture, so a decimal point reads the same under
					// every device locale.
					prop.setThrowBombTime(float.Parse(xn2.InnerText, CultureInfo.InvariantCulture));
				}
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Stores the prefab for the decoy prop.
	/// </summary>
	public void SetDecoyPref(GameObject go){
		decoy.setPref(go);
	}
}
