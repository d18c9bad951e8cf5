using UnityEngine;
using Xunit;

/// <summary>What the tests that click through a scene share: d drives the scene the test loaded.</summary>
public abstract class ScreenTests
{
	protected static Driver d;

	protected static void Click(string name, GameState then)
	{
		Assert.True(d.Click(name), name + " not on screen");
		d.Wait(0.5f);
		Assert.Equal(then, GameR.gameState);
	}
	protected static bool Shown(string name) { return d.Find(name) != null; }
	protected static string Text(string path) { return d.Find(path).GetComponent<UILabel>().text; }
	protected static string SpriteOf(string path) { return d.Find(path).GetComponent<UISprite>().spriteName; }
}
