using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A mercenary for hire or in the player's service, as the server sends it.
/// </summary>
public class MercDataClient
{
	public long id;
	public long masterid;
	public string name;
	public int icon;
	public int mercCard;
	public long hireCost;
	public long lastTimeUsed;
	public string mercShipDesign;
}

/// <summary>
/// One news event; type 0 is an attack on the player by playerId.
/// </summary>
public class NewsEventClient
{
	public int id;
	public int type;
	public long playerId;
	public string playerName;
	public long val;
}

/// <summary>
/// The opponent of a battle: its ship designs and its station's powers.
/// </summary>
public class TargetDataClient
{
	public string[] shipDesigns;
	public int[] fleet;
	public int stationTurretPower;
	public int stationGunPower;
	public int stationFighterPower;
	public int stationMissilePower;
	public int stationArmourPower;
}

/// <summary>
/// A player whose cards fight beside us (a hired mercenary) with that player's designs.
/// </summary>
public class BattlePlayerClient
{
	public string[] designs;
}

public class FacebookFriend
{
	public string id;
	public string name;
	public Texture picture;
}
