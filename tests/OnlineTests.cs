/*
 * Checks the rank and exchange screens against a GameServer that listens on loopback and is
 * reached through HTTP_PROXY. WithServer sets that variable around the body and then restores it.
 * Submit posts score records directly to the server's submitScore_NS handler, and Rows reads back
 * the list that the rank screen builds. The last test calls Handle directly to fix the server's
 * own rules: a code redeems once, each device keeps its best score per type, and places run from
 * high to low with nback limiting how many rows come back.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;
using Xunit;

public class OnlineTests
{
	/// <summary>Runs body with HTTP_PROXY pointed at a fresh server stand-in on a free loopback port.</summary>
	static void WithServer(Action<GameServer> body)
	{
		// The old value is kept so that the finally block can restore it even when the body
		// throws; the server is disposed after that.
		string old = Environment.GetEnvironmentVariable("HTTP_PROXY");
		using (GameServer server = GameServer.Start(0))
			try { Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + server.Port); body(server); }
			finally { Environment.SetEnvironmentVariable("HTTP_PROXY", old); }
	}

	static string Submit(GameServer s, string devn, int type, int value, int himg = 1, int nback = 50)
	{
		// Every field is sent as a JSON string, and the device id doubles as the name. nback
		// defaults to 50 rows.
		return s.Handle("submitScore_NS", "{\"type\":\"" + type + "\",\"value\":\"" + value + "\",\"nback\":\"" + nback + "\",\"devn\":\"" + devn + "\",\"himg\":\"" + himg + "\",\"name\":\"" + devn + "\"}");
	}

	static string Text(Transform t, string child) { return t.Find(child).GetComponent<UILabel>().text; }
	static string SpriteOf(Transform t, string child) { return t.Find(child).GetComponent<UISprite>().spriteName; }

	/// <summary>The rank list's shown rows: medal or place, head, name, score.</summary>
	static List<string> Rows()
	{
		List<string> rows = new List<string>();
		// Walks the siblings under oneItem's parent and skips hidden rows. A row shows the Rank
		// sprite when that child is active and the LabelRank text otherwise.
		foreach (Transform row in Rank.rankScript.oneItem.transform.parent)
			if (row.gameObject.activeSelf)
				rows.Add((row.Find("Rank").gameObject.activeSelf ? SpriteOf(row, "Rank") : Text(row, "LabelRank")) + " " + SpriteOf(row, "Head") + " " + Text(row, "LabelName") + " " + Text(row, "Score"));
		return rows;
	}

	[Fact]
	public void RankSubmitsEachRecordAndListsTheServersPlaces()
	{
		WithServer(server =>
		{
			// Four devices submit on type 0 with himg 0, 9, 5 and 2. The expected rows show head1
			// for both 0 and 9.
			Submit(server, "a", 0, 500, 0); Submit(server, "b", 0, 400, 9); Submit(server, "c", 0, 300, 5); Submit(server, "d", 0, 200, 2);
			Driver driver = Play.Menu();
			PlayerR p = PlayerRManager.player;
			// Each board gets its own value so that every tab's record can be told apart: force
			// 100 goes to type 0, zombie level 12 to type 1, and so on up to level 18 for type 7.
			p.force = 100; GameR.modeManager.zombieModeLevel = 12; p.CWin = 13; p.SWin = 14; p.KWin = 15; p.TimeKills = 16; p.EKills = 17; p.level = 18;
			Assert.True(driver.Click("3RankButton"));
			driver.Wait(0.2f);
			Assert.Equal(GameState.RANK, GameR.gameState);
			Transform self = Rank.rankScript.selfItem.transform;
			Assert.Equal(new[] { "5", "head" + p.head, p.name, "100" }, new[] { Text(self, "LabelRank"), SpriteOf(self, "Head"), Text(self, "LabelName"), Text(self, "LabelScore") });
			// The player's force of 100 ranks fifth, below the four others. The top three places
			// show the sprites first, second and third, and later places show digits.
			Assert.Equal(new[] { "first head1 a 500", "second head1 b 400", "third head5 c 300", "4 head2 d 200", "5 head" + p.head + " " + p.name + " 100" }, Rows());

			string[] tabs = { "0PowerSprite", "1LevelSprite", "2FightlSprite", "3SnipeSprite", "4KnifeSprite", "5LimitedSprite", "6challengelSprite", "7DefenseSprite" };
			int[] values = { 100, 12, 13, 14, 15, 16, 17, 18 };
			for (int type = 0; type < tabs.Length; type++)
			{
				Assert.True(driver.Click(tabs[type]));
				driver.Wait(0.2f);
				Assert.Equal(GameStringR.scorePropertyArray[type], Rank.rankScript.scoreProperty.text);
				// No one else has submitted on the boards other than force, so the player is alone
				// there in place 1.
				Assert.Equal(type == 0 ? "5" : "1", Text(self, "LabelRank"));
				// The server lists each type apart; the player's row holds the record the tab sent.
				List<string> rows = Rows();
				Assert.Equal(type == 0 ? 5 : 1, rows.Count);
				Assert.EndsWith(" " + p.name + " " + values[type], rows[rows.Count - 1]);
			}
			// Opened again after another tab, the screen sends force again, to the force board.
			driver.Click("BackButton");
			Assert.True(driver.Click("3RankButton"));
			driver.Wait(0.2f);
			Assert.Equal(GameStringR.scorePropertyArray[0], Rank.rankScript.scoreProperty.text);
			// After BackButton, opening the rank screen again shows the force board with its five
			// rows.
			Assert.Equal(5, Rows().Count);
		});
	}

	[Fact]
	public void ExchangeCodeGrantsOnceElseSaysInvalidAndWithoutServerShowsTheError()
	{
		WithServer(server =>
		{
			Driver driver = Play.Menu();
			// Coins are recorded before any exchange so that each grant can be measured against
			// this value.
			int coins = PlayerRManager.player.coins;
			Assert.True(driver.Click("4PresentButton"));
			Assert.Equal(GameState.EXCHANGE, GameR.gameState);
			driver.Type("Input", "COINS1500");
			driver.Click("Exchange");
			driver.Wait(0.2f);
			// A good code adds its coins, returns to MAIN and hides the exchange panel.
			Assert.Equal(coins + 1500, PlayerRManager.player.coins);
			Assert.Equal(GameState.MAIN, GameR.gameState);
			Assert.False(Exchange2.exchangeScript.exchangeObj.activeSelf);

			foreach (string code in new[] { "COINS1500", "NOSUCHCODE" })
			{
				driver.Click("4PresentButton");
				driver.Type("Input", code);
				driver.Click("Exchange");
				driver.Wait(0.2f);
				// A code that was already used and a code that is unknown both show invalidCode
				// and stay in EXCHANGE, so XSprite has to close the panel.
				Assert.Equal(GameStringR.invalidCode, ShowMessage.msg.msgLabel.text);
				Assert.Equal(GameState.EXCHANGE, GameR.gameState);
				driver.Click("XSprite");
			}

			// With the server gone, the request fails. The message shows the connection error, the
			// state stays in EXCHANGE and no coins are added.
			server.Dispose();
			driver.Click("4PresentButton");
			driver.Type("Input", "COINS500");
			driver.Click("Exchange");
			driver.Wait(0.2f);
			Assert.Contains("refused", ShowMessage.msg.msgLabel.text);
			Assert.Equal(GameState.EXCHANGE, GameR.gameState);
			Assert.Equal(coins + 1500, PlayerRManager.player.coins);
		});
	}

	[Fact]
	public void ExchangeCodeAfterAnUnpaidGiftGivesOnlyItsCoinsAndAPaidGiftStillGrants()
	{
		WithServer(server =>
		{
			Driver driver = Play.Menu();
			int coins = PlayerRManager.player.coins, medical = GameR.propManager.getMedical().count;
			driver.Click("NewGift");
			// Buy without PayItem leaves the gift unpaid.
			driver.Click("Buy");
			driver.Click("XSprite");
			driver.Click("4PresentButton");
			driver.Type("Input", "COINS825");
			driver.Click("Exchange");
			driver.Wait(0.2f);
			// Only the code's 825 coins are added, and the unchanged medical count shows that
			// nothing from the unpaid gift came with them.
			Assert.Equal(coins + 825, PlayerRManager.player.coins);
			Assert.Equal(medical, GameR.propManager.getMedical().count);
			Assert.True(driver.Click("NewGift"));
			driver.Click("Buy");
			// Paying now adds 150 coins (975 minus the 825 from the code) and removes the NewGift
			// button.
			GameR.purchase.PayItem("newgift");
			Assert.Equal(coins + 975, PlayerRManager.player.coins);
			Assert.Null(driver.Find("NewGift"));
		});
	}

	[Fact]
	public void ServerTakesACodeOnceKeepsEachDevicesBestPerTypeAndOrdersPlaces()
	{
		using (GameServer s = new GameServer())
		{
			Func<string, JsonElement> json = text => JsonDocument.Parse(text).RootElement;
			string once = "{\"code\":\"COINS825\",\"gid\":\"3\"}";
			// The first redemption returns good_id "b825c". Redeeming the same code again, or an
			// unknown code, returns a nonzero rc.
			Assert.Equal("b825c", json(s.Handle("exchangeGood_NS", once)).GetProperty("data").GetProperty("good_id").GetString());
			Assert.NotEqual(0, json(s.Handle("exchangeGood_NS", once)).GetProperty("rc").GetInt32());
			Assert.NotEqual(0, json(s.Handle("exchangeGood_NS", "{\"code\":\"NOPE\"}")).GetProperty("rc").GetInt32());

			// Device a's best on type 1 is 50, and its later 30 does not replace it. Its type 2
			// score is kept apart and does not appear on type 1.
			Submit(s, "a", 1, 50); Submit(s, "b", 1, 70); Submit(s, "a", 2, 99);
			JsonElement d = json(Submit(s, "a", 1, 30)).GetProperty("data");
			// topn is the submitter's place: a with 50 comes second behind b with 70. items lists
			// idx, name and score in that order.
			Assert.Equal(2, d.GetProperty("topn").GetInt32());
			List<string> items = new List<string>();
			foreach (JsonElement i in d.GetProperty("items").EnumerateArray()) items.Add(i.GetProperty("idx") + " " + i.GetProperty("name").GetString() + " " + i.GetProperty("score"));
			Assert.Equal(new[] { "1 b 70", "2 a 50" }, items);
			// c's 90 takes place 1, and nback 1 cuts the list down to one item.
			d = json(Submit(s, "c", 1, 90, 1, 1)).GetProperty("data");
			Assert.Equal(1, d.GetProperty("topn").GetInt32());
			Assert.Equal(1, d.GetProperty("items").GetArrayLength());
		}
	}
}
