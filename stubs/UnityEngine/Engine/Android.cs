// Stand-in for Unity's Android bridge (AndroidJavaClass/AndroidJavaObject) and the game's
// Android activity. It answers with this installed copy's own package name and signature, so
// the game's signature check refuses; openPay is the billing stand-in: it records the request
// and answers unpaid (it never calls back). Other calls are recorded.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		/// <summary>Package name the host installed this copy under.</summary>
		public static string installedPackage = "";
		/// <summary>Every call made to the activity, as "method arg1 arg2".</summary>
		public static readonly List<string> calls = new List<string>();

		public T Call<T>(string method, params object[] args)
		{
			Record(method, args);
			object r;
			switch (method)
			{
				case "getPackageName": r = installedPackage; break;
				case "getSign": r = "unsigned"; break;
				case "getMyUUID": r = DeviceId(); break;
				default: r = default(T); break;
			}
			return (T)r;
		}
		public void Call(string method, params object[] args) { Record(method, args); }
		public T Get<T>(string field) { return default(T); }
		public void Dispose() { }

		static void Record(string method, object[] args)
		{
			string line = method + (args.Length > 0 ? " " + string.Join(" ", args) : "");
			calls.Add(line);
			Debug.Log("[android] " + line);
		}
		static string DeviceId()
		{
			string f = Path.Combine(Application.persistentDataPath, "device-id");
			if (!File.Exists(f)) File.WriteAllText(f, Guid.NewGuid().ToString());
			return File.ReadAllText(f);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public T GetStatic<T>(string field) where T : class
		{
			if (className == "com.unity3d.player.UnityPlayer" && field == "currentActivity") return new AndroidJavaObject() as T;
			return null;
		}
	}
}
