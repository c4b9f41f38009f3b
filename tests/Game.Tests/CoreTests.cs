/*
 * Checks name packing, language fallback, tutorial steps, number and time formatting, and
 * spending. Each test starts a scene with Game.Start, which can take "name=value" overrides for
 * player fields, then drives it with clicks, typing and frames. Results are read back from
 * GUI.trace (one line per drawn control: kind, rect and text), Engine.log, Game.Rpcs and static
 * state such as UserPlayer and TutorialRenderer. The French test changes static text fields and
 * the system language, so it restores both in a finally block.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class CoreTests
{
	[Fact]
	public void NamePackerShowsThePackedNameItsLengthAndTheNameBack()
	{
		Game.Start("NamePacker");
		string typed = Text.cNames[1] + Text.ofThe + Text.eNames[8];
		Game.Click(10, 10);
		Game.Type(typed);
		Game.Frames(1);
		// Trace entries 0, 2 and 3 are the text field, the packed length and the name unpacked
		// again. A name word, Text.ofThe and a second name word pack to three characters.
		Assert.Equal("TextField [0,0,400,50] " + typed, GUI.trace[0]);
		Assert.Equal("Label [0,100,400,50] 3", GUI.trace[2]);
		Assert.Equal("Label [0,150,400,50] " + typed, GUI.trace[3]);
		Game.Type("");
		Assert.Equal("Label [0,100,400,50] 0", GUI.trace[2]);
	}

	[Fact]
	public void PackingIsReversibleForAnyTextAndShortensNameWords()
	{
		// Round trips cover plain text, the LEGENDARY and ELITE prefixes around other text, raw
		// characters from the Unicode private use range, and two name words in a row.
		foreach (string name in new[] { "plain", Text.LEGENDARY + "x" + Text.ELITE, "\uE001\uE0FF" + Text.eNames[14], Text.eNames[1] + Text.eNames[14] })
			Assert.Equal(name, GameCore.UnpackName(GameCore.PackName(name)));
		Assert.Equal(2, GameCore.PackName(Text.eNames[1] + Text.eNames[14]).Length);
		Assert.Equal(1, GameCore.PackName(Text.eNames[5]).Length);
	}

	[Fact]
	public void FrenchSystemLanguageShowsTextFrWhereItHasTheField()
	{
		Dictionary<FieldInfo, object> saved = new Dictionary<FieldInfo, object>();
		// Every public static field of TextCNY is saved first, so the finally block can put the
		// values back even when an assertion fails.
		foreach (FieldInfo f in typeof(TextCNY).GetFields(BindingFlags.Public | BindingFlags.Static))
			saved[f] = f.GetValue(null);
		try
		{
			Application.systemLanguage = SystemLanguage.French;
			Game.Start("Fleet");
			Assert.NotNull(Game.Drawn("Label", TextFR.yourWarFleet));
			// ChatAwards is not in TextFR: the award lines keep TextCNY's wording.
			Assert.True(Game.Shows(((string[])saved[typeof(TextCNY).GetField("ChatAwards")])[5].Replace("%p", Text.cNames[6] + Text.ofThe + Text.eNames[9]).Replace("%1", "Laser")));
		}
		finally
		{
			Application.systemLanguage = SystemLanguage.English;
			foreach (KeyValuePair<FieldInfo, object> kv in saved)
				kv.Key.SetValue(null, kv.Value);
		}
		Game.Start("Fleet");
		Assert.NotNull(Game.Drawn("Label", TextCNY.yourWarFleet));
	}

	[Fact]
	public void TutorialPromptsAdvanceOnTapOrOnTheirCondition()
	{
		Game.Start("Fleet", "tutorialState=16", "FLEET=\"2,0,41\"");
		Assert.True(Game.Shows(Text.tutorialText[55]));
		// State 16 is a tap-to-continue prompt, so one tap moves it to 17.
		Game.Click(600, 30);
		Assert.Equal(17, TutorialRenderer.tutorialState);
		// 17 is no tap-to-continue prompt: it waits for five cards in the fleet.
		Game.Click(600, 30);
		Assert.Equal(17, TutorialRenderer.tutorialState);
		Assert.True(Game.Shows(Text.tutorialText[56]));
		Game.ClickOn("Texture", "<card5>");
		Assert.Equal(17, TutorialRenderer.tutorialState);
		// Card 5 alone leaves the fleet short. Card 9 completes it, and the check runs on a later
		// frame, hence Frames(2).
		Game.ClickOn("Texture", "<card9>");
		Game.Frames(2);
		Assert.Equal(18, TutorialRenderer.tutorialState);
		Assert.True(Game.Shows(Text.tutorialText[57]));
		// While 18 shows, fleet cards stay put.
		string fleet = UserPlayer.FLEET;
		Game.ClickOn("Texture", "<card0>");
		Assert.Equal(fleet, UserPlayer.FLEET);
	}

	[Fact]
	public void HomeAndArmouryPromptsAdvanceOnTheirConditions()
	{
		// 59 waits for the pilots' first upgrade, which the sample player has made.
		Game.Start("Home", "tutorialState=58");
		Assert.True(Game.Shows(Text.resourceTutorial[1]));
		Game.Click(500, 400);
		Game.Frames(2);
		Assert.Equal(60, TutorialRenderer.tutorialState);
		Game.Start("Armoury", "tutorialState=26");
		Assert.True(Game.Shows(Text.tutorialText[2]));
		// A tap does not pass state 26; it waits for the tab button labelled titleText[1].
		Game.Click(500, 400);
		Assert.Equal(26, TutorialRenderer.tutorialState);
		Game.ClickOn("Button", Text.titleText[1]);
		Assert.Equal(27, TutorialRenderer.tutorialState);
		// 28 waits for a first blaster upgrade, which the server's answer brings.
		Game.Start("Armoury", "tutorialState=28", "weaponLevels=[" + string.Join(",", Enumerable.Repeat("null", 36)) + "]");
		Game.ClickOn("Button", Text.titleText[1]);
		Game.Click(930, 355);
		Assert.Equal(new[] { "RPC UpgradeItemWithDM(8, 2, 0, 0, 2)" }, Game.Rpcs("UpgradeItemWithDM"));
		// Sending the request is not enough: the state moves only once the answer is handled over
		// the next frames.
		Assert.Equal(28, TutorialRenderer.tutorialState);
		Game.Frames(2);
		Assert.Equal(29, TutorialRenderer.tutorialState);
	}

	[Fact]
	public void NumbersAndDurationsUseTheTextUnits()
	{
		Assert.Equal("999", GameCore.normaliseValue(999));
		Assert.Equal("2.5" + Text.numberUnits[1], GameCore.normaliseValue(25000));
		Assert.Equal("1.2" + Text.numberUnits[0], GameCore.normaliseValue(1234));
		Assert.Equal(Text.timeStrings[4], GameCore.GetTimeString(299));
		Assert.Equal(Text.timeStrings[8], GameCore.GetTimeString(7200));
		// 25200 and 25201 pick different entries, so 25200 seconds is a boundary of GetTimeString.
		Assert.Equal(Text.timeStrings[13], GameCore.GetTimeString(25200));
		Assert.Equal(Text.timeStrings[3], GameCore.GetTimeString(25201));
	}

	[Fact]
	public void SpendingTakesNothingAndOpensTheBuyPopupWhenShort()
	{
		Game.Start("Fleet", "Credits=100", "DarkMatter=3");
		// The credits cover 50, but 3 dark matter is short of 5. Neither is taken, and the buy
		// popup opens naming the shortfall of 2.
		Assert.False(GameCore.spendCashAndDarkMatter(50, 5, "X"));
		Assert.Equal(100, UserPlayer.Credits);
		Assert.Equal(3, UserPlayer.DarkMatter);
		Assert.True(BuyPopup.open);
		Game.Frames(1);
		Assert.True(Game.Shows("X" + Text.shopWords[2] + "2" + Text.shopWords[4]));
		// shopWords[12] starts a store purchase, which logs as not paid here. shopWords[8] closes
		// the popup.
		Game.ClickOn("Button", Text.shopWords[12]);
		Assert.Contains(Engine.log, l => l.StartsWith("Store: purchase not paid"));
		Game.ClickOn("Button", Text.shopWords[8]);
		Assert.False(BuyPopup.open);
		// Spending exactly the balance succeeds and leaves 0.
		Assert.True(GameCore.spendCash(100, "Y"));
		Assert.Equal(0, UserPlayer.Credits);
	}
}
