/*
 * Drives the Armoury scene headlessly through the Game helper and checks the results. Each test
 * starts the scene, sometimes with key=value settings such as "LEVEL=14" or "Credits=200000". It
 * then feeds clicks and drags and steps frames. The checks read what was drawn (GUI.trace,
 * Game.Drawn), what was logged or sent as RPCs (Engine.log, Game.Rpcs) and the UserPlayer state.
 * Click points are either fixed or parsed from a traced control's rectangle. A server answer
 * reaches the client only after Network.latency frames, so tests step frames before reading
 * anything the answer changes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ArmouryTests
{
	/// <summary>
	/// Each test expects exactly one live Chassis; Single throws if none or several are found, and
	/// destroyed ones are skipped by FindObjectsOfType.
	/// </summary>
	static Chassis Ship() { return (Chassis)Object.FindObjectsOfType(typeof(Chassis)).Single(); }

	static void OpenFrigate()
	{
		// The Frigate's entry is the last one in view.
		Game.Click(850, 712);
		// Two frames pass before callers read the ship, which by then is the Frigate, id 7.
		Game.Frames(2);
	}

	[Fact]
	public void DesignsListShowsOwnedLockedAndComingChassisAndTheStation()
	{
		Game.Start("Armoury");
		Assert.NotNull(Game.Drawn("Label", "BlasterScout"));
		Assert.NotNull(Game.Drawn("Label", StationDesign.GetStationName()));
		Assert.Equal(Text.stationChassisName[5], StationDesign.GetStationName());
		// The list is dragged up by 500 pixels and three frames are stepped before the later
		// entries, such as the Bomber, are looked for.
		Game.Drag(1000, 600, 1000, 100);
		Game.Frames(3);
		Assert.NotNull(Game.Drawn("Label", "Bomber"));
		Assert.NotNull(Game.Drawn("Label", GameCore.normaliseValue(ConfigurationClient.costs[16])));
		Assert.Contains(GUI.trace, l => l.StartsWith("Label [917,") && l.EndsWith(" 5"));
		Assert.NotNull(Game.Drawn("Label", Text.battleCore[2] + "18"));
		// Locked entries are drawn grey (0.5,0.5,0.5), the stub's Color.gray.
		Assert.Contains(GUI.trace, l => l.EndsWith("color=(0.5,0.5,0.5,1)  <ship11>"));
		Assert.Null(Game.Drawn("Label", "Battlecruiser"));
		// Below level 15 the station comes last, locked.
		Game.Start("Armoury", "LEVEL=14");
		// Trace lines read kind, [x,y,width,height] and text, so the first entry's label sits at
		// y=5 with the list at rest.
		Assert.Contains("Label [792,5,133,88] BlasterScout", GUI.trace);
		// Two drags and twenty frames carry the list to its end, where the locked station is named
		// by stationChassisName[3] rather than the [5] shown at the default level.
		Game.Drag(1000, 700, 1000, 100);
		Game.Drag(1000, 700, 1000, 100);
		Game.Frames(20);
		Assert.NotNull(Game.Drawn("Label", Text.stationChassisName[3]));
	}

	[Fact]
	public void SelectingADesignLoadsItsChassisAndWeaponsAndSavesIt()
	{
		Game.Start("Armoury");
		// A saved design starts with the chassis id, then one entry per slot, with -1 for an empty
		// slot.
		Assert.Equal("0,2,-1,-1", Ship().SaveToString());
		OpenFrigate();
		Assert.Equal(7, Ship().id);
		Assert.NotNull(Game.Drawn("Label", "LaserFrigate"));
		// Slots above the chassis' rank and module upgrades are emptied, and the design is saved so.
		Assert.Equal("7,12,12,8,-1,-1,-1", UserPlayer.ChassisDesigns[7]);
		Assert.Contains("Sound SelectHex", Engine.log);
		// A design never saved (NEW!) starts its own chassis and is saved from it.
		Game.Start("Armoury", "ChassisDesigns=[\"0\",\"1\",\"2\",\"3\",\"4\",null,\"6\",\"7\",\"8\",\"9\",\"10\",\"11\",\"12\",\"13\",\"14\",\"15\",\"\"]");
		Game.Click(850, 570);
		Game.Frames(2);
		Assert.Equal(5, Ship().id);
		Assert.StartsWith("5,", UserPlayer.ChassisDesigns[5]);
		// Engine.Call turns a script exception into an EXCEPTION log line instead of failing the
		// test, so this check is what catches a throw while loading the null design.
		Assert.DoesNotContain(Engine.log, l => l.StartsWith("EXCEPTION"));
	}

	[Fact]
	public void NamesComeFromTheWeaponsScores()
	{
		Game.Start("Armoury");
		Assert.Equal("NEW!", ShipDesign.calculateName(""));
		Assert.Equal("LaserFrigateRocket", ShipDesign.calculateName("7,12,12,8,5,-1,-1"));
		// Two size-4 cannons outscore two size-2 lasers; a module leads the name.
		Assert.Equal("ShieldedCannonDestroyerTorpedo", ShipDesign.calculateName("8,12,12,8,8,7,-1,10,-1"));
	}

	[Fact]
	public void UnlockingAChassisSpendsOrOpensTheBuyPopup()
	{
		Game.Start("Armoury");
		Game.Drag(1000, 600, 1000, 100);
		Game.Frames(3);
		Game.ClickOn("Label", "Bomber");
		// At the default credits no UpgradeLevel goes out, and the buy popup opens instead.
		Assert.Empty(Game.Rpcs("UpgradeLevel"));
		Assert.True(BuyPopup.open);
		Game.Start("Armoury", "Credits=200000");
		Game.Drag(1000, 600, 1000, 100);
		Game.Frames(3);
		Game.ClickOn("Label", "Bomber");
		// UpgradeLevel's first argument is 5 with a chassis id here and 6 with a weapon id in the
		// later tests; the second is the id unlocked.
		Assert.Equal(new[] { "RPC UpgradeLevel(5, 10)" }, Game.Rpcs("UpgradeLevel"));
		Assert.Equal(200000 - ConfigurationClient.costs[16], UserPlayer.Credits);
		Assert.Equal(25, UserPlayer.DarkMatter);
		Assert.Contains("LOG Record UnlockShip", Engine.log);
		// CHASSIS[10] is read only after a further frame, once the server's answer has had time to
		// arrive.
		Game.Frames(1);
		Assert.True(UserPlayer.CHASSIS[10]);
		Assert.NotNull(Game.Drawn("Label", "LaserBomberRocket"));
	}

	[Fact]
	public void UpgradesSpendSendAndWaitForTheServer()
	{
		Game.Start("Armoury");
		Game.ClickOn("Button", Text.titleText[1]);
		Assert.NotNull(Game.Drawn("Label", Text.titleText[6]));
		// A second press before the server's answer arrives is refused.
		Game.Click(930, 135);
		Game.Click(930, 135);
		// The fourth argument is the current level: 2 here, and 3 in the next request once the
		// answer has raised it.
		Assert.Equal(new[] { "RPC UpgradeItemWithDM(7, 0, 0, 2, 2)" }, Game.Rpcs("UpgradeItemWithDM"));
		// Starting from the default 50000 credits, this upgrade costs 300.
		Assert.Equal(50000 - 300, UserPlayer.Credits);
		Assert.Equal(28, UserPlayer.DarkMatter);
		// Network.latency is 2 and each frame's Deliver counts one down, so two frames bring the
		// answer and clear RequestManager.waiting.
		Game.Frames(2);
		Assert.False(RequestManager.waiting);
		Assert.Equal(3, UserPlayer.getChassisLevel(0, 0));
		Game.Click(930, 135);
		Assert.Equal("RPC UpgradeItemWithDM(7, 0, 0, 3, 2)", Game.Rpcs("UpgradeItemWithDM")[1]);
		Game.Frames(2);
		// The third '+' button holds the rank row; splitting 'Button [x,y,w,h] +' on '[' and ','
		// gives y at index 2, and adding 20 lands inside the button.
		string rank = GUI.trace.Where(l => l.StartsWith("Button") && l.EndsWith(" +")).ElementAt(2);
		Game.Click(930, float.Parse(rank.Split('[', ',')[2]) + 20);
		Assert.Equal("RPC UpgradeItemWithDM(7, 0, 1, 0, 2)", Game.Rpcs("UpgradeItemWithDM")[2]);
		Game.Start("Armoury", "LEVEL=12");
		Game.ClickOn("Button", Text.titleText[1]);
		Assert.Null(Game.Drawn("Label", Text.titleText[6]));
	}

	[Fact]
	public void ModuleSpaceIsOfferedWhileAModuleSlotIsLocked()
	{
		Game.Start("Armoury");
		OpenFrigate();
		Game.ClickOn("Button", Text.titleText[1]);
		Assert.NotNull(Game.Drawn("Label", Text.titleText[8]));
		// The search starts at the titleText[8] label, so the first '+' button after it belongs to
		// the module-space row.
		string plus = GUI.trace.Skip(GUI.trace.IndexOf(Game.Drawn("Label", Text.titleText[8]))).First(l => l.StartsWith("Button") && l.EndsWith(" +"));
		Game.Click(930, float.Parse(plus.Split('[', ',')[2]) + 20);
		Assert.Equal(new[] { "RPC UpgradeItem(7, 7, 3, 0)" }, Game.Rpcs("UpgradeItem"));
		Assert.Equal(5, UserPlayer.DarkMatter);
	}

	[Fact]
	public void WeaponsFillLinkedSlotsStackModulesAndUnlock()
	{
		// Sets the Frigate's (index 7) upgrade levels to [3,1,2,1] and gives enough credits for
		// the unlock at the end.
		Game.Start("Armoury", "Credits=200000", "chassisLevels=[null,null,null,null,null,null,null,[3,1,2,1],null,null,null,null,null,null,null,null,null]");
		OpenFrigate();
		Game.ClickOn("Button", Text.titleText[0]);
		// Size-6 racks are still locked, so the list holds sizes 2, 4 and 5 only.
		Assert.Null(Game.Drawn("Label", "Flak Turret"));
		// In the trace an item's button comes two lines before its name label; clicks land 40
		// pixels below the button's top.
		string twin = GUI.trace[GUI.trace.IndexOf(Game.Drawn("Label", "Twin Blaster")) - 2];
		Assert.StartsWith("Button", twin);
		Game.Click(940, float.Parse(twin.Split('[', ',')[2]) + 40);
		Game.Frames(1);
		// Twin Blaster, id 3, fills both linked slots at once, which is why 3 appears twice.
		Assert.Equal("7,3,3,8,-1,-1,-1", UserPlayer.ChassisDesigns[7]);
		Assert.Contains("Sound EquipWeapon", Engine.log);
		Game.Drag(1000, 600, 1000, 100);
		Game.Frames(5);
		string amp = GUI.trace[GUI.trace.IndexOf(Game.Drawn("Label", "Shield Amp")) - 2];
		Game.Click(940, float.Parse(amp.Split('[', ',')[2]) + 40);
		Game.Frames(1);
		string thruster = GUI.trace[GUI.trace.IndexOf(Game.Drawn("Label", "Thruster")) - 2];
		Game.Click(940, float.Parse(thruster.Split('[', ',')[2]) + 40);
		Game.Frames(1);
		// The modules take the last two places, Shield Amp as 14 and Thruster as 10.
		Assert.Equal("7,3,3,8,-1,14,10", UserPlayer.ChassisDesigns[7]);
		amp = GUI.trace[GUI.trace.IndexOf(Game.Drawn("Label", "Shield Amp")) - 2];
		// Once fitted, the Amp's button reads titleText[12], and pressing it again empties its
		// place back to -1.
		Assert.EndsWith(Text.titleText[12], amp);
		Game.Click(940, float.Parse(amp.Split('[', ',')[2]) + 40);
		Game.Frames(1);
		Assert.Equal("7,3,3,8,-1,14,-1", UserPlayer.ChassisDesigns[7]);
		Assert.Contains("Sound UnequipModule", Engine.log);
		// A locked weapon's button is three lines before its label, and its text titleText[13]
		// marks an unlock rather than a fit.
		string swarm = GUI.trace[GUI.trace.IndexOf(Game.Drawn("Label", "Swarm Missile")) - 3];
		Assert.EndsWith(Text.titleText[13], swarm);
		Game.Click(940, float.Parse(swarm.Split('[', ',')[2]) + 40);
		Assert.Equal(new[] { "RPC UpgradeLevel(6, 15)" }, Game.Rpcs("UpgradeLevel"));
		Assert.True(UserPlayer.WEAPONS[15]);
	}

	[Fact]
	public void AnUnlockedWeaponIsFittedWhereItFits()
	{
		Game.Start("Armoury", "LEVEL=22", "Credits=300000");
		Game.ClickOn("Button", Text.titleText[0]);
		// Unlocking Shield Booster, id 11, also fits it into the last slot of design 0, and
		// afterwards no weapon stays selected.
		string booster = GUI.trace[GUI.trace.IndexOf(Game.Drawn("Label", "Shield Booster")) - 3];
		Game.Click(940, float.Parse(booster.Split('[', ',')[2]) + 40);
		Assert.Equal(new[] { "RPC UpgradeLevel(6, 11)" }, Game.Rpcs("UpgradeLevel"));
		Game.Frames(1);
		Assert.Equal("0,2,-1,11", UserPlayer.ChassisDesigns[0]);
		Assert.Null(ShipDesign.selectedWep);
	}

	[Fact]
	public void AnOpenMissileRackListsOnlyAmmoWeaponsOfSizeTwo()
	{
		Game.Start("Armoury");
		// The Striker (slots 2, 6 and 5) is the seventh entry.
		Game.Click(850, 650);
		Game.Frames(2);
		Game.ClickOn("Button", Text.titleText[0]);
		Assert.NotNull(Game.Drawn("Label", "Rocket"));
		Assert.Null(Game.Drawn("Label", "Twin Blaster"));
		string torpedo = GUI.trace[GUI.trace.IndexOf(Game.Drawn("Label", "Torpedo")) - 2];
		Game.Click(940, float.Parse(torpedo.Split('[', ',')[2]) + 40);
		Game.Frames(1);
		// Torpedo, id 7, lands in the first slot of the Striker's design 6.
		Assert.Equal("6,7,5,-1", UserPlayer.ChassisDesigns[6]);
	}

	[Fact]
	public void SlotsTakeTheirSizesAndOpenWithUpgrades()
	{
		Game.Start("Armoury");
		OpenFrigate();
		Slot[] slots = Ship().getSlots();
		// Slots 0 and 1 are a linked pair, which is why one Twin Blaster filled both.
		Assert.Same(slots[1], slots[0].linked);
		Assert.True(slots[2].isAvailiable());
		Assert.False(slots[3].isAvailiable());
		Assert.True(slots[4].isAvailiable());
		Assert.False(slots[5].isAvailiable());
		Ship().loadFromBits("7,-1,-1,-1,-1,-1,-1".Split(','));
		slots[2].setDefault();
		slots[3].setDefault();
		slots[4].setDefault();
		Assert.Equal("7,-1,-1,2,5,-1,-1", Ship().SaveToString());
		Ship().loadFromBits("7,3,3,9,7,10".Split(','));
		// A shorter list is padded: six entries load and save back as seven, with -1 for the
		// missing slot.
		Assert.Equal("7,3,3,9,7,10,-1", Ship().SaveToString());
	}

	[Fact]
	public void ColoursAreChosenAndSwappedBetweenSlotsZeroAndTwo()
	{
		Game.Start("Armoury");
		Game.Click(241, 166);
		Game.Frames(1);
		Game.Click(290, 30);
		Assert.Equal(0x8888FF, UserPlayer.colors[0]);
		Game.Frames(1);
		Game.Click(241, 166);
		Game.Frames(1);
		Game.Click(600, 30);
		// After the second pick, 0x8888FF sits in slot 2 instead of slot 0.
		Assert.Equal(new[] { 0xF88844, 0x365CB0, 0x8888FF }, UserPlayer.colors);
		Game.Frames(1);
		// After one frame the ship's first colour follows UserPlayer.colors[0] through
		// Gfx.getColor.
		Assert.Equal(Gfx.getColor(0xF88844), Ship().colours[0]);
	}

	[Fact]
	public void DraggingTurnsTheShipWhichKeepsItsAngleAtRest()
	{
		Game.Start("Armoury");
		ShipDesign design = (ShipDesign)Object.FindObjectsOfType(typeof(ShipDesign))[0];
		Game.Frames(10);
		// The yaw is read from the camera rig's parent; after ten idle frames it rests at 105
		// degrees.
		Assert.Equal(105, design.camPos.parent.localRotation.yaw, 1);
		// A 100-pixel drag to the right adds 50 degrees, half a degree per pixel.
		Game.Drag(500, 400, 600, 400);
		Assert.Equal(155, design.camPos.parent.localRotation.yaw, 1);
		Game.Frames(10);
		Assert.Equal(155, design.camPos.parent.localRotation.yaw, 1);
		Assert.NotNull(Game.Drawn("Window", "[150,150,674,568]"));
	}

	[Fact]
	public void StatsLinesFollowTheFittedWeaponsAndUpgrades()
	{
		Game.Start("Armoury", "chassisLevels=[[2,0,1,0],null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null]");
		Assert.NotNull(Game.Drawn("Label", Text.boosts[12].Replace("%1", "13")));
		Assert.NotNull(Game.Drawn("Label", Text.boosts[14].Replace("%1", "48").Replace("%2", "8")));
		// The design is written directly and a frame is stepped, so the list shows the name
		// derived from the string, FighterRocket, which the next click looks for.
		UserPlayer.ChassisDesigns[4] = "4,5";
		Game.Frames(1);
		Game.ClickOn("Label", "FighterRocket");
		Game.Frames(2);
		Assert.NotNull(Game.Drawn("Label", Text.boosts[11]));
		Assert.NotNull(Game.Drawn("Label", Text.boosts[15].Replace("%1", "48")));
		Assert.Null(Game.Drawn("Label", Text.boosts[12].Replace("%1", "13")));
		UserPlayer.ChassisDesigns[5] = "5,3,0";
		Game.Frames(1);
		Game.ClickOn("Label", "BlasterInterceptor");
		Game.Frames(2);
		Assert.NotNull(Game.Drawn("Label", Text.boosts[12].Replace("%1", "8")));
		Assert.NotNull(Game.Drawn("Label", Text.boosts[16].Replace("%1", "16")));
		Assert.Null(Game.Drawn("Label", Text.boosts[0]));
		Game.ClickOn("Label", "FlakCormorant");
		Game.Frames(2);
		Assert.NotNull(Game.Drawn("Label", Text.boosts[0]));
	}

	[Fact]
	public void ResourceIconsShowWhatTheDesignNeeds()
	{
		Game.Start("Armoury");
		Assert.DoesNotContain(GUI.trace, l => l.EndsWith("<icon6>"));
		OpenFrigate();
		Assert.Contains(GUI.trace, l => l.StartsWith("Label") && l.EndsWith(" 20 <icon6>"));
		Assert.Equal(new[] { 10, 20, 0, 0, 0, 0 }, UserPlayer.getDesignResources(7));
	}

	[Fact]
	public void StationViewOpensFromLevelFifteen()
	{
		Game.Start("Armoury");
		Game.ClickOn("Label", StationDesign.GetStationName());
		Game.Frames(1);
		// Chassis id 16 is the station; its saved string holds 20 slot entries after the id.
		Assert.Equal(16, Ship().id);
		Assert.NotNull(Game.Drawn("Label", "Flak Turret x 1"));
		Assert.NotNull(Game.Drawn("Label", "Fighter Wing x2 x 1"));
		Assert.Equal("16,0,-1,-1,-1,-1,2,-1,-1,-1,-1,5,-1,-1,-1,-1,30,-1,-1,-1,-1", Ship().SaveToString());
		// No titleText[0] button is drawn for the station, so no weapon list opens there.
		Assert.Null(Game.Drawn("Button", Text.titleText[0]));
	}

	[Fact]
	public void FittedWeaponsFireBoltsThatFlyForward()
	{
		Game.Start("Armoury");
		// Five frames let a fitted weapon fire, and the first Bolt found is followed.
		Game.Frames(5);
		Bolt bolt = (Bolt)Object.FindObjectsOfType(typeof(Bolt))[0];
		Vector3 from = bolt.transform.position;
		Game.Frames(3);
		// At deltaTime 1/30, three frames cover 60 × 3 / 30 = 6 units, a speed of 60 units a
		// second, compared to two decimals.
		Assert.Equal(60 * 3 * Time.deltaTime, (bolt.transform.position - from).magnitude, 2);
		Game.Frames(70);
		// After 70 more frames the bolt is destroyed; the stub's == treats a destroyed object as
		// null, so the check holds though the reference remains.
		Assert.True(bolt == null);
	}
}
