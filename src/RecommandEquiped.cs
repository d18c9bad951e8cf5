using UnityEngine;

/// <summary>
/// The recommended-equipment panel that the map and level screens go back to.
/// </summary>
public class RecommandEquiped : MonoBehaviour {

	public static RecommandEquiped recommandEquipedScript;
	public GameObject recommandEquipedObj;

	void Awake () {
		recommandEquipedScript = this;
		recommandEquipedObj.SetActive(false);
	}

	public void ShowRecommandEquiped(bool bShow)
	{
		if (bShow)
		{
			recommandEquipedObj.SetActive(true);
			GameR.SetGameState(GameState.RECOMMANDEQUIPED);
		}
		else
		{
			recommandEquipedObj.SetActive(false);
		}
	}

	void OnDestroy()
	{
		recommandEquipedScript = null;
	}
}
