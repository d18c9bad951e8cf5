/*
 * Builds the game from fresh data behind the check and checks the loaded weapon data, the starting
 * coins and Shop.Buy. The ShowMessage object with a label is added between BeginBuild and
 * EndBuild, so the Shop's refusal text has a label to land in. Last, the weapon and prop data are
 * read again under a locale that writes decimals with a comma.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class ManagersTests
{
	[Fact]
	public void ManagersLoadDataAndShopPaysFromCoins()
	{
		Play.Fresh();
		Play.BehindCheck();
		Engine.BeginBuild();
		ShowMessage message = new GameObject("ShowMessage").AddComponent<ShowMessage>();
		message.msgLabel = new GameObject("MsgLabel").AddComponent<UILabel>();
		Engine.EndBuild();
		Assert.Equal("AK47", GameR.weaponManager.GetWeapon(0).getSpriteName());
		Assert.NotNull(GameR.weaponManager.GetWeapon(14));
		// Weapons 0 to 14 exist, and index 15 throws.
		Assert.ThrowsAny<System.ArgumentOutOfRangeException>(() => GameR.weaponManager.GetWeapon(15));
		Assert.True(GameR.weaponManager.GetWeapon(11).active);
		Assert.Equal(200, PlayerRManager.player.getCoins());

		WeaponR gun = GameR.weaponManager.GetWeapon(0);
		PlayerRManager.player.setCoins(gun.price);
		// Buy returns 1 and takes the whole price. A second Buy with no coins returns 0, shows
		// noCoins and leaves coins at 0.
		Assert.Equal(1, Shop.Buy(1, gun.price));
		Assert.Equal(0, PlayerRManager.player.getCoins());
		Assert.Equal(0, Shop.Buy(1, gun.price));
		Assert.Equal(GameStringR.noCoins, message.msgLabel.text);
		Assert.Equal(0, PlayerRManager.player.getCoins());

		// A device whose locale writes decimals with a comma reads the same numbers from the data.
		CultureInfo culture = CultureInfo.CurrentCulture;
		// The invariant culture is cloned so its number format can be changed. The finally block
		// restores the caller's culture.
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo.CurrentCulture = comma;
		try
		{
			Assert.Equal(0.1f, new WeaponManagerR().GetWeapon(0).getFRATES());
			Assert.Equal(0.5f, new PropManagerR().getCurSelectedGrenades().throwBombTime);
		}
		finally { CultureInfo.CurrentCulture = culture; }
	}
}
