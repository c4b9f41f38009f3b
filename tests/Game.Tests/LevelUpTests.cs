/*
 * Checks the level-up popup: which equipment rows, textures and descriptions appear for a given
 * LEVEL, that the popup blocks input until Continue destroys it, and that debug buttons step the
 * level of a record rebuilt from null. Each Game.Start clears PlayerPrefs and restarts the scene,
 * so one test can check several levels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelUpTests
{
	[Fact]
	public void RowsFollowTheLevel()
	{
		Game.Start("LevelUp", "LEVEL=1");
		Assert.NotNull(Game.Drawn("Texture", "<pig5>"));
		Assert.NotNull(Game.Drawn("Label", Text.REACHED_LEVEL));
		Assert.NotNull(Game.Drawn("Label", "Starting equipment"));
		// Of the two level-1 chassis and three level-1 weapons, the last of each is shown.
		Assert.NotNull(Game.Drawn("Label", "Corvette"));
		Assert.NotNull(Game.Drawn("Label", "Rocket"));
		Assert.Null(Game.Drawn("Label", "Blaster"));
		Assert.NotNull(Game.Drawn("Label", Text.chaDescriptions[1]));
		// The ship texture is drawn at a fixed 56x56 rect at the 1024x768 screen size.
		Assert.NotNull(Game.Drawn("Texture", "[452,192,56,56] <ship1>"));

		Game.Start("LevelUp", "LEVEL=10");
		Assert.NotNull(Game.Drawn("Texture", "<icon6>"));
		Assert.NotNull(Game.Drawn("Label", Text.resourceNames[1]));
		Assert.NotNull(Game.Drawn("Label", Text.resDescriptions[1]));
		Assert.NotNull(Game.Drawn("Label", "Frigate"));
		Assert.NotNull(Game.Drawn("Label", Text.wepDescriptions[12]));
		Assert.NotNull(Game.Drawn("Texture", "<weapons> uv[0.3,0,0.2,0.2]"));

		// A weapon with an effect shows its effect card; level 13 also brings the shields news.
		Game.Start("LevelUp", "LEVEL=13");
		Assert.NotNull(Game.Drawn("Texture", "<card62>"));
		Assert.NotNull(Game.Drawn("Label", "Shield Amp"));
		Assert.True(Game.Shows("additional shielding"));
	}

	[Fact]
	public void PopupHoldsInputUntilContinue()
	{
		Game.Start("LevelUp");
		// While the popup is up, BuyPopup.open is set, which holds other input.
		Assert.True(BuyPopup.open);
		Game.ClickOn("Button", Text.CONTINUE);
		Assert.False(BuyPopup.open);
		Assert.Empty(Object.FindObjectsOfType(typeof(LevelupPopup)));
		Game.Frames(1);
		Assert.Null(Game.Drawn("Label", Text.REACHED_LEVEL));
	}

	[Fact]
	public void DebugStepsTheLevelOfABlankRecord()
	{
		Game.Start("LevelUp");
		// One frame after clearing the record, a blank one at level 1 exists.
		UserPlayer.playerData = null;
		Game.Frames(1);
		Assert.NotNull(UserPlayer.playerData);
		Assert.Equal(1, UserPlayer.LEVEL);
		// Exactly one 32x32 button is drawn; the taps below hit the debug controls at the bottom
		// left.
		Assert.Single(GUI.trace, l => l.StartsWith("Button [") && l.EndsWith(",32,32]"));
		// Each tap at x 16 raises the level by one, from 1 to 4; a tap at x 48 lowers it.
		Game.Click(16, 750);
		Game.Click(16, 750);
		Game.Click(16, 750);
		Game.Frames(1);
		Assert.Equal(4, UserPlayer.LEVEL);
		Assert.NotNull(Game.Drawn("Label", "Gunboat"));
		Game.Click(48, 750);
		Assert.Equal(3, UserPlayer.LEVEL);
		UserPlayer.playerData.LEVEL = 50;
		// At level 50 a raise tap leaves the level unchanged.
		Game.Click(16, 750);
		Assert.Equal(50, UserPlayer.LEVEL);
	}
}
