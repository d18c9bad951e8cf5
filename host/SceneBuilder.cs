// Builds a scene from a plain text tree (the *.scene files beside this one), as Unity loads a scene
// file: objects, tags, components, then the scripts' public fields pointed at the objects they name.
//
// One object a line; indentation makes it a child of the line above with less indentation:
//   [-]Name [#Tag] [: Comp Comp(args) ...] ["text"] [| field=ref field=ref,ref ...]
// -          the object starts inactive.
// Name{1..8} the line and its children repeated for 1..8; "{n}" in the lines below stands for the number.
// Comp       a component type (game, engine or NGUI), or one of:
//   Label Sprite Slider   UILabel, UISprite, UISlider
//   Btn                   a button: UISprite, BtnClick and UIButton;  Button: UISprite and UIButton
//   On(Method[,arg])      a UIButton onClick delegate (NGUI's Notify) to Method of the nearest game
//                         script at or above the object, or to Type.Method of the scene's first Type;
//                         arg is the method's argument when it takes one
//   Tween Scale Alpha     TweenPosition/TweenScale/TweenAlpha that keep the object where it is
//   Alpha(from,to[,a])    TweenAlpha between those alphas; a: the alpha the UIRect listed before it starts at
//   In(x,y)  Out(x,y)     TweenPosition between the object's place and (x,y) off screen; it starts
//                         off screen, In slides in when played forward, Out when played in reverse
//   Pos(x,y[,z])          localPosition;  Grid(w) / GridV(h): UIGrid laid out in a row / column
//   Anim(clip[:s],...)    Animation with clips of those names and lengths (1 s when not given)
//   Sphere(r) Box(x,y,z)  SphereCollider / BoxCollider of that radius / size;  Layer(n): the layer
//   Slider(Method)        a UISlider whose changes call Method of the nearest game script above it
//   Prefab                a root kept out of the scene until instantiated
// "text"     UILabel.text, else UISprite.spriteName (a sprite shows its object's name until then).
// field=ref  sets that public field of the line's game script (the first that has one); a number, bool,
//            enum or Vector3 (x,y,z) field takes the value itself (a LayerMask its int). Otherwise a ref
//            is a path below the object, else the name of an object below it, else of any object in the scene;
//            refs separated by commas fill a list or array. Fields left null are filled from the
//            object below whose name equals the field's (any case); AudioClip/AnimationClip fields
//            get a clip of that name.
// Tweens start disabled and last 0.2 s. Comments start with //.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

public static class SceneBuilder
{
	/// <summary>Script fields of the last built scene that no object filled ("Script.field").</summary>
	public static readonly List<string> unwired = new List<string>();
	public const float tweenTime = 0.2f;

	class Line { public int indent; public string text; public List<Line> kids = new List<Line>(); }
	class Built { public GameObject go; public List<MonoBehaviour> scripts = new List<MonoBehaviour>(); public string fields; }

	static readonly Regex range = new Regex(@"\{(\d+)\.\.(\d+)\}");
	static List<Built> built;
	static List<GameObject> inactive, prefabs;
	static List<TweenPosition> still;
	static List<KeyValuePair<GameObject, string[]>> notify;

	public static string Spec(string resource)
	{
		using (Stream s = typeof(SceneBuilder).Assembly.GetManifestResourceStream(resource))
		using (StreamReader r = new StreamReader(s)) return r.ReadToEnd();
	}

	public static void Build(string spec)
	{
		built = new List<Built>(); inactive = new List<GameObject>(); prefabs = new List<GameObject>();
		still = new List<TweenPosition>(); notify = new List<KeyValuePair<GameObject, string[]>>();
		unwired.Clear();
		Line root = new Line { indent = -1 };
		List<Line> stack = new List<Line> { root };
		foreach (string raw in spec.Split('\n'))
		{
			string t = raw.TrimEnd('\r');
			int c = t.IndexOf("//");
			if (c >= 0 && t.IndexOf('"') < 0) t = t.Substring(0, c);
			if (t.Trim().Length == 0) continue;
			Line l = new Line { indent = t.Length - t.TrimStart().Length, text = t.Trim() };
			while (stack[stack.Count - 1].indent >= l.indent) stack.RemoveAt(stack.Count - 1);
			stack[stack.Count - 1].kids.Add(l);
			stack.Add(l);
		}
		foreach (Line l in root.kids) Make(l, null, null);
		foreach (TweenPosition tp in still) tp.from = tp.to = tp.transform.localPosition;
		foreach (Built b in built) Wire(b);
		foreach (KeyValuePair<GameObject, string[]> n in notify) Notify(n.Key, n.Value);
		foreach (GameObject go in inactive) go.SetActive(false);
		foreach (GameObject go in prefabs) Engine.Prefab(go);
	}

