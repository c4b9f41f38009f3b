using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The signed-in player, read by every screen; each member reads or writes the current record.
/// </summary>
public class UserPlayer
{
	public static PlayerDataClient playerData;

	public const int MAX_DESIGNS = 16;

	public static PlayerDataClient getInstance()
	{
		return playerData;
	}

	public static string NAME { get { return playerData.NAME; } }
	public static int LEVEL { get { return playerData.LEVEL; } }
	public static int SkillLevel { get { return playerData.SkillLevel; } }
	public static int ICON { get { return playerData.ICON; } }
	public static long Credits { get { return playerData.Credits; } }
	public static int DarkMatter { get { return playerData.DarkMatter; } }
	public static int points { get { return playerData.points; } }
	public static int rating { get { return playerData.rating; } }
	public static long HireValue { get { return playerData.HireValue; } }
	public static long MaxSteal { get { return playerData.MaxSteal; } }
	public static bool IsVIP { get { return playerData.IsVIP; } }

	public static string FLEET { get { return playerData.FLEET; } set { playerData.FLEET = value; } }
	public static int[] cards { get { return playerData.cards; } }
	public static string[] ChassisDesigns { get { return playerData.ChassisDesigns; } }
	public static bool[] CHASSIS { get { return playerData.CHASSIS; } }
	public static bool[] WEAPONS { get { return playerData.WEAPONS; } }
	public static int[] colors { get { return playerData.colors; } }
	public static int FleetSizeRaw { get { return playerData.FleetSizeRaw; } }
	public static int MaxCardsRaw { get { return playerData.MaxCardsRaw; } }
	public static bool HasUpgradeToken { get { return playerData.HasUpgradeToken; } }
	public static bool GotFreeStuff { get { return playerData.GotFreeStuff; } set { playerData.GotFreeStuff = value; } }
	public static int DailyVictories { get { return playerData.DailyVictories; } }
	public static long LevelUpTime { get { return playerData.LevelUpTime; } }
	public static bool HasUpgradeTimerBoost { get { return playerData.HasUpgradeTimerBoost; } }
	public static int ExtraDmCost { get { return playerData.ExtraDmCost; } }

	public static int[] RESOURCE_LEVEL { get { return playerData.RESOURCE_LEVEL; } }
	public static int[] RESOURCES { get { return playerData.RESOURCES; } }
	public static List<NewsEventClient> NewsList { get { return playerData.NewsList; } }
	public static List<MercDataClient> MERCENARIES { get { return playerData.MERCENARIES; } }

	public static bool fbAuth { get { return playerData.fbAuth; } }
	public static int MaximumCrewMembers { get { return playerData.MaximumCrewMembers; } }
	public static int DarkMatterPerLevel { get { return playerData.DarkMatterPerLevel; } }
	public static float CashPerLevel { get { return playerData.CashPerLevel; } }
	public static float XPGainRate { get { return playerData.XPGainRate; } }
	public static Dictionary<string, Texture> facebookImages { get { return playerData.facebookImages; } }

	public static Dictionary<string, FacebookFriend> facebookFriends { get { return playerData.facebookFriends; } }

	/// <summary>
	/// Fleet size grows by four cards with each of the five expansions.
	/// </summary>
	public static int FleetSize { get { return 5 + 4*playerData.FleetSizeRaw; } }

	/// <summary>
	/// Library size grows by ten cards with each of the ten expansions.
	/// </summary>
	public static int MaxCards { get { return 30 + 10*playerData.MaxCardsRaw; } }

	public static string[] getFacebookCrewIds()
	{
		return playerData.crewIds;
	}

	/// <summary>
	/// Crew slot 0 holds the player's own picture.
	/// </summary>
	public static void drawPlayerImage(Rect r)
	{
		GUI.DrawTexture(r, playerData.facebookImages[playerData.crewIds[0]]);
	}

	public static int getChassisLevel(int id, int kind)
	{
		int[] levels = playerData.chassisLevels[id];
		return levels == null ? 0 : levels[kind];
	}

	public static int getWeaponLevel(int id, int kind)
	{
		int[] levels = playerData.weaponLevels[id];
		return levels == null ? 0 : levels[kind];
	}

	/// <summary>
	/// What one ship of a design needs: 10 pilots, and 10 of the resource of each weapon's tier (the
	/// resource unlocked at or below the weapon's level: 10, 15, 20, 30, 35). Earlier weapons need none.
	/// </summary>
	public static int[] getDesignResources(int id)
	{
		int[] res = new int[6];
		string design = playerData.ChassisDesigns[id];
		if(design == null || design.Length == 0)
			return res;
		string[] bits = design.Split(',');
		res[0] = 10;
		int[] tierLevels = new int[] { 10, 15, 20, 30, 35 };
		for(int i=1;i<bits.Length;i++)
		{
			int weapon = int.Parse(bits[i]);
			if(weapon < 0)
				continue;
			int level = ConfigurationClient.weaponDat[weapon].levelRequired;
			for(int r=tierLevels.Length;r>=1;r--)
			{
				if(level >= tierLevels[r-1])
				{
					res[r] += 10;
					break;
				}
			}
		}
		return res;
	}

	/// <summary>
	/// What the whole fleet needs: each ship of each copy of each card, from its design.
	/// </summary>
	public static int[] getFleetResources()
	{
		int[] total = new int[6];
		string[] fleet = playerData.FLEET.Split(',');
		for(int i=1;i<fleet.Length;i++)
		{
			int card = int.Parse(fleet[i]);
			FleetComponentClient comp = FleetComponentClient.getComponent(card/32);
			if(comp == null)
				continue;
			int copies = ((card/8)&3)+1;
			string[] ships = comp.fleetLayout.Split(',');
			for(int s=1;s<ships.Length;s+=3)
			{
				int[] res = getDesignResources(int.Parse(ships[s]));
				for(int r=0;r<total.Length;r++)
					total[r] += res[r]*copies;
			}
		}
		return total;
	}

	/// <summary>
	/// Refilling costs 1 dark matter plus 1 for every 50 missing.
	/// </summary>
	public static int restockResourceDarkMatter(int r)
	{
		int missing = playerData.RESOURCE_LEVEL[r]*100 - playerData.RESOURCES[r];
		if(missing < 0)
			missing = 0;
		return 1 + missing/50;
	}

	public static void UseUpDarkMatter(int amount)
	{
		playerData.DarkMatter -= amount;
	}

	public static void RemoveUpgradeToken()
	{
		playerData.HasUpgradeToken = false;
	}

	/// <summary>
	/// Analytics event; here a log line.
	/// </summary>
	public static void Record(string eventName)
	{
		Debug.Log("Record " + eventName);
	}
}
