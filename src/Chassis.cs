using UnityEngine;

/// <summary>
/// A ship hull prefab. Its Slot children hold the weapons; a design string "chassis,weapon,..."
/// lists one weapon id per slot in order, -1 for an empty slot.
/// </summary>
public class Chassis : MonoBehaviour
{
	public int id;
	public int levelRequired;
	public string chassisName;
	public Texture2D shipTex;
	public bool isUpgrade;
	public float footPrint;
	public float speed;
	public Color[] colours;

	public Slot[] getSlots()
	{
		return GetComponentsInChildren<Slot>();
	}

	public void loadFromBits(string[] bits)
	{
		Slot[] slots = getSlots();
		for(int i=0;i<slots.Length;i++)
		{
			int weapon = i+1 < bits.Length ? int.Parse(bits[i+1]) : -1;
			slots[i].setWeapon(weapon >= 0 ? Gfx.inst.weapons[weapon] : null);
		}
	}

	public string SaveToString()
	{
		string s = "" + id;
		foreach(Slot slot in getSlots())
		{
			s += "," + (slot.weapon == null ? -1 : slot.weapon.id);
		}
		return s;
	}

	public void setShipColour(int ship)
	{
		colours = Gfx.inst.shipColours[ship];
	}
}
