/*
 * Keeps the sound switch and the input sensitivity. The setters change only memory until
 * saveSetting writes both values and flushes them; initSetting reads them back.
 */
using UnityEngine;

public class SettingR
{
	public SettingR()
	{
		
	}
	
	public const string SettingRSound="S.sound";
	public const string SettingRSensitivity="S.sensitivity";
	

	public bool sound;
	public float sensitivityValue;
	public bool isSound()
	{
		return sound;
	}
	public void setSound(bool sound)
	{
		this.sound=sound;
	}
	public float getSensitivityValue()
	{
		return sensitivityValue;
	}
	public void setSensitivityValue(float sensitivityValue)
	{
		this.sensitivityValue=sensitivityValue;
	}

	public void saveSetting(){
		PreviewLabs.PlayerPrefs.SetBool(SettingRSound,sound);
		PreviewLabs.PlayerPrefs.SetFloat(SettingRSensitivity,sensitivityValue);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void initSetting(){
		// With nothing saved, sound is on and sensitivity is 0.35.
		sound=PreviewLabs.PlayerPrefs.GetBool(SettingRSound,true);
		sensitivityValue=PreviewLabs.PlayerPrefs.GetFloat(SettingRSensitivity,0.35f);
	}
}