	static void Make(Line line, Transform parent, string n)
	{
		string text = n == null ? line.text : line.text.Replace("{n}", n), fields = null, say = null;
		int bar = text.IndexOf('|');
		if (bar >= 0) { fields = text.Substring(bar + 1).Trim(); text = text.Substring(0, bar); }
		int q = text.IndexOf('"');
		if (q >= 0) { say = text.Substring(q + 1, text.LastIndexOf('"') - q - 1); text = text.Substring(0, q); }
		int colon = text.IndexOf(':');
		string head = colon >= 0 ? text.Substring(0, colon) : text, comps = colon >= 0 ? text.Substring(colon + 1) : "";
		string tag = null;
		int hash = head.IndexOf('#');
		if (hash >= 0) { tag = head.Substring(hash + 1).Trim(); head = head.Substring(0, hash); }
		string name = head.Trim();
		Match m = range.Match(name);
		if (m.Success)
		{
			for (int i = int.Parse(m.Groups[1].Value); i <= int.Parse(m.Groups[2].Value); i++)
			{
				Line copy = new Line { indent = line.indent, text = line.text.Replace(m.Value, i.ToString()), kids = line.kids };
				Make(copy, parent, i.ToString());
			}
			return;
		}
		bool off = name.StartsWith("-");
		GameObject go = new GameObject(off ? name.Substring(1) : name);
		if (parent != null) go.transform.SetParent(parent, false);
		if (tag != null) go.tag = tag;
		if (off) inactive.Add(go);
		Built b = new Built { go = go, fields = fields };
		UIGrid grid = null;
		foreach (Match c in Regex.Matches(comps, @"(\w+)(?:\(([^)]*)\))?"))
		{
			string[] a = c.Groups[2].Value.Split(',');
			Component added = Add(go, c.Groups[1].Value, a, ref grid);
			if (added is MonoBehaviour && added.GetType().Assembly == typeof(GameR).Assembly) b.scripts.Add((MonoBehaviour)added);
		}
		if (say != null)
		{
			UILabel label = go.GetComponent<UILabel>();
			if (label != null) label.text = say; else if (go.GetComponent<UISprite>() != null) go.GetComponent<UISprite>().spriteName = say;
		}
		built.Add(b);
		foreach (Line k in line.kids) Make(k, go.transform, n);
		if (grid != null) grid.Reposition();
	}

	static float F(string[] a, int i) { return a.Length > i && a[i].Trim().Length > 0 ? float.Parse(a[i], System.Globalization.CultureInfo.InvariantCulture) : 0f; }

