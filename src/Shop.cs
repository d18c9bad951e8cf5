using UnityEngine;

/// <summary>
/// Coin purchases: Buy pays price from the player's coins and returns count, or 0 when the
/// coins are short.
/// </summary>
public class Shop
{
	public static int Buy(int count, int price)
	{
		PlayerR player = PlayerRManager.player;
		if (player.getCoins() < price)
		{
			ShowMessage.msg.showMsg(GameStringR.noCoins);
			return 0;
		}
		player.addCoins(-price);
		ShowMessage.msg.showMsg(GameStringR.buySuccess.Replace("$", "" + price));
		if (Common1.comScript1)
		{
			Common1.comScript1.UpdateCommon1();
		}
		return count;
	}
}
