/*
 * Swaps the map image with a wipe effect. A MapChange call stores the next sprite name and starts
 * the closing phase. Update then lowers fillAmount until the image is nearly empty, swaps the
 * sprite and fills it back in. bPress blocks new requests until the whole cycle ends.
 */
using UnityEngine;

public class MapTween : MonoBehaviour {
	
	public UISprite map;
	private bool bChange = false;
	private bool bOpen = false;
	private string mapName;
	private bool bPress = true;
	/// <summary>
	/// This is the step size per frame. It grows while the image closes and shrinks while it opens.
	/// </summary>
	private float a = 0.01f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(bChange==true)
		{
			// Starting from 1 with a at 0.01, fill goes 0.99, 0.97, 0.94, 0.90, so the wipe speeds
			// up as it goes.
			map.fillAmount -= a;
			a += 0.01f;
			
			if(map.fillAmount<0.01f)
			{
				map.spriteName = mapName;
				bChange = false;
				bOpen = true;
			}
		}
		
		
		// The opening phase keeps the step size reached while closing, so it starts fast and slows
		// down.
		if(bOpen==true)
		{
			map.fillAmount += a;
			a -= 0.01f;
			
			if(map.fillAmount == 1.0f)
			{
				bOpen = false;
				bPress = true;
			}
			
			
		}
	
	
	
	}
	
	
	public void MapChange1()
	{
		// A request is ignored while a wipe is still running.
		if(bPress == true)
		{
		    a = 0.01f;
			bChange = true;
			mapName = "map1";
			bPress = false;
		}
		
		
	}
	
	public void MapChange2()
	{
		if(bPress == true)
		{
		    a = 0.01f;
			bChange = true;
			mapName = "map2";	
			bPress = false;
		}
		
		
	}
	
	public void MapChange3()
	{
		if(bPress == true)
		{
		    a = 0.01f;
			bChange = true;
			mapName = "map3";
			bPress = false;
		}
		
		
	}
	
	public void MapChange4()
	{
		
		if(bPress == true)
		{
		    a = 0.01f;
			bChange = true;
			mapName = "map4";
			bPress = false;
		}
		
		
	}
	
	public void MapChange5()
	{
		if(bPress == true)
		{
		    a = 0.01f;
			bChange = true;
			mapName = "map5";
			bPress = false;
		}
		
		
	}
	
	
}
