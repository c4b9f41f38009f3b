/*
 * Plays the Intro scene frame by frame: the first caption appears only after its timer, each later
 * caption's button shows the next caption, and the last button sends exactly one StartNPCBattle
 * RPC and loads the Battle level.
 */
using UnityEngine;
using Xunit;

public class IntroTests
{
	[Fact]
	public void CaptionsFollowTheirTimersAndTheLastStepStartsOneBattle()
	{
		Game.Start("Intro");
		Assert.False(Game.Shows(Text.introText[0]));
		Game.Frames(150);
		Assert.NotNull(Game.Drawn("Label", Text.introText[0]));
		Assert.Null(Game.Drawn("Button", Text.introText[1]));
		Game.Frames(30);
		Game.ClickOn("Button", Text.introText[1]);
		Game.Frames(10);
		Intro intro = (Intro)Object.FindObjectsOfType(typeof(Intro))[0];
		// Even indices of introText are labels and the following odd index is the button that
		// advances past them.
		for (int caption = 2; caption <= 16; caption += 2)
		{
			if (caption == 2 || caption == 8 || caption == 12)
				Game.Frames(10);
			// The pig's pose is shown again unmoved after the drift toward the captain.
			if (caption == 14)
				Assert.Equal(new Vector3(0, 2, -5).ToString(), intro.cam.transform.position.ToString());
			Assert.NotNull(Game.Drawn("Label", Text.introText[caption]));
			Game.ClickOn("Button", Text.introText[caption + 1]);
			Game.Frames(2);
		}
		Game.Frames(10);
		Assert.Single(Game.Rpcs("StartNPCBattle"));
		Assert.Equal("RPC StartNPCBattle(0)", Game.Rpcs("StartNPCBattle")[0]);
		Assert.Contains("LOG LoadLevel Battle", Engine.log);
	}
}
