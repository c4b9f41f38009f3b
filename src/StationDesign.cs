using UnityEngine;

/// <summary>
/// The space station (chassis 16). Its turret (size 1), gun (size 2), missile (size 6) and armour
/// (size 5) slots are filled up to the station's powers; its fighter power picks escort cards.
/// </summary>
public class StationDesign : MonoBehaviour
{
	public int turretPower;
	public int gunPower;
	public int fighterPower;
	public int missilePower;
	public int armourPower;

	/// <summary>
	/// The player's station: one power step in each kind every five levels from level 15, up to 5.
	/// </summary>
	static int PlayerPower()
	{
		int power = (UserPlayer.LEVEL - 10) / 5;
		if(power < 0)
			power = 0;
		if(power > 5)
			power = 5;
		return power;
	}

	public static void SetupSpaceStation(Chassis chassis)
	{
		int p = PlayerPower();
		SetupSpaceStation(chassis, p, p, p, p, p);
	}

	public static void SetupSpaceStation(Chassis chassis, int turret, int gun, int fighter, int missile, int armour)
	{
		StationDesign station = chassis.GetComponent<StationDesign>();
		if(station == null)
			station = (StationDesign)chassis.gameObject.AddComponent(typeof(StationDesign));
		station.turretPower = turret;
		station.gunPower = gun;
		station.fighterPower = fighter;
		station.missilePower = missile;
		station.armourPower = armour;
		int[] left = new int[7];
		left[1] = turret;
		left[2] = gun;
		left[6] = missile;
		left[5] = armour;
		foreach(Slot s in chassis.getSlots())
		{
			if(left[s.size] > 0)
			{
				left[s.size]--;
				s.setWeapon(Gfx.inst.weapons[WeaponFor(s.size)]);
			}
			else
				s.setWeapon(null);
		}
	}

	/// <summary>
	/// The station's weapon for a slot size: a defensive turret, a gun, an armour module, a missile.
	/// </summary>
	static int WeaponFor(int size)
	{
		foreach(WeaponDataClient w in ConfigurationClient.weaponDat)
		{
			if(size == 1 && w.size == 1 && w.defencive)
				return w.id;
			if(size == 2 && w.size == 2 && w.ammo == 0 && !w.defencive)
				return w.id;
			if(size == 5 && w.size == 5 && w.effect == 5)
				return w.id;
			if(size == 6 && w.size == 2 && w.ammo > 0)
				return w.id;
		}
		return 0;
	}

	int Level
	{
		get { return turretPower + gunPower + fighterPower + missilePower + armourPower; }
	}

	/// <summary>
	/// The station's name by its level, the sum of its five powers (0 = not built, up to 25).
	/// </summary>
	public static string GetStationName()
	{
		int level = PlayerPower() * 5;
		return Text.stationChassisName[level];
	}

	/// <summary>
	/// The station section of the armoury: its name, then each kind with its power.
	/// </summary>
	public void RenderGUI()
	{
		int x = GameCore.originalWidth - 300;
		int y = 80;
		GUI.skin.label.alignment = TextAnchor.UpperRight;
		GameCore.setFont(32);
		GUI.Label(new Rect(x, y, 290, 40), Text.stationChassisName[Level > 25 ? 25 : Level]);
		y += 50;
		GameCore.setFont(24);
		int[] sizes = new int[] { 1, 2, 6, 5 };
		int[] powers = new int[] { turretPower, gunPower, missilePower, armourPower };
		for(int i=0;i<sizes.Length;i++)
		{
			GUI.Label(new Rect(x, y, 290, 30), ConfigurationClient.weaponDat[WeaponFor(sizes[i])].weaponName + " x " + powers[i]);
			y += 35;
		}
		GUI.Label(new Rect(x, y, 290, 30), FleetComponentClient.getComponent(17).componentName + " x " + fighterPower);
	}
}
