/*
 * Opens the menu, checks that an unknown button name reports false and leaves MAIN, then clicks
 * the zombie frame, which reaches the equip screen in zombie mode.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void ZombieModeFrameOpensEquipAndUnknownClickChangesNothing()
	{
		Driver driver = Play.Menu();
		Assert.Equal(GameState.MAIN, GameR.gameState);
		Assert.False(driver.Click("NoSuchButton"));
		driver.Wait(0.5f);
		Assert.Equal(GameState.MAIN, GameR.gameState);

		Assert.True(driver.Click("ModelFrame1"));
		driver.Wait(0.5f);
		Assert.Equal(GameState.EQUIP, GameR.gameState);
		Assert.Equal(GameMode.ZombieMode, GameR.modeManager.getCurMode());
		Assert.True(Equip.equipScript.equipObj.activeInHierarchy);
	}
}