	static Component Add(GameObject go, string kind, string[] a, ref UIGrid grid)
	{
		switch (kind)
		{
			case "Label": return go.AddComponent<UILabel>();
			case "Sprite":
				UISprite sprite = go.AddComponent<UISprite>();
				sprite.spriteName = go.name;
				return sprite;
			case "Slider":
				UISlider slider = go.AddComponent<UISlider>();
				MonoBehaviour owner = a[0].Length > 0 ? Above(go.transform, a[0]) : null;
				if (owner != null) slider.onChange.Add(new EventDelegate(owner, a[0]));
				return slider;
			case "Anim":
				Animation anim = go.AddComponent<Animation>();
				foreach (string c in a)
				{
					string[] nl = c.Trim().Split(':');
					anim.AddClip(new AnimationClip(nl[0], nl.Length > 1 ? F(nl, 1) : 1f), nl[0]);
				}
				return anim;
			case "Sphere": go.AddComponent<SphereCollider>().radius = F(a, 0); return null;
			case "Box": go.AddComponent<BoxCollider>().size = new Vector3(F(a, 0), F(a, 1), F(a, 2)); return null;
			case "Layer": go.layer = (int)F(a, 0); return null;
			case "Btn":
				go.AddComponent<UISprite>().spriteName = go.name;
				go.AddComponent<BtnClick>();
				return go.AddComponent<UIButton>();
			case "Button":
				go.AddComponent<UISprite>().spriteName = go.name;
				go.AddComponent<UIButton>();
				return null;
			case "On": notify.Add(new KeyValuePair<GameObject, string[]>(go, a)); return null;
			case "Pos": go.transform.localPosition = new Vector3(F(a, 0), F(a, 1), F(a, 2)); return null;
			case "Prefab": prefabs.Add(go); return null;
			case "Grid":
			case "GridV":
				grid = go.AddComponent<UIGrid>();
				grid.arrangement = kind == "Grid" ? UIGrid.Arrangement.Horizontal : UIGrid.Arrangement.Vertical;
				grid.cellWidth = grid.cellHeight = F(a, 0);
				return grid;
			case "Tween":
			case "In":
			case "Out":
				TweenPosition tp = go.AddComponent<TweenPosition>();
				Vector3 here = go.transform.localPosition, away = new Vector3(F(a, 0), F(a, 1), 0f);
				if (kind == "Tween") still.Add(tp);
				else { tp.from = kind == "In" ? away : here; tp.to = kind == "In" ? here : away; go.transform.localPosition = away; }
				return Quiet(tp);
			case "Scale": return Quiet(go.AddComponent<TweenScale>());
			case "Alpha":
				TweenAlpha fade = go.AddComponent<TweenAlpha>();
				if (a.Length > 1) { fade.from = F(a, 0); fade.to = F(a, 1); }
				if (a.Length > 2) go.GetComponent<UIRect>().alpha = F(a, 2);
				return Quiet(fade);
		}
		return go.AddComponent(TypeOf(kind));
	}

	static MonoBehaviour Above(Transform t, string method)
	{
		for (; t != null; t = t.parent)
			foreach (MonoBehaviour mb in t.GetComponents<MonoBehaviour>())
				if (mb.GetType().Assembly == typeof(GameR).Assembly && mb.GetType().GetMethod(method) != null) return mb;
		return null;
	}

	/// <summary>Adds the On(...) delegate to the object's UIButton once every script of the scene stands.</summary>
	static void Notify(GameObject go, string[] a)
	{
		string method = a[0].Trim();
		MonoBehaviour target = null;
		int dot = method.IndexOf('.');
		if (dot < 0) target = Above(go.transform, method);
		else
		{
			Type type = TypeOf(method.Substring(0, dot));
			method = method.Substring(dot + 1);
			foreach (Built b in built) target = target ?? b.scripts.Find(x => x.GetType() == type);
		}
		if (target == null || go.GetComponent<UIButton>() == null) throw new ArgumentException("scene: " + go.name + " On(" + a[0] + "): no button or script");
		EventDelegate d = new EventDelegate(target, method);
		if (a.Length > 1) d.parameters = new object[] { Value(target.GetType().GetMethod(method).GetParameters()[0].ParameterType, a[1].Trim()) };
		go.GetComponent<UIButton>().onClick.Add(d);
	}

	static UITweener Quiet(UITweener t) { t.duration = tweenTime; t.enabled = false; return t; }

	static Type TypeOf(string name)
	{
		foreach (Assembly asm in new Assembly[] { typeof(GameR).Assembly, typeof(UILabel).Assembly })
		{
			Type t = asm.GetType(name) ?? asm.GetType("UnityEngine." + name);
			if (t != null) return t;
		}
		throw new ArgumentException("scene: no component type " + name);
	}

