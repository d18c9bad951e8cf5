/*
 * Opens the coin shop. ShowShopCoins saves the previous game state in preState before switching to
 * SHOPCOINS. ShopCoinsRet refreshes whichever currency display belongs to the loaded scene.
 */
using UnityEngine;

public class ShopCoinsUI : MonoBehaviour
{
	public static ShopCoinsUI shopCoinsUIScript;
	public GameObject shopCoinsUI;

	public GameState preState;

	void Start () {
		shopCoinsUIScript = this;
	
		shopCoinsUI.SetActive(false);
	}

	void Update () {

	}

	public void ShowShopCoins()
	{
		shopCoinsUI.SetActive(true);

		preState = GameR.gameState;
		GameR.SetGameState(GameState.SHOPCOINS);
	}

	public void ShopCoinsBtnResponse()
	{
	}

	public void ShopCoinsRet()
	{
		// Build index 0 uses CommonUI's refresh; every other scene uses PlayUI's.
		if(Application.loadedLevel==0)
		{
			CommonUI.commonUIScript.UpdateCommon();
		}
		else
		{
			PlayUI.playUIScript.updatePlayData();
		}
	}

}
