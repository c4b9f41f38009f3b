/*
 * Exercises the fleet screen: card display, moving cards between library and fleet, the saved
 * fleet string, expansion, card deletion, the upgrade token, card packs, the bonus card and chat.
 * Most tests tap textures or buttons found in GUI.trace by their drawn text. They then check
 * UserPlayer fields, the RPCs sent, and what is drawn once Game.Frames lets server answers arrive.
 * UserPlayer.FLEET is a count followed by one value per entry. A card value is the card number
 * times 32 plus lower bits for copies and style.
 */
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FleetTests
{
	// The sample library plus cards 16-32, thirty in all: a full library.
	const string FullLibrary = "cards=[0,41,232,103,160,209,226,288,384,420,65,1056,-264,512,544,576,608,640,672,704,736,768,800,832,864,896,928,960,992,1024]";

	/// <summary>
	/// Takes the first FleetCore in the scene, so a fleet scene must already be loaded by
	/// Game.Start.
	/// </summary>
	static FleetCore Screen() { return (FleetCore)Object.FindObjectsOfType(typeof(FleetCore))[0]; }

	[Fact]
	public void CardsShowCostStarsCountsAndLocks()
	{
		Game.Start("Fleet");
		// Chassis 12 is not owned and card 13 needs level 25: both greyed, with the lock icon.
		Assert.Contains(GUI.trace, l => l == "Texture [887,327,88,88] color=(0.5,0.5,0.5,1) <card12>");
		Assert.Contains(GUI.trace, l => l == "Texture [907,363,48,48] <icon12>");
		Assert.Contains(GUI.trace, l => l == "Texture [139,491,48,48] <icon12>");
		// Legendary card 3 shows five stars and both extras; three copies of card 6 show "x3".
		Assert.Contains(GUI.trace, l => l == "Texture [403,323,40,40] <extra5>");
		Assert.Contains(GUI.trace, l => l == "Label [603,355,64,32] x3");
		Assert.NotNull(Game.Drawn("Label", "(5/5)"));
	}

	[Fact]
	public void LibraryCardsMoveIntoTheFleetUntilItIsFullAndBack()
	{
		Game.Start("Fleet", "FLEET=\"2,0,41\"");
		// Card 5 is appended as 5 * 32 = 160 and the leading count goes from 2 to 3; card 9
		// follows as 288.
		Game.ClickOn("Texture", "<card5>");
		Assert.Equal("3,0,41,160", UserPlayer.FLEET);
		Game.ClickOn("Texture", "<card9>");
		Assert.Equal("4,0,41,160,288", UserPlayer.FLEET);
		// With five cards the fleet is full, so card 33 is refused and the string is unchanged.
		Game.ClickOn("Texture", "<card33>");
		Assert.Equal("4,0,41,160,288", UserPlayer.FLEET);
		Assert.NotNull(Game.Drawn("Label", "(5/5)"));
		// Tapping a fleet card sends it back: entry 0 is removed and the count drops to 3.
		Game.ClickOn("Texture", "<card0>");
		Assert.Equal("3,41,160,288", UserPlayer.FLEET);
		Assert.Contains("Sound SelectCard", Engine.log);
	}

	[Fact]
	public void StylesStackUpToFourCopiesAndTheDeckGivesBackWhatTheFleetTakes()
	{
		Game.Start("Fleet", "FLEET=\"0\"");
		FleetCore fleet = Screen();
		// Four copies of style 2 fit in one entry and a fifth is refused. The entry saves as 7 *
		// 32 + 3 * 8 + 2 = 250, so four copies are stored as 3 in the eights.
		for (int i = 0; i < 4; i++)
			Assert.True(fleet.addToFleet(7, 2));
		Assert.False(fleet.addToFleet(7, 2));
		Assert.Equal("1," + (7 * 32 + 3 * 8 + 2), fleet.SaveToString());
		Assert.Equal(4, fleet.cardsInFleet());
		// Another style of the same card is its own entry.
		Assert.True(fleet.addToFleet(7, 3));
		Assert.Equal(5, fleet.cardsInFleet());
		// The fleet now holds five cards, so any further card is refused.
		Assert.False(fleet.addToFleet(1, 0));
		// Taking the last copy leaves a loadable placeholder that addToDeck restores.
		Assert.True(fleet.takeFromDeck(7, 2));
		Assert.False(fleet.takeFromDeck(7, 2));
		fleet.addToDeck(7, 2);
		Assert.True(fleet.takeFromDeck(7, 2));
	}

	[Fact]
	public void ExpandFleetCostsFiveDarkMatter()
	{
		Game.Start("Fleet");
		// Expanding costs five dark matter: 30 drops to 25, the limit goes from 5 to 9, and the
		// button is no longer drawn.
		Game.ClickOn("Button", Text.titleText[19] + "\n");
		Assert.Equal(new[] { "RPC UpgradeLevel(0, 0)" }, Game.Rpcs("UpgradeLevel"));
		Assert.Equal(25, UserPlayer.DarkMatter);
		Game.Frames(1);
		Assert.NotNull(Game.Drawn("Label", "(5/9)"));
		Assert.Null(Game.Drawn("Button", Text.titleText[19] + "\n"));
	}

	[Fact]
	public void FullLibraryDeletesMarkedCardsHighestIndexFirstOrExpands()
	{
		Game.Start("Fleet", FullLibrary);
		// A full library shows the buttonText[30] notice; dataBanksText[10] enters delete mode.
		Assert.NotNull(Game.Drawn("Label", Text.buttonText[30]));
		Game.ClickOn("Button", Text.dataBanksText[10]);
		Game.ClickOn("Texture", "<card16>");
		// Three taps on card 20 mark it, unmark it and mark it again, so two cards end up marked.
		Game.ClickOn("Texture", "<card20>");
		Game.ClickOn("Texture", "<card20>");
		Game.ClickOn("Texture", "<card20>");
		// Cards in the fleet cannot be marked.
		Game.ClickOn("Texture", "<card0>");
		Assert.Equal(2, GUI.trace.Count(l => l.StartsWith("Button") && l.EndsWith(" X")));
		Game.ClickOn("Button", Text.buttonText[28]);
		// Card 16 sits at library index 13 (512 / 32) and card 20 at index 17 (640 / 32). The
		// higher index is sent first.
		Assert.Equal(new[] { "RPC UpgradeItem(2, 17, 0, 0)", "RPC UpgradeItem(2, 13, 0, 0)" }, Game.Rpcs("UpgradeItem"));
		Game.Frames(2);
		Assert.Equal(28, UserPlayer.cards.Length);
		Assert.DoesNotContain(512, UserPlayer.cards);
		Assert.DoesNotContain(640, UserPlayer.cards);
		Game.Start("Fleet", FullLibrary);
		Game.ClickOn("Button", Text.dataBanksText[10]);
		// buttonText[29] leads to the expand offer instead. It costs 5 dark matter and raises the
		// limit from 30 to 40, which clears the full notice.
		Game.ClickOn("Button", Text.buttonText[29]);
		Assert.NotNull(Game.Drawn("Button", Text.dataBanksText[8]));
		Game.ClickOn("Button", Text.dataBanksText[8]);
		Assert.Equal(new[] { "RPC UpgradeLevel(1, 0)" }, Game.Rpcs("UpgradeLevel"));
		Assert.Equal(25, UserPlayer.DarkMatter);
		Game.Frames(1);
		Assert.Equal(40, UserPlayer.MaxCards);
		Assert.Null(Game.Drawn("Label", Text.buttonText[30]));
	}

	[Fact]
	public void UpgradeTokenIsSpentOnTheChosenCard()
	{
		Game.Start("Fleet", "HasUpgradeToken=true");
		Game.ClickOn("Button", Text.dataBanksText[11]);
		Assert.NotNull(Game.Drawn("Label", Text.dataBanksText[5]));
		// A legendary card cannot be upgraded further.
		Assert.Null(Game.Drawn("Texture", "<card3>"));
		Game.ClickOn("Texture", "<card9>");
		Game.ClickOn("Button", Text.dataBanksText[6] + FleetComponentClient.getComponentLongName(288) + Text.dataBanksText[7]);
		Assert.Equal(new[] { "RPC UseUpgradeToken(288)" }, Game.Rpcs("UseUpgradeToken"));
		Assert.False(UserPlayer.HasUpgradeToken);
		Game.Frames(2);
		// Card 9 at library index 7 goes from 288 to 290, and 9 * 32 + 2 is named ELITE.
		Assert.Equal(290, UserPlayer.cards[7]);
		Assert.Equal(Text.ELITE + "Falcon", FleetComponentClient.getComponentLongName(9 * 32 + 2));
		Assert.Equal(Text.LEGENDARY + "Falcon", FleetComponentClient.getComponentLongName(9 * 32 + 8 + 7));
	}

	[Fact]
	public void FreeCardsAfterThreeVictoriesThenNewAndBonusCards()
	{
		Game.Start("Fleet", "FLEET=\"2,0,41\"");
		// The stored retaliation list is expected to be emptied by taking the free cards. The "-"
		// default would show a removed key, so "" means it was set empty.
		PlayerPrefs.SetString("Retaliations", Packing.packLong(new long[] { 501 }));
		Game.ClickOn("Button", Text.buttonText[32]);
		Assert.Equal(new[] { "RPC GetMoreCards(0)" }, Game.Rpcs("GetMoreCards"));
		Assert.True(UserPlayer.GotFreeStuff);
		Assert.Equal("", PlayerPrefs.GetString("Retaliations", "-"));
		Game.Frames(1);
		Assert.NotNull(Game.Drawn("Label", Text.dataBanksText[22]));
		// Free cards come as three new cards with no bonus card, and the sample library of 13
		// grows to 16.
		Assert.Equal(3, GameCore.inst.getNewCards().Count);
		Assert.Equal(-1, GameCore.inst.getBonusCard());
		Assert.Equal(16, UserPlayer.cards.Length);
		Assert.NotNull(Game.Drawn("Label", Text.buttonText[33]));
		int card = GameCore.inst.getNewCards()[0];
		Game.ClickOn("Button", Text.dataBanksText[27]);
		Assert.Null(GameCore.inst.getNewCards());
		Assert.Null(Game.Drawn("Label", Text.dataBanksText[22]));
		Assert.Contains(card, UserPlayer.cards);
	}

	[Fact]
	public void CardPacksByLevelAndTheBonusCard()
	{
		Game.Start("Fleet", "LEVEL=45", "DarkMatter=51", "GotFreeStuff=true", "MaxCardsRaw=5");
		foreach (int pack in new[] { 14, 16, 18, 20 })
		{
			Game.ClickOn("Button", Text.dataBanksText[pack]);
			Game.Frames(1);
			Assert.NotNull(Game.Drawn("Label", Text.dataBanksText[23]));
			// Five cards, packs 2-4 of level 20, 30 and 40 or more.
			Assert.Equal(5, GameCore.inst.getNewCards().Count);
			// The minimum level is (pack - 12) * 5: pack 16 gives 20, pack 18 gives 30, pack 20
			// gives 40, and pack 14 has none. None exceeds the player's 45.
			Assert.All(GameCore.inst.getNewCards(), c => Assert.InRange(FleetComponentClient.getComponent(c / 32).componentLevel, pack < 16 ? 0 : (pack - 12) * 5, 45));
			Game.ClickOn("Button", Text.dataBanksText[26]);
		}
		Assert.Equal(new[] { "RPC GetMoreCards(1)", "RPC GetMoreCards(2)", "RPC GetMoreCards(3)", "RPC GetMoreCards(4)" }, Game.Rpcs("GetMoreCards"));
		// The four packs cost 50 of the 51 dark matter. The fifth try sends nothing and opens the
		// buy popup.
		Assert.Equal(1, UserPlayer.DarkMatter);
		Game.ClickOn("Button", Text.dataBanksText[14]);
		Assert.Equal(4, Game.Rpcs("GetMoreCards").Count);
		Assert.True(BuyPopup.open);
	}

	[Fact]
	public void BonusCardIsBoughtForOneDarkMatter()
	{
		Game.Start("Fleet", "GotFreeStuff=true");
		Game.ClickOn("Button", Text.dataBanksText[14]);
		Game.Frames(1);
		int bonus = GameCore.inst.getBonusCard();
		Assert.NotEqual(-1, bonus);
		Game.ClickOn("Button", Text.dataBanksText[24]);
		Assert.Equal(new[] { "RPC BuyBonusCard(" + bonus + ")" }, Game.Rpcs("BuyBonusCard"));
		// From 30: 5 for the pack and 1 for the bonus card.
		Assert.Equal(30 - 5 - 1, UserPlayer.DarkMatter);
		Game.Frames(1);
		Assert.Equal(new[] { bonus }, GameCore.inst.getNewCards());
		// New cards that reach a library in delete mode are put aside; the bonus card is not bought.
		Game.Start("Fleet", FullLibrary);
		Game.ClickOn("Button", Text.dataBanksText[10]);
		// New cards arrive from the server while delete mode is on; Frames(3) lets them be
		// handled.
		uLink.Network.SendToClient("ReceiveNewCards", "[64]", 66);
		Game.Frames(3);
		Assert.Empty(Game.Rpcs("BuyBonusCard"));
		Assert.Equal(30, UserPlayer.DarkMatter);
		Assert.Null(GameCore.inst.getNewCards());
	}

	[Fact]
	public void NewCardTapJoinsTheFleet()
	{
		// New cards can be taken while no bonus card is offered, as with the free cards.
		Game.Start("Fleet", "FLEET=\"2,0,41\"");
		Game.ClickOn("Button", Text.buttonText[32]);
		Game.Frames(1);
		int card = GameCore.inst.getNewCards()[0];
		// The first new card is drawn right after the pig.
		string line = GUI.trace[GUI.trace.FindIndex(l => l.EndsWith("<pig1>")) + 1];
		string[] r = line.Substring(line.IndexOf('[') + 1, line.IndexOf(']') - line.IndexOf('[') - 1).Split(',');
		Game.Click(float.Parse(r[0]) + 10, float.Parse(r[1]) + 10);
		// The card is appended as the last fleet entry, and the new-card list empties.
		Assert.EndsWith("," + card, UserPlayer.FLEET);
		Assert.Null(GameCore.inst.getNewCards());
	}

	[Fact]
	public void ChatIsOpenedTypedSentAndClosed()
	{
		Game.Start("Fleet");
		Game.Click(500, 690);
		Assert.True(ChatHandler.chatOpen);
		Game.Frames(1);
		Game.ClickOn("Button", Text.ClickToChat);
		// Sending with nothing typed sends no message.
		Game.ClickOn("Button", Text.SendChat);
		Assert.Empty(Game.Rpcs("ChatMessage"));
		Game.ClickOn("Button", Text.ClickToChat);
		Game.Frames(1);
		Game.Type("hello fleet");
		Game.ClickOn("Button", Text.SendChat);
		Assert.Equal(new[] { "RPC ChatMessage(hello fleet)" }, Game.Rpcs("ChatMessage"));
		// The sent line is shown under the sample player's name.
		Assert.True(Game.Shows("Admiral Bacon: hello fleet"));
		Game.ClickOn("Button", Text.CloseChat);
		Assert.False(ChatHandler.chatOpen);
		Assert.Equal(3, GUI.trace.Count(l => l.StartsWith("Texture [1") && l.EndsWith("<star>")));
	}

	[Fact]
	public void ServerChatAndAwardsAppearWithUnpackedNames()
	{
		Game.Start("Fleet");
		string name = Text.cNames[1] + Text.ofThe + Text.eNames[3];
		// %p takes the unpacked player name and %1 the value, here formatted as 1.5 with the
		// second number unit.
		Assert.True(Game.Shows(Text.ChatAwards[0].Replace("%p", name).Replace("%1", "1.5" + Text.numberUnits[1])));
		Assert.True(Game.Shows(Text.ChatAwards[4].Replace("%p", Text.cNames[12] + Text.ofThe + Text.eNames[7]).Replace("%1", "Frigate")));
		Assert.True(Game.Shows(Text.ChatAwards[2].Replace("%p", Text.cNames[8] + Text.ofThe + Text.eNames[10]).Replace("%1", "3.2" + Text.numberUnits[1])));
		Assert.False(Game.Shows(Text.ChatAwards[3].Replace("%p", Text.cNames[4] + Text.ofThe + Text.eNames[6]).Replace("%1", "5")));
	}

	[Fact]
	public void AwardsThreeAndSixAddNothingAndTheLogKeepsAHundredLines()
	{
		Game.Start("Fleet");
		// The private message list is read through reflection so its length can be checked
		// directly.
		IList<ChatMessage> messages = (IList<ChatMessage>)typeof(ChatHandler).GetField("messages", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ChatHandler.inst);
		int count = messages.Count;
		ChatHandler.GetAwardMessage(3, "x", "5");
		ChatHandler.GetAwardMessage(6, "x", "7");
		Assert.Equal(count, messages.Count);
		uLink.Network.SendToClient("ReceiveAward", 1, "\uE001", "");
		Game.Frames(3);
		// A received award lands at index 0, the newest position, with its name unpacked.
		Assert.Equal(Text.ChatAwards[1].Replace("%p", Text.cNames[1]), messages[0].message);
		for (int i = 0; i < 120; i++)
			ChatHandler.GetChatMessage("p", 1, "line " + i);
		Assert.Equal(100, messages.Count);
		Assert.Equal("line 119", messages[0].message);
	}
}
