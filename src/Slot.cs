using UnityEngine;

/// <summary>
/// A weapon mount on a chassis. Sizes: 1 turret, 2 gun, 4 heavy (also takes size 2), 5 module,
/// 6 missile rack (takes size 2 ammo weapons). A slot opens with the chassis' rank upgrades; a module
/// slot with its module upgrades.
/// </summary>
public class Slot : MonoBehaviour
{
	public int size;
	public int rank;
	public int module;
	public Slot linked;

	public Weapon weapon
	{
		get { return GetComponentInChildren<Weapon>(); }
	}

	Chassis chassis
	{
		get { return transform.parent.gameObject.GetComponent<Chassis>(); }
	}

	public bool isAvailiable()
	{
		if(size == 5)
			return module <= UserPlayer.getChassisLevel(chassis.id, 3);
		return rank <= UserPlayer.getChassisLevel(chassis.id, 1);
	}

	/// <summary>
	/// Fits the weapon just unlocked (ShipDesign.selectedWep) when it fits here, else the first unlocked
	/// weapon of this slot's size; module slots otherwise stay empty until chosen.
	/// </summary>
	public void setDefault()
	{
		Weapon wanted = ShipDesign.selectedWep;
		if(wanted != null && ShipDesign.checkSize(size, wanted.size, wanted.ammo > 0))
		{
			ShipDesign.selectedWep = null;
			setWeapon(wanted);
			return;
		}
		if(size == 5)
			return;
		foreach(WeaponDataClient w in ConfigurationClient.weaponDat)
		{
			bool unlocked = UserPlayer.WEAPONS[w.id] || (!w.isUpgrade && w.levelRequired <= UserPlayer.LEVEL);
			if(unlocked && ShipDesign.checkSize(size, w.size, w.ammo > 0))
			{
				setWeapon(Gfx.inst.weapons[w.id]);
				return;
			}
		}
	}

	/// <summary>
	/// Puts a copy of the weapon prefab on this slot, or clears it for null.
	/// </summary>
	public void setWeapon(Weapon prefab)
	{
		Weapon old = weapon;
		if(old != null)
			Destroy(old.gameObject);
		if(prefab != null)
		{
			GameObject copy = (GameObject)Instantiate(prefab.gameObject, transform.position, transform.rotation);
			copy.transform.parent = transform;
		}
	}
}