	/// <summary>Points the scripts' public fields at the objects the spec names, then fills the rest by name.</summary>
	static void Wire(Built b)
	{
		Dictionary<string, string> refs = new Dictionary<string, string>();
		if (b.fields != null)
			foreach (string pair in b.fields.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				refs[pair.Substring(0, eq)] = pair.Substring(eq + 1);
			}
		foreach (KeyValuePair<string, string> r in refs)
		{
			MonoBehaviour script = b.scripts.Find(x => x.GetType().GetField(r.Key) != null);
			if (script == null) throw new ArgumentException("scene: no script on " + b.go.name + " has a field " + r.Key);
			FieldInfo f = script.GetType().GetField(r.Key);
			if (Element(f.FieldType) == null) { f.SetValue(script, Value(f.FieldType, r.Value)); continue; }
			List<string> names = new List<string>();
			foreach (string one in r.Value.Split(',')) names.AddRange(Expand(one));
			Type elem = Element(f.FieldType);
			List<Object> found = names.ConvertAll(x => Find(b.go, x, elem, false));
			if (found.Contains(null)) throw new ArgumentException("scene: " + b.go.name + "." + r.Key + " = " + r.Value + ": no such " + elem.Name);
			Set(script, f, found);
		}
		foreach (MonoBehaviour script in b.scripts)
		{
			Type type = script.GetType();
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (refs.ContainsKey(f.Name) || f.DeclaringType.Assembly != type.Assembly) continue;
				Type elem = Element(f.FieldType);
				if (elem == null || !Empty(f.GetValue(script))) continue;
				Object o = Find(b.go, f.Name, elem, true);
				if (o == null && (elem == typeof(AudioClip) || elem == typeof(AnimationClip)))
					o = elem == typeof(AudioClip) ? (Object)new AudioClip(f.Name, 1f) : new AnimationClip(f.Name, 1f);
				if (o != null) Set(script, f, new List<Object> { o });
				else unwired.Add(type.Name + "." + f.Name);
			}
		}
	}

	static object Value(Type t, string v)
	{
		if (t == typeof(LayerMask)) return (LayerMask)int.Parse(v);
		if (t == typeof(Vector3)) { string[] xyz = v.Split(','); return new Vector3(F(xyz, 0), F(xyz, 1), F(xyz, 2)); }
		return t.IsEnum ? Enum.Parse(t, v) : Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture);
	}

	static IEnumerable<string> Expand(string r)
	{
		Match m = range.Match(r);
		if (!m.Success) { yield return r; yield break; }
		for (int i = int.Parse(m.Groups[1].Value); i <= int.Parse(m.Groups[2].Value); i++)
			foreach (string s in Expand(r.Replace(m.Value, i.ToString()))) yield return s;
	}

	static Type Element(Type t)
	{
		if (t.IsArray) t = t.GetElementType();
		else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) t = t.GetGenericArguments()[0];
		return typeof(Object).IsAssignableFrom(t) ? t : null;
	}

	static bool Empty(object v) { return v == null || (v is Object && !(Object)v) || (v is ICollection && ((ICollection)v).Count == 0); }

	static void Set(MonoBehaviour script, FieldInfo f, List<Object> values)
	{
		Type elem = Element(f.FieldType);
		if (f.FieldType.IsArray)
		{
			Array a = Array.CreateInstance(elem, values.Count);
			for (int i = 0; i < values.Count; i++) a.SetValue(values[i], i);
			f.SetValue(script, a);
		}
		else if (f.FieldType != elem)
		{
			IList list = (IList)Activator.CreateInstance(f.FieldType);
			foreach (Object o in values) list.Add(o);
			f.SetValue(script, list);
		}
		else f.SetValue(script, values[0]);
	}

	static Object As(GameObject go, Type t)
	{
		if (t == typeof(GameObject)) return go;
		if (typeof(Component).IsAssignableFrom(t)) return go.GetComponent(t);
		return null;
	}

	/// <summary>A path below 'from', else the nearest object below it so named, else any built object so named or ending so.</summary>
	static Object Find(GameObject from, string r, Type t, bool byFieldName)
	{
		Transform p = byFieldName ? null : from.transform.Find(r);
		if (p != null && As(p.gameObject, t) != null) return As(p.gameObject, t);
		string last = r.Substring(r.LastIndexOf('/') + 1);
		StringComparison cmp = byFieldName ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
		Queue<Transform> queue = new Queue<Transform>();
		foreach (Transform c in from.transform) queue.Enqueue(c);
		while (queue.Count > 0)
		{
			Transform c = queue.Dequeue();
			if (string.Equals(c.name, last, cmp) && (byFieldName || ("/" + PathOf(c)).EndsWith("/" + r)) && As(c.gameObject, t) != null) return As(c.gameObject, t);
			foreach (Transform k in c) queue.Enqueue(k);
		}
		if (byFieldName) return null;
		foreach (Built b in built)
			if ((b.go.name == r || PathOf(b.go.transform).EndsWith("/" + r)) && As(b.go, t) != null) return As(b.go, t);
		return null;
	}

	public static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }
}
