/*
 * Drives the Home scene through the Game helpers: each test starts the scene on an emptied
 * PlayerPrefs file, finds controls by the text they end with in GUI.trace, taps their centres,
 * then checks RPC lines in Engine.log, UserPlayer fields and what is drawn. Settings such as
 * "DarkMatter=0" passed to Game.Start override player fields for one test. Tests change shared
 * static state like Screen size, so they run one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeTests
{
	/// <summary>
	/// Builds the expected retaliation label; Drawn matches by line ending, so the label must end
	/// with this exact text.
	/// </summary>
	static string Offer(string name, string amount) { return GameCore.UnpackName(name) + Text.retaliateString[0] + amount + "!"; }

	[Fact]
	public void RetaliationPaysTheStoredCountAndRemembersTheTarget()
	{
		Game.Start("Home");
		// Set after Start, so the level is loaded again for Home to read the stored list; two
		// frames let it draw.
		PlayerPrefs.SetString("Retaliations", Packing.packLong(new long[] { 501 }));
		Application.LoadLevel("Home");
		Game.Frames(2);
		// The name is kept packed in the server data; Offer unpacks it before comparing.
		string first = (string)Scenes.server.player["NewsList"][0]["playerName"];
		Assert.NotNull(Game.Drawn("Label", Offer(first, "2" + Text.numberUnits[1])));
		Game.ClickOn("Button", Text.retaliateString[1] + "2");
		Assert.Equal(new[] { "RPC RetailiateAgainstPlayerCosted(501, 20000, 2)" }, Game.Rpcs("RetailiateAgainstPlayerCosted"));
		Assert.Equal(28, UserPlayer.DarkMatter);
		// The target's id is appended to the stored list, so it now appears twice and weighs down
		// later offers against it.
		Assert.Equal(new long[] { 501, 501 }, Packing.unPackLong(PlayerPrefs.GetString("Retaliations", "")));
		// The server's answer starts the battle scene.
		Game.Frames(2);
		// BattleArena.inst is only checked once frames have passed after the RPC.
		Assert.NotNull(BattleArena.inst);
	}

	[Fact]
	public void RetaliationWeighsDamageDownByEarlierRetaliationsAndPricesInSteps()
	{
		Game.Start("Home");
		// Seven earlier retaliations against 501 push its weighted offer below the other news
		// entry.
		PlayerPrefs.SetString("Retaliations", Packing.packLong(new long[] { 501, 501, 501, 501, 501, 501, 501 }));
		Application.LoadLevel("Home");
		Game.Frames(2);
		// 12000 weighted by 1+0.9^7 is below 9000*2 from the player never retaliated against.
		string second = (string)Scenes.server.player["NewsList"][1]["playerName"];
		// The offer therefore names the second news entry rather than the first.
		Assert.NotNull(Game.Drawn("Label", Offer(second, "1.8" + Text.numberUnits[1])));
		Assert.NotNull(Game.Drawn("Button", Text.retaliateString[1] + "20"));
		// A stored value that is not a packed list must still leave Home working: after reloading,
		// an offer is priced at 1.
		PlayerPrefs.SetString("Retaliations", "not*packed");
		Application.LoadLevel("Home");
		Game.Frames(2);
		Assert.NotNull(Game.Drawn("Button", Text.retaliateString[1] + "1"));
	}

	[Fact]
	public void RetaliationWithTooLittleDarkMatterSendsNothing()
	{
		// With no Dark Matter the price-1 button opens the buy popup instead of sending the RPC.
		Game.Start("Home", "DarkMatter=0");
		Game.ClickOn("Button", Text.retaliateString[1] + "1");
		Assert.Empty(Game.Rpcs("RetailiateAgainstPlayerCosted"));
		Assert.True(BuyPopup.open);
	}

	[Fact]
	public void NewsTilesScrollAsATicker()
	{
		Game.Start("Home");
		string tile = GameCore.UnpackName((string)Scenes.server.player["NewsList"][0]["playerName"]) + Text.newsText[0] + "1.2" + Text.numberUnits[1];
		// A trace line reads like "Box [300,10,...] text"; splitting on '[' and ',' leaves the x
		// coordinate at index 1.
		float x = float.Parse(Game.Drawn("Box", tile).Split('[', ',')[1]);
		Game.Frames(30);
		// Thirty frames move the tile exactly 150 to the left, 5 per frame.
		Assert.Equal(x - 150, float.Parse(Game.Drawn("Box", tile).Split('[', ',')[1]), 0);
	}

	[Fact]
	public void StatsShowTheRecordAndTheExpectedPoints()
	{
		Game.Start("Home");
		foreach (string shown in new[] { "Admiral Bacon", "16", "3400", "12", "+192", "+2" + Text.numberUnits[1], "2.5" + Text.numberUnits[1] })
			Assert.NotNull(Game.Drawn("Label", shown));
	}

	[Fact]
	public void ResourcesUpgradeAndRefill()
	{
		Game.Start("Home");
		// Twenty frames pass before the tab's controls are looked up.
		Game.ClickOn("Button", Text.homeTitles[0]);
		Game.Frames(20);
		Game.ClickOn("Label", Text.resourceNames[1]);
		Assert.True(Game.Shows(Text.resourceDescriptions[1]));
		Assert.NotNull(Game.Drawn("Label", Text.fleetResources[5] + Text.timeStrings[6]));
		Game.ClickOn("Label", Text.fleetResources[9]);
		// The upgrade raises the level to 2, the stock to 160 and takes 13000 credits.
		Assert.Equal(new[] { "RPC UpgradeLevel(3, 11)" }, Game.Rpcs("UpgradeLevel"));
		Assert.Equal(2, UserPlayer.RESOURCE_LEVEL[1]);
		Assert.Equal(160, UserPlayer.RESOURCES[1]);
		Assert.Equal(50000 - 13000, UserPlayer.Credits);
		// Refilling resource 1 from 160 to 200 costs 1 Dark Matter.
		Game.ClickOn("Label", Text.fleetResources[11] + Text.resourceNames[1]);
		Assert.Equal(new[] { "RPC UpgradeLevelWithDM(4, 1, 1)" }, Game.Rpcs("UpgradeLevelWithDM"));
		Assert.Equal(200, UserPlayer.RESOURCES[1]);
		Assert.Equal(29, UserPlayer.DarkMatter);
	}

	[Fact]
	public void FirstUpgradeOfPilotsCostsAtMostTheCreditsHeldAndRefillPriceGrowsWithTheGap()
	{
		Game.Start("Home", "Credits=100", "RESOURCE_LEVEL=[1,1,1,0,0,0]", "RESOURCES=[0,60,40,0,0,0]");
		// Resource 0 is empty at level 1 and its refill costs 3, against 1 for the smaller gap
		// refilled in the previous test.
		Assert.Equal(3, UserPlayer.restockResourceDarkMatter(0));
		Game.ClickOn("Button", Text.homeTitles[0]);
		Game.Frames(20);
		Game.ClickOn("Label", Text.fleetResources[9]);
		// With only 100 credits the upgrade is still sent, with 10 in place of the 11 sent when
		// credits suffice, and credits end at zero.
		Assert.Equal(new[] { "RPC UpgradeLevel(3, 10)" }, Game.Rpcs("UpgradeLevel"));
		Assert.Equal(0, UserPlayer.Credits);
	}

	[Fact]
	public void TabsScrollAndLeaderboardsOpen()
	{
		Game.Start("Home");
		Game.ClickOn("Button", Text.homeTitles[3]);
		Game.Frames(2);
		Assert.True(Game.Shows("Increase your crew size"));
		Assert.Contains("Sound SelectMenu", Engine.log);
		Game.ClickOn("Button", Text.homeTitles[2]);
		Assert.Contains("GameCenter: would show the leaderboards", Engine.log);
	}

	[Fact]
	public void CrewInvitesSendThePickedFriendsAndClose()
	{
		Game.Start("Home");
		Game.ClickOn("Button", Text.homeTitles[3]);
		Game.Frames(20);
		Game.ClickOn("Button", "Invite");
		Game.Frames(2);
		// Friends already in the crew and friends without a picture are left out.
		Assert.Null(Game.Drawn("Button", "<friend1>"));
		Assert.Null(Game.Drawn("Button", "Friend 6"));
		// Friend 5 is tapped twice, which unpicks it, so only f3 and f7 are sent.
		Game.ClickOn("Button", "Friend 3 <friend3>");
		Game.ClickOn("Button", "Friend 5 <friend5>");
		Game.ClickOn("Button", "Friend 5 <friend5>");
		Game.ClickOn("Button", "Friend 7 <friend7>");
		Game.ClickOn("Button", "Send crew application");
		Assert.Equal(new[] { "RPC SendCrewApplication(f3,f7)" }, Game.Rpcs("SendCrewApplication"));
		Game.Frames(1);
		// After sending, the picker is gone and Invite is drawn again.
		Assert.NotNull(Game.Drawn("Button", "Invite"));
	}

	[Fact]
	public void MercenariesAreSearchedHiredFiredAndPrepared()
	{
		Game.Start("Home");
		// The first search, sent on start, covers 0 to 50000 and yields five hires.
		Assert.Equal("RPC GetMercenaries(0, 50000)", Game.Rpcs("GetMercenaries")[0]);
		Assert.Equal(5, NewMercPage.newHires.Count);
		Game.ClickOn("Button", Text.HIRE);
		Assert.Equal("RPC UpdatePlayer(1, 8000)", Game.Rpcs("UpdatePlayer")[0]);
		Assert.Equal(50000 - 800, UserPlayer.Credits);
		// Hiring must log no exception.
		Assert.DoesNotContain(Engine.log, l => l.StartsWith("EXCEPTION"));
		Game.Frames(1);
		// The hired mercenary is added after the two already held.
		Assert.Equal(new long[] { 9001, 9002, 8000 }, UserPlayer.MERCENARIES.Select(m => m.id));
		// Preparing the cooling mercenary costs 1/20 of its price per day pending, plus 1/20.
		Game.ClickOn("Label", Text.mercText[8]);
		Assert.Equal("RPC UpdatePlayer(3, 9002)", Game.Rpcs("UpdatePlayer")[1]);
		Assert.Equal(50000 - 800 - 1000, UserPlayer.Credits);
		Game.Frames(1);
		// Once prepared, the mercenary no longer offers the prepare label.
		Assert.Null(Game.Drawn("Label", Text.mercText[8]));
		Game.ClickOn("Label", Text.mercText[7]);
		// Firing 9001 removes it from the list.
		Assert.Equal("RPC UpdatePlayer(2, 9001)", Game.Rpcs("UpdatePlayer")[2]);
		Game.Frames(1);
		Assert.Equal(new long[] { 9002, 8000 }, UserPlayer.MERCENARIES.Select(m => m.id));
	}

	[Fact]
	public void RangeBarTapsMoveTheBoundsOnAnyScreenSizeAndTheWidenButtonAsksFromZero()
	{
		// Game.Start resets the screen to 1024x768, so the size is set again after it and one
		// frame laid out before tapping.
		Screen.width = 2048;
		Screen.height = 1536;
		try
		{
			Game.Start("Home");
			Screen.width = 2048;
			Screen.height = 1536;
			Game.Frames(1);
			// Taps at y 523 hit the range bar; both taps here send 5714 to 50000.
			Game.Click(150, 523);
			Assert.Equal("RPC GetMercenaries(5714, 50000)", Game.Rpcs("GetMercenaries")[1]);
			Game.Click(450, 523);
			Assert.Equal("RPC GetMercenaries(5714, 50000)", Game.Rpcs("GetMercenaries")[2]);
			Game.Frames(2);
			Assert.Equal(new long[] { 6000, 15000, 32000 }, NewMercPage.newHires.Select(h => h.hireCost));
			Game.ClickOn("Button", Text.homeTitles[1]);
			Game.Frames(20);
			Game.ClickOn("Button", Text.buttonText[18]);
			// The widen button asks from 0 up to 6000, the first hire cost listed above.
			Assert.Equal("RPC GetMercenaries(0, 6000)", Game.Rpcs("GetMercenaries").Last());
		}
		finally
		{
			// Restored so later tests lay out at the default size.
			Screen.width = 1024;
			Screen.height = 768;
		}
	}
}
