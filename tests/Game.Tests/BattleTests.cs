using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
	static Chassis[] Ships(Transform fleet) { return Object.FindObjectsOfType(typeof(Chassis)).Cast<Chassis>().Where(c => c.transform.parent == fleet).ToArray(); }

	static void Restart(string boosts)
	{
		PlayerPrefs.SetString("BattleBoost", boosts);
		Application.LoadLevel("Battle");
		Game.Frames(1);
	}

	[Fact]
	public void TheServerAnswerStartsTheBattleWithThreeBoostOffers()
	{
		Game.Start("Battle");
		Assert.Equal(new[] { "RPC StartNPCBattle(0)" }, Game.Rpcs("StartNPCBattle"));
		Assert.NotNull(BattleArena.inst);
		Assert.Equal(3, GUI.trace.Count(l => l.EndsWith(Text.getBoost.Replace("\n", "\\n"))));
		// G and M always; L, S and H from the fleet's lasers, scouts and frigates.
		Assert.Equal(new[] { "G", "H", "L", "M", "S" }, Engine.log.Where(l => l.StartsWith("LOG Possible Boost : ")).Select(l => l.Substring(21)).OrderBy(b => b));
		// Chassis boosts follow the chassis a design holds: design 0 holding chassis 12 offers A, not S.
		Game.Start("Battle", "FLEET=\"1,0\"", "ChassisDesigns=[\"12,-1\"]");
		Assert.Equal(new[] { "A", "G", "M" }, Engine.log.Where(l => l.StartsWith("LOG Possible Boost : ")).Select(l => l.Substring(21)).OrderBy(b => b));
	}

	[Fact]
	public void BoughtBoostsLastFiveBattlesAndStartingUsesOneCharge()
	{
		Game.Start("Battle");
		Game.ClickOn("Button", Text.getBoost);
		Assert.Equal(25, UserPlayer.DarkMatter);
		Assert.Contains("LOG Record BattleBoost", Engine.log);
		string bought = PlayerPrefs.GetString("BattleBoost", "");
		Assert.Equal(5, bought.Length);
		Assert.Single(bought.Distinct());
		Assert.NotNull(Game.Drawn("Label", Text.activeBoost));
		Game.ClickOn("Button", Text.startBattle);
		Assert.True(BattleBoostPopup.EnterBattle);
		Assert.Equal(bought.Substring(1), PlayerPrefs.GetString("BattleBoost", ""));
		Assert.True(BattleBoostPopup.HasBoost(bought.Substring(0, 1)));
	}

	[Fact]
	public void ChargesComeFromPlayerPrefsAndFewOffersStartAtOnce()
	{
		Game.Start("Battle", "DarkMatter=4");
		Restart("GGHHHS");
		// G, H and S hold charges: only L and M are left to offer, so the battle starts at once.
		Assert.Equal("GHS", new string(BattleBoostPopup.activeBoosts.OrderBy(c => c).ToArray()));
		Assert.True(BattleBoostPopup.EnterBattle);
		Assert.Equal("GHH".OrderBy(c => c), PlayerPrefs.GetString("BattleBoost", "").OrderBy(c => c));
		Restart("");
		Assert.Equal(3, GUI.trace.Count(l => l.StartsWith("Button") && l.EndsWith(Text.getBoost.Replace("\n", "\\n"))));
		Assert.NotNull(Game.Drawn("Label", Text.boostsDarkMatter));
		Game.ClickOn("Button", Text.getBoost);
		Assert.Equal("", PlayerPrefs.GetString("BattleBoost", ""));
		Assert.Equal(4, UserPlayer.DarkMatter);
	}

	[Fact]
	public void BothFleetsArePlacedFromTheirCardsAndDesigns()
	{
		Game.Start("Battle");
		Game.ClickOn("Button", Text.startBattle);
		Game.Frames(1);
		BattleArena arena = BattleArena.inst;
		Chassis[] mine = Ships(arena.myFleet);
		// Cards 0, 1 (two copies) and 7 (two copies), and the ready mercenary's frigate.
		Assert.Equal(new[] { 0, 1, 1, 7, 7, 7 }, mine.Select(c => c.id).OrderBy(i => i));
		Assert.All(mine.Where(c => c.id == 7), c => Assert.Equal(UserPlayer.ChassisDesigns[7], c.SaveToString()));
		Chassis[] theirs = Ships(arena.theirFleet);
		// Cards 3, 6 (two copies) and 8, the station, and escorts for fighter power 3: cards 19 and 40.
		Assert.Equal(new[] { 3, 4, 4, 4, 5, 5, 5, 5, 5, 6, 6, 8, 16 }, theirs.Select(c => c.id).OrderBy(i => i));
		Chassis station = theirs.Single(c => c.id == 16);
		Assert.Equal(2, station.GetComponent<StationDesign>().turretPower);
		Assert.Equal(arena.theirFleet.position, station.transform.position);
		// A ship sits at its layout offset, lowered by twice its footprint plus its card's shift.
		Chassis wingman = theirs.Where(c => c.id == 4).OrderBy(c => c.transform.position.x).First();
		Vector3 offset = wingman.transform.position - arena.theirFleet.position;
		Assert.Equal(-15, offset.x, 3);
		Assert.Equal(0, offset.z, 3);
		Assert.InRange(offset.y + 2 * wingman.footPrint, -25, 25);
	}

	[Fact]
	public void CameraKeepsTheEnemyAtBattleRangeAndDrawsTheCardRow()
	{
		Game.Start("Battle");
		Assert.Null(Game.Drawn("Box", "DECK"));
		Game.ClickOn("Button", Text.startBattle);
		BattleArena.inst.myFleet.position = new Vector3(10, 0, 5);
		Game.Frames(2);
		Assert.Equal(new Vector3(160, 0, 5).ToString(), BattleArena.inst.theirFleet.position.ToString());
		Assert.Equal(5, GUI.trace.Count(l => l.StartsWith("Button") && l.Contains("CARD ")));
		Assert.NotNull(Game.Drawn("Box", "[146,622,146,146] DECK"));
		Vector3 cam = BattleArena.inst.cam.transform.position;
		Assert.True(cam.y > 40, cam.ToString());
	}

	[Fact]
	public void DamageNumbersRiseFadeAndStayOnScreen()
	{
		Game.Start("Battle");
		GameObject hit = new GameObject("Hit");
		hit.transform.position = new Vector3(1000, 400, 0);
		DamageRenderer damage = hit.AddComponent<DamageRenderer>();
		damage.damageDealt = 25;
		Game.Frames(2);
		// Centred on the point, clamped to the screen: x 1000 - 200 becomes 1024 - 400.
		string first = GUI.trace.Last(l => l.EndsWith("-25"));
		Assert.StartsWith("Label [624,", first);
		Game.Frames(30);
		string later = GUI.trace.Last(l => l.EndsWith("-25"));
		Assert.True(float.Parse(later.Split(',')[1]) < float.Parse(first.Split(',')[1]));
		Assert.Contains("color=(1,1,1,0.", later);
		damage.damageDealt = 0;
		damage.effectText = "MISS";
		Game.Frames(1);
		Assert.NotNull(Game.Drawn("Label", "MISS"));
	}

	[Fact]
	public void EnergyBallsEaseInAfterTheirDelay()
	{
		Game.Start("Battle");
		EnergyBall ball = new EnergyBall();
		ball.position = new Vector2(0, 0);
		ball.destination = new Vector2(300, 400);
		ball.delay = 0.5f;
		int frames = 0;
		while (!ball.Move())
			frames++;
		// 15 frames of delay at 30 a second, then a tenth of the way each frame until within 16.
		Assert.InRange(frames, 15 + 32, 16 + 33);
		Assert.True((ball.position - ball.destination).magnitude < 16);
		ball.Draw();
		Assert.StartsWith("Texture [", GUI.trace.Last());
		Assert.EndsWith(",48,48] <icon28>", GUI.trace.Last());
	}
}
