/*
 * Shows a loading bar while a scene loads asynchronously with activation held back. OnGUI mirrors
 * GameR.async.progress on the slider. At 0.9, where Unity pauses a load whose activation is
 * disabled, or once the load is done, it fills the bar and lets the scene activate after 0.1
 * seconds.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class ProgressUI : MonoBehaviour
{
	public GameObject progressUI;
	public static ProgressUI progressUIScript;
	public UISlider slider;
	public UILabel mode;
	public static string LScene = "map";

	void Start () {
		progressUI.SetActive(false);
		progressUIScript = this;
	}

	/// <summary>
	/// GameR.async is set before OnGUI can run, because StartCoroutine runs the loader up to its
	/// first yield straight after the panel is activated.
	/// </summary>
	void OnGUI () {
		if(progressUI.activeSelf)
		{
			slider.value = GameR.async.progress;
			
			if (GameR.async.progress >= 0.9f || GameR.async.isDone)
			{
				Invoke("CompleteSlider",0.1f);
				slider.value =1;
			}
		}
	}

	public void CompleteSlider()
	{
		GameR.async.allowSceneActivation=true;
	}

	void Update () {

	}

	//进入游戏
	public void ShowProgressUI()
	{
		GameR.SetGameState(GameState.PROGRESS);
		progressUI.SetActive(true);
        mode.text = GameR.modeManager.getModeByType(GameR.modeManager.curMode).name;
		// Loads the scene "map" followed by the current map index. For map 2 that is "map2".
		StartCoroutine(loadPlayScene());
	}
	//退出游戏
	public void ShowProgressUIloadUIScene()
	{
		GameR.SetGameState(GameState.PROGRESS);
		progressUI.SetActive(true);
        mode.text = GameR.modeManager.getModeByType(GameR.modeManager.curMode).name;
		StartCoroutine(loadUIScene());

		ShowAds();
		
	}

	void ShowAds()
	{
		// Only writes a log line.
		Debug.Log("ShowAdsFromProgressUI");
	}


	System.Collections.IEnumerator loadUIScene()
	{
		LScene="UI";
		Debug.Log(LScene);
		GameR.async = Application.LoadLevelAsync(LScene);
		GameR.async.allowSceneActivation=false;
		yield return GameR.async;
	}
	
	System.Collections.IEnumerator loadPlayScene()
	{
		LScene="map"+GameR.mapManager.curMapIndex;
		Debug.Log(LScene);
		GameR.async = Application.LoadLevelAsync(LScene);
		GameR.async.allowSceneActivation=false;
		yield return GameR.async;
		
	}
}
