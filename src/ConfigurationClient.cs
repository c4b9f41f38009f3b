/// <summary>
/// The game's configuration tables, sent by the server when the client connects.
/// </summary>
public class ConfigurationClient
{
	/// <summary>
	/// Set by GameCore.ReceiveConfiguration and null before that; StationDesign indexes weaponDat
	/// by a weapon's id, so positions must match ids.
	/// </summary>
	public static WeaponDataClient[] weaponDat;
	public static ChassisDataClient[] chassisDat;
	public static long[] costs;
	public static int[][] resourceLevels;
}

public class WeaponDataClient
{
	public int id;
	public string weaponName;
	public string prefix;
	public int effect;
	public int icon;
	public int ammo;
	public bool defencive;
	public int shotDamage;
	public int fireRate;
	public int size;
	public int levelRequired;
	/// <summary>
	/// Slot.setDefault counts a weapon as unlocked by its WEAPONS flag or, when isUpgrade is false,
	/// by levelRequired being at most the player's level.
	/// </summary>
	public bool isUpgrade;
	public int unlockDarkMatter;
}

public class ChassisDataClient
{
	public int id;
	public string chassisName;
	public int armour;
	public int levelRequired;
	public bool isUpgrade;
	public float footPrint;
	public float speed;
	public int unlockDarkMatter;
	public int rank1DarkMatter;
	public int rank2DarkMatter;
	public int[] slots;
	public int[] slotRanks;
	public int[] linked;
}
