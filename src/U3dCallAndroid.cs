/*
 * Static bridge from game code to the running Android activity: each call looks up
 * UnityPlayer.currentActivity and invokes a Java method on it by name, while most methods return
 * early or take a local path in the Windows editor. openPay and payRet share payObj and
 * payRetMethod, so one payment callback is stored, fired at most once, then cleared.
 */
using UnityEngine;
using System;
using System.Linq;

public class U3dCallAndroid {
	/// <summary>
	/// Target object and method name of the pending payment callback; payRet fires only when both
	/// are set.
	/// </summary>
	public static GameObject payObj;
	public static string payRetMethod;
    public static bool bHideAdmob;

	public static bool bOK = true;
	public static string a = "";
	/// <summary>
	/// True only when the activity's package name equals a fixed value and the string returned by
	/// its getSign call contains a fixed substring.
	/// </summary>
	public static bool c(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//正在运行的类
		string packageName = jo.Call<string>("getPackageName");
		string sign = jo.Call<string>("getSign");
		return "com.d3.allstrikezh".Equals(packageName) && sign.Contains("be37");
	}
	public static void openPay(string itemname,GameObject obj,string method)
    {
		Debug.Log ("openPay:" + itemname);
        // The callback is stored before the purchase starts because in the editor PayItem runs
        // synchronously and calls payRet, which needs these fields already set.
        payObj = obj;
        payRetMethod = method;
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // Editor path: finds the object tagged AndroidToU3d and runs its Purchase component
            // directly.
            Purchase purchase = GameObject.FindGameObjectWithTag("AndroidToU3d").GetComponent<Purchase>();
            purchase.PayItem(itemname);
        }
        else
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//正在运行的类
            jo.Call("openPay", itemname);
        }
    }
    public static void payRet()
    {
		if(payRetMethod!=null&&null!=payObj){
			// SendMessage calls the named method with no argument; clearing both fields afterwards
			// means a second payRet does nothing until a new callback is set.
			payObj.SendMessage(payRetMethod);
			payRetMethod = null;
			payObj = null;
		}
	}
	/// <summary>
	/// Registers a payment callback without opening a payment.
	/// </summary>
	public static void setPayRet(GameObject obj,string method)
    {
		payObj = obj;
		payRetMethod = method;
	}
	public static void  resetCoinsTmp() {
        // The editor branch does nothing, so the Java call happens only on device.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {

        }
        else
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//正在运行的类
            jo.Call("resetCoinsTmp");
        }
	}
	public static void FeedBack()
    {

		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//正在运行的类
		jo.Call("FeedBack");

	}


	public static void  Exit()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//正在运行的类
		jo.Call ("OpenExitDialog");
	}
	
	public static string getDevn()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // The editor returns a new GUID on every call, so the value differs from call to call.
            return System.Guid.NewGuid().ToString();
        }
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");//正在运行的类
		return jo.Call<string>("getMyUUID");
	}
    public static void share()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("ShareOther");
	}
}
