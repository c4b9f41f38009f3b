using System.Collections.Generic;

/// <summary>
/// A card: a group of ships laid out as "count,design,x,z,design,x,z,...". A card value in a fleet
/// or library is id*32 + copies*8 + style, where style bit 0 marks ARMOURED, bits 1-2 ELITE and
/// 7 LEGENDARY.
/// </summary>
public class FleetComponentClient
{
	public static List<FleetComponentClient> components = new List<FleetComponentClient>();

	public int id;
	public string componentName;
	public string fleetLayout;
	public int primaryChassis;
	public int componentLevel;
	public int componentGetLevel;
	public int cost;

	public static FleetComponentClient getComponent(int id)
	{
		if(id < 0 || id >= components.Count)
			return null;
		return components[id];
	}

	/// <summary>
	/// The card's name with its style's prefix: LEGENDARY for style 7, ELITE from 2, ARMOURED for 1.
	/// </summary>
	public static string getComponentLongName(int cardValue)
	{
		FleetComponentClient comp = getComponent(cardValue/32);
		if(comp == null)
			return string.Empty;
		int style = cardValue%8;
		string prefix = string.Empty;
		if(style == 7)
			prefix = Text.LEGENDARY;
		else if(style >= 2)
			prefix = Text.ELITE;
		else if(style == 1)
			prefix = Text.ARMOURED;
		return prefix + comp.componentName;
	}

	/// <summary>
	/// Deploy cost: each style step adds a quarter of the base cost.
	/// </summary>
	public int costWithStyle(int style, bool rounded)
	{
		return cost + cost*style/4;
	}

	public int numShips()
	{
		return int.Parse(fleetLayout.Split(',')[0]);
	}
}
