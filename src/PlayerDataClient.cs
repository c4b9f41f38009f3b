/*
 * GameCore.ReceivePlayer replaces this whole record from JSON, and ReceivePlayerField overwrites
 * one public field found by its name through reflection, so field names must match what the server
 * sends. A field the JSON omits keeps the initial value given here. Changing cards, FleetSizeRaw
 * or MaxCardsRaw also refreshes every FleetCore deck.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's record as the server sends it. UserPlayer reads and writes it for the screens.
/// </summary>
public class PlayerDataClient
{
	public string NAME = string.Empty;
	public int LEVEL = 1;
	public int SkillLevel;
	public int ICON;
	/// <summary>
	/// GameCore.spendCashAndDarkMatter lowers Credits and DarkMatter together, and only when both
	/// cover the cost.
	/// </summary>
	public long Credits;
	public int DarkMatter;
	public int points;
	public int rating;
	public long HireValue;
	public long MaxSteal;
	public bool IsVIP;
	public int tutorialState;

	/// <summary>
	/// BattleArena.PlaceFleets skips FLEET's first comma-separated entry and reads the rest as card
	/// values.
	/// </summary>
	public string FLEET = "0";
	/// <summary>
	/// ReceiveNewCards swaps in a longer copy of this array rather than growing it in place.
	/// </summary>
	public int[] cards = new int[0];
	public string[] ChassisDesigns = new string[17];
	public bool[] CHASSIS = new bool[17];
	public bool[] WEAPONS = new bool[36];
	public int[][] chassisLevels = new int[17][];
	public int[][] weaponLevels = new int[36][];
	public int[] colors = new int[] { 0x7AC8EF, 0x365CB0, 0xF88844 };
	public int FleetSizeRaw;
	public int MaxCardsRaw;
	public bool HasUpgradeToken;
	public bool GotFreeStuff;
	public int DailyVictories;
	public long LevelUpTime;
	public bool HasUpgradeTimerBoost;
	public int ExtraDmCost;

	public int[] RESOURCE_LEVEL = new int[6];
	public int[] RESOURCES = new int[6];
	public List<NewsEventClient> NewsList = new List<NewsEventClient>();
	public List<MercDataClient> MERCENARIES = new List<MercDataClient>();

	public bool fbAuth;
	public string[] crewIds = new string[0];
	public int MaximumCrewMembers;
	public int DarkMatterPerLevel;
	public float CashPerLevel;
	public float XPGainRate;
	public Dictionary<string, FacebookFriend> facebookFriends = new Dictionary<string, FacebookFriend>();
	public Dictionary<string, Texture> facebookImages = new Dictionary<string, Texture>();
}
