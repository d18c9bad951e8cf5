// Stands in for NGUI's UIAtlas (and its UISpriteData frames): a blank atlas that has a frame for every name.
public class UISpriteData
{
	public string name;
	public int x, y, width = 100, height = 100;
}

public class UIAtlas : UnityEngine.Object
{
	// The atlas every sprite starts with; it holds no pictures, only frame sizes.
	public static readonly UIAtlas placeholder = new UIAtlas();

	public UIAtlas() { name = "Atlas"; }

	// Every name has a blank 100x100 frame.
	public UISpriteData GetSprite(string name)
	{
		if (name == null) return null;
		UISpriteData sd = new UISpriteData();
		sd.name = name;
		return sd;
	}
}
