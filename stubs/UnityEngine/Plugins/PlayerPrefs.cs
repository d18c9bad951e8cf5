// Stands in for PreviewLabs.PlayerPrefs: keys kept in memory, read from and (on Flush) written to one file
// "PlayerPrefs.txt" under Application.persistentDataPath, one "key<TAB>type<TAB>value" line each (escaped).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PreviewLabs
{
	/// <summary>
	/// Every getter and setter goes through Store, which reads the file the first time a data
	/// folder is used, and Flush rewrites the file only when a Set has happened since that load or
	/// the last flush.
	/// </summary>
	public static class PlayerPrefs
	{
		static string loadedPath;
		static Dictionary<string, object> store = new Dictionary<string, object>();
		static bool dirty;

		static string FilePath { get { return Path.Combine(UnityEngine.Application.persistentDataPath, "PlayerPrefs.txt"); } }

		// (Re)loads when the data folder differs from the one loaded; unflushed changes of the old one are dropped.
		static Dictionary<string, object> Store
		{
			get
			{
				string path = FilePath;
				if (path == loadedPath) return store;
				loadedPath = path;
				store = new Dictionary<string, object>();
				dirty = false;
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
					{
						string[] f = line.Split('\t');
						if (f.Length != 3) continue;
						string key = Unescape(f[0]), v = Unescape(f[2]);
						CultureInfo ci = CultureInfo.InvariantCulture;
						switch (f[1])
						{
							case "int": store[key] = int.Parse(v, ci); break;
							case "float": store[key] = float.Parse(v, ci); break;
							case "bool": store[key] = v == "1"; break;
							default: store[key] = v; break;
						}
					}
				return store;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					c = s[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				b.Append(c);
			}
			return b.ToString();
		}

		static T Get<T>(string key, T def)
		{
			object v;
			// A key holding a value of another type gives the default, so a key set with SetInt
			// and read with GetFloat returns the float default.
			return Store.TryGetValue(key, out v) && v is T ? (T)v : def;
		}
		static void Set(string key, object value) { Store[key] = value; dirty = true; }

		public static bool HasKey(string key) { return Store.ContainsKey(key); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static bool GetBool(string key) { return Get(key, false); }
		public static bool GetBool(string key, bool defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static void SetBool(string key, bool value) { Set(key, value); }

		// Writes all keys to the file (through a temporary file, so a reader never sees half of it).
		public static void Flush()
		{
			Dictionary<string, object> s = Store;
			if (!dirty) return;
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in s)
			{
				object v = kv.Value;
				string type = v is int ? "int" : v is float ? "float" : v is bool ? "bool" : "string";
				string text = v is float ? ((float)v).ToString("R", CultureInfo.InvariantCulture)
					: v is bool ? ((bool)v ? "1" : "0") : v is int ? ((int)v).ToString(CultureInfo.InvariantCulture) : (string)v;
				b.Append(Escape(kv.Key)).Append('\t').Append(type).Append('\t').Append(Escape(text)).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(loadedPath));
			string tmp = loadedPath + ".tmp";
			File.WriteAllText(tmp, b.ToString(), new UTF8Encoding(false));
			File.Move(tmp, loadedPath, true);
			dirty = false;
		}
	}
}
