// Stands in for NGUI's UIAtlas (and its UISpriteData frames): a blank atlas that has a frame for every name.
using System.Collections.Generic;

public class UISpriteData
{
	public string name;
	public int x, y, width = 100, height = 100;
}

public class UIAtlas : UnityEngine.Object
{
	// The atlas every sprite starts with; it holds no pictures, only frame sizes.
	public static readonly UIAtlas placeholder = new UIAtlas();

	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UIAtlas() { name = "Atlas"; }

	// Returns the frame of that name; a name not listed yet gets a blank 100x100 frame.
	public UISpriteData GetSprite(string name)
	{
		if (name == null) return null;
		foreach (UISpriteData d in spriteList) if (d.name == name) return d;
		UISpriteData sd = new UISpriteData();
		sd.name = name;
		spriteList.Add(sd);
		return sd;
	}
}
