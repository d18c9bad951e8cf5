using UnityEngine;

public class Exchange2 : MonoBehaviour
{
	public static Exchange2 exchangeScript;
	public GameObject exchangeObj;
    private GameState preState;
	
	public UILabel input;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
		exchangeObj.SetActive(false);
		exchangeScript = this;
    }

    // Update is called once per frame
    void Update()
    {
	    
    }

    public void ShowExchange(bool bShow)
    {
        if (bShow == true)
        {
            Cover.coverScript.ShowCover(true);
			
            // The state before opening is saved so closing restores it.
            preState = GameR.gameState;
			GameR.SetGameState(GameState.EXCHANGE);
			exchangeObj.SetActive(true);
        }
        else
		{
            
            Cover.coverScript.ShowCover(false);
			exchangeObj.SetActive(false);
			
			GameR.SetGameState(preState);
		}
    }
	
	public void ExchangeBtnResponse()
	{
		string btnName = BtnClick.btnName;

        if ("XSprite" == btnName)
        {
            ShowExchange(false);
        }
        else if ("Exchange" == btnName)
        {
			// The server call runs as a coroutine and reports back by name to ExchangeCodeHttpRet
			// on this gameObject.
			StartCoroutine(GameR.gameManagerInterface.exchangeGood(input.text, PlayerRManager.player.gameid,gameObject, "ExchangeCodeHttpRet") );
        }
    }
	/// <summary>
	/// Replies that arrive after the screen has been closed are ignored, so no reward or message is
	/// shown late.
	/// </summary>
	void ExchangeCodeHttpRet()
	{
		if (GameR.gameState != GameState.EXCHANGE)
		{
			return;
		}
		
		// ret 0 grants good_id; -1 shows nothing, and any other value reports an invalid code.
		if (GameManagerInterface.ret == 0)
		{
			ShowMessage.msg.showMsg(GameManagerInterface.good_id);
			// A code is no payment: a purchase left unpaid must not be delivered by PayItem's payRet.
			U3dCallAndroid.setPayRet(null, null);
			GameR.purchase.PayItem(GameManagerInterface.good_id);
			ShowExchange(false);
			GameR.SetGameState(preState);
			Common1.comScript1.UpdateCommon1();
		}
		else if (GameManagerInterface.ret != -1)
		{
			ShowMessage.msg.showMsg(GameStringR.invalidCode);
		}
		
	}
}
