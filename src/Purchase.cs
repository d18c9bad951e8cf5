/*
 * Applies a purchase or ad reward to the player's coin total. PayItemByAds adds an amount given as
 * text, and PayItem maps a fixed item id to a coin grant, a message and the stored payment
 * callback.
 */
using UnityEngine;
using System;

public class Purchase:MonoBehaviour {
	public void PayItemByAds (string coins)
    {
		// If the text is not an integer, int.Parse throws and the exception is swallowed, so the
		// coins stay unchanged.
		try {
            PlayerRManager.player.setCoins(PlayerRManager.player.coins + int.Parse(coins));
		} catch (Exception) {
		}
	}

	public void PayItem (string payitem)
    {
		if ("b500c".Equals (payitem)) {
			PlayerRManager.player.setCoins(PlayerRManager.player.coins + 500);
			// The message is GameStringR.getCoins with each "$" replaced by the amount, so here
			// every "$" becomes 500.
			ShowMessage.msg.showMsg(GameStringR.getCoins.Replace ("$", "" + 500));
			U3dCallAndroid.payRet ();
		} else if ("b825c".Equals (payitem)) {
			PlayerRManager.player.setCoins(PlayerRManager.player.coins + 825);
			ShowMessage.msg.showMsg(GameStringR.getCoins.Replace ("$", "" + 825));
			U3dCallAndroid.payRet ();
		} else if ("b1500c".Equals (payitem)) {
			PlayerRManager.player.setCoins(PlayerRManager.player.coins + 1500);
			ShowMessage.msg.showMsg(GameStringR.getCoins.Replace ("$", "" + 1500));
			U3dCallAndroid.payRet ();
		} else if ("b3250c".Equals (payitem)) {
			PlayerRManager.player.setCoins(PlayerRManager.player.coins + 3250);
			ShowMessage.msg.showMsg(GameStringR.getCoins.Replace ("$", "" + 3250));
			U3dCallAndroid.payRet ();
		} else if ("b5250c".Equals (payitem)) {
			PlayerRManager.player.setCoins(PlayerRManager.player.coins + 5250);
			ShowMessage.msg.showMsg(GameStringR.getCoins.Replace ("$", "" + 5250));
			U3dCallAndroid.payRet ();
		} else if ("onemap".Equals (payitem)) {
			// Non-coin items grant nothing here and only fire the callback registered through
			// U3dCallAndroid.
			U3dCallAndroid.payRet ();
		} else if ("allmaps".Equals (payitem)) {
			U3dCallAndroid.payRet ();
		} else if ("biggift".Equals (payitem)) {
			U3dCallAndroid.payRet ();
		} else if ("newgift".Equals (payitem)) {
			U3dCallAndroid.payRet ();
		}
		// Runs for every id, including unknown ones, which fire no callback.
		U3dCallAndroid.resetCoinsTmp ();
	}
}
