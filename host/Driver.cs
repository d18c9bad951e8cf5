// Plays Unity's part for the game: registers the scene builders, runs frames, and delivers input as
// NGUI and FingerGestures would. The host program and the tests drive the game through it.
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class Driver
{
	/// <summary>How far from the screen's centre (in UI units) an object still counts as on screen;
	/// panels that tweens slide away sit at 3000.</summary>
	public const float onScreen = 2000f;

	/// <summary>For tests: runs with the scene's name at the end of each scene build, before any Awake
	/// (where a test helper does what GameR.Awake does after its check). The program leaves it unset.</summary>
	public System.Action<string> sceneBuilt;

	/// <summary>Registers the scenes by name ("UI" is scene 0; "OldUI" the older menu, "MyUI" and "Game"
	/// the prototype menu and game screen) and installs the game on the stand-in device.</summary>
	public void Setup()
	{
		AndroidJavaObject.installedPackage = GameR.packageName;
		Scene("UI", "UI.scene");
		for (int i = 1; i <= 9; i++) Scene("map" + i, "Play.scene");
		foreach (string name in new string[] { "OldUI", "MyUI", "Game" }) Scene(name, name + ".scene");
	}

	/// <summary>Registers scene NAME, built from the host's scene file FILE.</summary>
	void Scene(string name, string file)
	{
		Engine.RegisterScene(name, () => { SceneBuilder.Build(SceneBuilder.Spec(file)); if (sceneBuilt != null) sceneBuilt(name); });
	}

	/// <summary>Active objects that are on screen, in scene order (later ones are drawn on top).</summary>
	public static bool Visible(GameObject go)
	{
		Vector3 p = go.transform.position;
		return go.activeInHierarchy && Mathf.Abs(p.x) < onScreen && Mathf.Abs(p.y) < onScreen;
	}

	/// <summary>The top-most (last in scene order) visible object named NAME, or whose path ends with
	/// NAME when it holds a '/'; null if none.</summary>
	public GameObject Find(string name)
	{
		GameObject found = null;
		foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject)))
			if ((go.name == name || (name.Contains("/") && SceneBuilder.PathOf(go.transform).EndsWith("/" + name))) && Visible(go))
				found = go;
		return found;
	}

	/// <summary>A tap as NGUI delivers it: UIButton.current set, OnClick sent to the object's scripts
	/// (UIButton's own OnClick runs its onClick delegates). False if no such object is on screen.</summary>
	public bool Click(string name)
	{
		GameObject go = Find(name);
		if (go == null) return false;
		UIButton.current = go.GetComponent<UIButton>();
		try { go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver); }
		finally { UIButton.current = null; }
		return true;
	}

	/// <summary>Centres the visible object NAME in its UICenterOnChild row, as a swipe that ends on it does.</summary>
	public bool Center(string name)
	{
		GameObject go = Find(name);
		UICenterOnChild row = go != null && go.transform.parent != null ? go.transform.parent.GetComponent<UICenterOnChild>() : null;
		if (row == null) return false;
		row.CenterOn(go.transform);
		return true;
	}

	public bool Press(string name) { return Send(name, "OnPress", true); }
	public bool Release(string name) { return Send(name, "OnPress", false); }

	bool Send(string name, string message, object arg)
	{
		GameObject go = Find(name);
		if (go == null) return false;
		go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		return true;
	}

	/// <summary>Types TEXT into the label NAME (an NGUI input field's label).</summary>
	public bool Type(string name, string text)
	{
		GameObject go = Find(name);
		UILabel label = go != null ? go.GetComponent<UILabel>() : null;
		if (label == null) return false;
		label.text = text;
		return true;
	}

	/// <summary>A one-finger drag of (dx, dy) pixels on the right half of the screen, as FingerGestures
	/// reports it to MoveR: started, moved, ended, a frame apart.</summary>
	public void Drag(float dx, float dy)
	{
		Vector2 at = new Vector2(Screen.width * 0.75f, Screen.height * 0.5f);
		GestureRecognitionState[] states = { GestureRecognitionState.Started, GestureRecognitionState.InProgress, GestureRecognitionState.Ended };
		for (int i = 0; i < states.Length; i++)
		{
			Vector2 move = i == 1 ? new Vector2(dx, dy) : Vector2.zero;
			at += move;
			DragGesture g = new DragGesture { Position = at, DeltaMove = move, State = states[i], ElapsedTime = i * Engine.frameTime };
			foreach (MoveR m in Object.FindObjectsOfType(typeof(MoveR)))
				m.gameObject.SendMessage("FingerGestures_OnFingerMove", g, SendMessageOptions.DontRequireReceiver);
			Engine.Step();
		}
	}

	/// <summary>An NGUI drag of the visible object NAME by (dx, dy) in its parent's space, then a frame.
	/// False if no such object is on screen.</summary>
	public bool Drag(string name, float dx, float dy)
	{
		GameObject go = Find(name);
		if (go == null) return false;
		go.transform.localPosition += new Vector3(dx, dy, 0f);
		Engine.Step();
		return true;
	}

	/// <summary>The left joystick held at (x, y), each in -1..1, for the seconds, then let go, as the
	/// Joystick plug-in reports a thumb on it.</summary>
	public void Walk(float x, float y, float seconds)
	{
		foreach (Joystick j in Object.FindObjectsOfType(typeof(Joystick))) j.position = new Vector2(x, y);
		Wait(seconds);
		foreach (Joystick j in Object.FindObjectsOfType(typeof(Joystick))) j.position = Vector2.zero;
	}

	/// <summary>Runs frames of Engine.frameTime until the seconds have passed.</summary>
	public void Wait(float seconds)
	{
		float end = Time.time + seconds - Engine.frameTime * 0.5f;
		do Engine.Step(); while (Time.time < end);
	}

	/// <summary>"path = text" for every visible UILabel (its text) and UISprite (its sprite name).</summary>
	public List<string> Show()
	{
		List<string> lines = new List<string>();
		foreach (UIWidget w in Object.FindObjectsOfType(typeof(UIWidget)))
		{
			if (!Visible(w.gameObject)) continue;
			if (w is UILabel) lines.Add(SceneBuilder.PathOf(w.transform) + " = " + ((UILabel)w).text);
			else if (w is UISprite) lines.Add(SceneBuilder.PathOf(w.transform) + " = " + ((UISprite)w).spriteName);
		}
		return lines;
	}
}
