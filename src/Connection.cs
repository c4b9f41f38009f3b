/// <summary>
/// Player action codes sent with the "UpdatePlayer" RPC.
/// </summary>
public class Connection
{
	public static int HIRE_PLAYER = 1;
	public static int FIRE_MERCENARY = 2;
	public static int PREP_MERCENARY = 3;
}
