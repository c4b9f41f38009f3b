/// <summary>
/// Upgrade kind codes sent as the first argument of the upgrade RPCs.
/// </summary>
public class ServerUpgradeHandler
{
	public static int FLEET_SIZE = 0;
	public static int LIBRARY_SIZE = 1;
	public static int DELETE_FROM_LIB = 2;
	public static int RESOURCE_LEVEL = 3;
	public static int RESOURCE_REFILL = 4;
	public static int UNLOCK_DESIGN = 5;
	public static int UNLOCK_WEAPON = 6;
	public static int UPGRADE_CHASSIS = 7;
	public static int UPGRADE_WEAPON = 8;
}
