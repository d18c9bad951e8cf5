/*
 * Holds one prop's data from the props file. Count and damage are also saved in PlayerPrefs under
 * a prefix joined with spriteName, so spriteName identifies a prop's saved state, and two props
 * that share it share their values.
 */
using UnityEngine;


/**
 * 
 * 道具类，武器类似
 */
public class PropR
{ 
	public PropsClassify pc;
	public string name;
	public string spriteName;//仅指图片路径名
	public string desc;
	
	public int index;
	
	// 对玩家有用的值  
	// count 可以动态改变，玩家可以剩余数量
	// 装备效果 护甲类叠加
	public int count;
	public int price;
	public int power;
	public int damage;
	// damage of a new one: the rounds it lasts
	public int fullDamage;
	public int resistance;
	
	public const string PropDamage="P.damage";
	public const string PropCount="P.count";
	public PropR()
	{
		
	}
	
	public PropsClassify getPc(){
		return pc;
	}
	public void setPc(PropsClassify pc){
		this.pc=pc;
	}
	public string getSpriteName(){
		return spriteName;
	}
	public void setSpriteName(string spriteName){
		this.spriteName=spriteName;
	}
	
	public string getName(){
		return name;
	}
	public void setName(string name){
		this.name=name;
	}
	public string getDesc(){
		return desc;
	}
	public void setDesc(string desc){
		this.desc=desc;
	}
	
	

	//可修改的变量
	//道具总个数
	public int getCount(){
		return count;
	}
	//binit 主要是描述修改时，缓存是否存在
	//当道具为0的时候，防止购买但是商店界面没改变的问题
	public void setCount(int count,bool binit){
		// Negative counts are stored as 0. With binit the value is written only when nothing is
		// saved yet, so the file seeds the first run and never overwrites a player's count;
		// without binit the value always replaces the saved one and is flushed.
		if(count<0){
			count=0;
		}
		if(binit){
			if(!PreviewLabs.PlayerPrefs.HasKey(PropCount+spriteName)){
				this.count=count;
				PreviewLabs.PlayerPrefs.SetInt(PropCount+spriteName,count);
				PreviewLabs.PlayerPrefs.Flush();
			}
		}else{
			this.count=count;
			PreviewLabs.PlayerPrefs.SetInt(PropCount+spriteName,count);
			PreviewLabs.PlayerPrefs.Flush();
		}
	}
	
	public int getPrice(){
		return price;
	}
	public void setPrice(int price){
		this.price=price;
	}
	
	
	public int getPower(){
		return power;
	}
	public void setPower(int power){
		this.power=power;
	}
	
	public int getDamage(){
		return damage;
	}
	public void setDamage(int damage, bool binit){
		// Same seeding rule as setCount, but without the clamp at 0.
		if(binit){
			if(!PreviewLabs.PlayerPrefs.HasKey(PropDamage+spriteName)){
				this.damage=damage;
				PreviewLabs.PlayerPrefs.SetInt(PropDamage+spriteName,damage);
				PreviewLabs.PlayerPrefs.Flush();
			}		
		}else{
			this.damage=damage;
			PreviewLabs.PlayerPrefs.SetInt(PropDamage+spriteName,damage);
			PreviewLabs.PlayerPrefs.Flush();
		}
	}
	
	public int getResistance(){
		return resistance;
	}
	public void setResistance(int resistance){
		this.resistance=resistance;
	}
	
	public GameObject getPref(){
		return pref;
	}
	public void setPref(GameObject go){
		pref=go;
	}
	public void setIndex(int index){
		this.index=index;
	}
	
	/**
	 * Bomb
	 */
	public GameObject pref;
	public float throwBombTime;
	public void setThrowBombTime(float tbt){
		throwBombTime=tbt;
	}
	
	public void initProp(){
		// Missing saved values read as 0.
		damage=PreviewLabs.PlayerPrefs.GetInt(PropDamage+spriteName,0);
		count=PreviewLabs.PlayerPrefs.GetInt(PropCount+spriteName,0);
	}

}
