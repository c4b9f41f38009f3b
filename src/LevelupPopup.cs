/*
 * Draws a full-screen level-up panel for the current player's level and removes itself when
 * Continue is pressed. OnGUI works out from the level alone which rewards to list: a resource from
 * fixed levels, a notice from another fixed set, and any weapon or chassis whose levelRequired
 * equals the level, with weapons split into plain unlocks and effect cards. The number of rewards
 * found sizes the right-hand panel, and each drawn block moves yLast down three rows.
 * BuyPopup.open is held true while the panel shows and is cleared on Continue.
 */
using UnityEngine;

public class LevelupPopup : MonoBehaviour 
{
	private float timeUp = 0;
	public Texture glow;
	/// <summary>
	/// Picks the NEW_UNLOCKS heading over "Latest unlocks" for levels above 1.
	/// </summary>
	public bool isNewLevel;
	
	public bool debug;
	void Update()
	{
		if(timeUp < 2.0f)
		{
			timeUp += Time.deltaTime;
			if(timeUp >= 2.0f)
			{
			}
		}
		else
		{
			timeUp += Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Indexed directly by player.LEVEL and passed to Gfx.inst.DrawPig, so its 51 entries cover
	/// levels 0 to 50, and LEVEL must stay in that range.
	/// </summary>
	static int[] levelUpImages = new int[]
	{ 
		13,  //0
		5,  //1
		2,  //2
		7,  //3
		10, //4
		2,  //5
		5,  //6
		7,  //7
		13, //8
		10, //9
		
		12, //10
		5,  //11
		13, //12
		2,  //13
		7,  //14
		12, //15
		10, //16
		5,  //17
		13, //18
		7,  //19
		
		12, //20
		10, //21
		5,  //22
		13, //23
		7,  //24
		4,  //25
		10, //26
		5,  //27
		7,  //28
		13, //29

		12, //30
		6,  //31
		1,  //32
		6,  //33
		13, //34
		12, //35
		6,  //36
		3,  //37
		6,  //38
		13, //39
		
		6,  //40
		1,  //41
		6,  //42
		1,  //43
		6,  //44
		13, //45
		1,  //46
		11, //47
		11, //48
		11, //49
		11, //50
	};
	
	void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);
		// Lower GUI.depth values draw on top, so the popup covers other GUI; BuyPopup.open is set
		// again every frame.
		GUI.depth = -1;
		BuyPopup.open = true;
		GUI.skin = GameCore.inst.skin;
		
		PlayerDataClient player = UserPlayer.getInstance();
		
		GUI.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
		GUI.DrawTexture(new Rect(0, 0, GameCore.originalWidth, GameCore.originalHeight), GameCore.inst.mainIcons[25]);
		GUI.skin.label.normal.textColor = Color.white;
		GUI.color = Color.white;
		
		// -1 means no reward of that kind. The positive values below are only tags that newsUnlock
		// takes and the notice section compares against.
		int weaponUnlock = -1;
		int chassisUnlock = -1;
	
		
		// common rewards
		int creditsMergedUnlock = -1;
		int shipUpgradeUnlock = -1;
		int newsUnlock = -1;
		
		int strengthUnlock = 1;
		int armourUnlock = 2;
		int creditsResources = 3;
		int newMissionsUnlock = 4;
		int newsMercUnlock = 5;
		int shieldingUnlock = 6;
		int cardsUnlock = 7;
		int missionsUnlock = 8;
		int weaponEffect = -1;
		
		// With debug on and no player data, an empty PlayerDataClient is created so the panel can
		// still draw.
		if(debug && player == null)
		{
			UserPlayer.playerData = new PlayerDataClient();
			player = UserPlayer.getInstance();
		}
		
		// Levels 10, 15, 20, 30 and 35 give resources 1 to 5 in order; the value picks the icon
		// and indexes Text.resDescriptions.
		if(player.LEVEL == 10)
		{
			creditsMergedUnlock = 1;
		}
		if(player.LEVEL == 15)
		{
			creditsMergedUnlock =2;
		}
		if(player.LEVEL == 20)
		{
			creditsMergedUnlock =3;
		}
		if(player.LEVEL == 30)
		{
			creditsMergedUnlock =4;
		}
		if(player.LEVEL == 35)
		{
			creditsMergedUnlock = 5;
		}
		
		// Each listed level sets one notice tag, and tags repeat: creditsResources at 9, 19, 28,
		// 38 and 49. Any other level leaves newsUnlock at -1.
		if(player.LEVEL == 2)
		{
			newsUnlock = strengthUnlock;
		}
		if(player.LEVEL == 4)
		{
			newsUnlock = armourUnlock;
		}
		if(player.LEVEL == 7)
		{
			newsUnlock = newMissionsUnlock;
		}
		if(player.LEVEL == 8)
		{
			newsUnlock = newsMercUnlock;
		}
		if(player.LEVEL == 9)
		{
			newsUnlock = creditsResources;
		}
		if(player.LEVEL == 12)
		{
			newsUnlock = newMissionsUnlock;
		}
		if(player.LEVEL == 13)
		{
			newsUnlock = shieldingUnlock;
		}
		if(player.LEVEL == 18)
		{
			newsUnlock = newMissionsUnlock;
		}
		if(player.LEVEL == 19)
		{
			newsUnlock = creditsResources;
		}
		if(player.LEVEL == 23)
		{
			newsUnlock = missionsUnlock;
		}
		if(player.LEVEL == 25)
		{
			newsUnlock = cardsUnlock;
		}
		if(player.LEVEL == 28)
		{
			newsUnlock = creditsResources;
		}
		if(player.LEVEL == 29)
		{
			newsUnlock = missionsUnlock;
		}
		if(player.LEVEL == 34)
		{
			newsUnlock = missionsUnlock;
		}
		if(player.LEVEL == 38)
		{
			newsUnlock = creditsResources;
		}
		if(player.LEVEL == 39)
		{
			newsUnlock = missionsUnlock;
		}
		if(player.LEVEL == 45)
		{
			newsUnlock = missionsUnlock;
		}
		if(player.LEVEL == 49)
		{
			newsUnlock = creditsResources;
		}
		
		// A matching weapon with a positive effect becomes the effect card, and any other becomes
		// the plain unlock. If several match, the last in the list wins for each kind.
		foreach(Weapon w in Gfx.inst.weapons)
		{
			if(w.levelRequired == player.LEVEL)
			{
				if(ConfigurationClient.weaponDat[w.id].effect > 0)
				{
					weaponEffect = w.id;
				}
				else 
				{
					weaponUnlock = w.id;
				}
			}
		}
		
		// As with weapons, the last chassis needing exactly this level is the one shown.
		foreach(Chassis c in Gfx.inst.chassies)
		{
			if(c.levelRequired == player.LEVEL)
			{
				chassisUnlock = c.id;
			}
		}
		
		// count is the number of reward blocks to draw and sets the panel height to 1 + count × 3
		// rows; a weapon plus a notice gives count 2 and seven rows plus padding.
		int count = 0;
		if(weaponUnlock > -1)
		{
			count ++;
		}
		if(chassisUnlock > -1)
		{
			count ++;
		}
		if(creditsMergedUnlock > -1)
		{
			count ++;
		}
		if(shipUpgradeUnlock > -1)
		{
			count ++;
		}
		if(newsUnlock > -1)
		{
			count ++;
		}
		if(weaponEffect > -1)
		{
			count++;
		}
		
		// The layout is a grid of ninths of originalWidth by twelfths of originalHeight; 1024×768
		// gives cells of 113 by 64 units after integer division.
		int xoffset = GameCore.originalWidth / 9;
		int yoffset = GameCore.originalHeight / 12;
		if(player.LEVEL == 50)
		{
			yoffset = GameCore.originalHeight / 12;
		}
		
		int imageId = levelUpImages[player.LEVEL];
		Gfx.inst.DrawPig(xoffset, 0, yoffset * 5, yoffset * 5, imageId);
		
		GameCore.setFont(32);
		// The level box covers rows 5 to 8 of columns 1 to 3 with 20 units of padding, and the
		// number is drawn two rows tall from row 6.
		GUI.Box(new Rect(xoffset - 20, yoffset * 5 - 20, xoffset * 2 + 40, yoffset * 3 + 40), string.Empty, GUI.skin.customStyles[3]);
		GUI.Label(new Rect(xoffset - 20, yoffset * 5, xoffset * 2 + 40, yoffset), Text.REACHED_LEVEL);
		GameCore.setFont(48);
		GUI.Label(new Rect(xoffset, yoffset * 6, xoffset * 2, yoffset * 2), player.LEVEL + string.Empty);
		
		GameCore.setFont(24);
		GUI.Box(new Rect(xoffset * 4 - 20, yoffset - 20, xoffset * 4 + 40, yoffset * (1 + count * 3) + 40), string.Empty, GUI.skin.customStyles[3]);

		GameCore.setFont(32);
		if(player.LEVEL == 1)
		{
			GUI.Label(new Rect(xoffset * 4, yoffset, xoffset * 4, yoffset), "Starting equipment");
		}
		else	
		{
			if(isNewLevel)
			{
				GUI.Label(new Rect(xoffset * 4, yoffset, xoffset * 4, yoffset), Text.NEW_UNLOCKS);
			}
			else 
			{
				GUI.Label(new Rect(xoffset * 4, yoffset, xoffset * 4, yoffset), "Latest unlocks");
			}
		}
	
		GameCore.setFont(24);
		
		// yLast starts at row 3 below the heading. Each drawn block adds three rows, so blocks
		// stack as resource, chassis, weapon, effect card, then notice.
		int yLast = yoffset * 3;	
		if(creditsMergedUnlock > -1)
		{	
			
			// Icon side is two rows or two columns, whichever is smaller.
			int size = xoffset > yoffset ? yoffset * 2 : xoffset * 2;
			if(creditsMergedUnlock == 1)
			{
				GUI.DrawTexture(new Rect(xoffset * 4, yLast, size,size), GameCore.inst.mainIcons[6]);
			}
			if(creditsMergedUnlock == 2)
			{	
				GUI.DrawTexture(new Rect(xoffset * 4, yLast, size, size), GameCore.inst.mainIcons[7]);
			}
			if(creditsMergedUnlock == 3)
			{
				GUI.DrawTexture(new Rect(xoffset * 4, yLast, size, size), GameCore.inst.mainIcons[8]);		
			}
			if(creditsMergedUnlock == 4)
			{
				GUI.DrawTexture(new Rect(xoffset * 4, yLast, size, size), GameCore.inst.mainIcons[9]);		
			}
			if(creditsMergedUnlock == 5)
			{
				GUI.DrawTexture(new Rect(xoffset * 4, yLast, size, size), GameCore.inst.mainIcons[14]);		
			}
			
			GUI.skin.label.alignment = TextAnchor.LowerCenter;
			GameCore.setFont(24);
			GUI.Label(new Rect(xoffset * 4, yLast, xoffset * 2, yoffset * 2), GameCore.getResourceName(creditsMergedUnlock));
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
			GameCore.setFont(18);
			GUI.Label(new Rect(xoffset * 6, yLast, xoffset * 2, yoffset * 2 + 10), Text.resDescriptions[creditsMergedUnlock]);
			
			yLast += yoffset * 3;
		}
		
		if(chassisUnlock > -1)
		{
			int size = xoffset > yoffset ? yoffset * 2 : xoffset * 2;
			
			float xsize = size;
			
			// The chassis picture is never drawn larger than its texture's height.
			if(xsize > Gfx.inst.chassies[chassisUnlock].shipTex.height)
			{
				xsize = Gfx.inst.chassies[chassisUnlock].shipTex.height;
			}
			
			GUI.DrawTexture(new Rect(xoffset * 4, yLast, xsize, xsize), Gfx.inst.chassies[chassisUnlock].shipTex);
			GUI.skin.label.alignment = TextAnchor.LowerCenter;
			GameCore.setFont(24);
			GUI.Label(new Rect(xoffset * 4, yLast, xoffset * 2, yoffset * 2), Gfx.inst.chassies[chassisUnlock].chassisName);
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
			GameCore.setFont(18);
			GUI.Label(new Rect(xoffset * 6, yLast, xoffset * 2, yoffset * 2 + 10), Text.chaDescriptions[chassisUnlock]);
			
			yLast += yoffset * 3;
		}
		
		if(weaponUnlock > -1)
		{
			int ysize = (xoffset > yoffset) ? yoffset * 2 : xoffset * 2;
			
			int iconID = ConfigurationClient.weaponDat[weaponUnlock].icon;
			
			float iconHeight = ysize;
			// Weapon icons are capped at 70 units tall and drawn at a 212:88 width ratio, so a
			// height of 70 is about 168.6 wide.
			if(iconHeight > 70)
			{
				iconHeight = 70;
			}
			
			// weaponTex is read as a 6×6 atlas with 0.167-wide cells: u comes from iconID / 6 and
			// v from iconID % 6, so icon 8 uses u 0.167 and v 0.334.
			GUI.DrawTextureWithTexCoords(new Rect(xoffset * 4, yLast, iconHeight * 212.0f / 88.0f, iconHeight), 
										Gfx.inst.weaponTex, new Rect((iconID / 6) * 0.167f, (iconID % 6) * 0.167f, 0.167f, 0.167f));
			GUI.skin.label.alignment = TextAnchor.LowerCenter;
			GameCore.setFont(24);
			GUI.Label(new Rect(xoffset * 4, yLast, xoffset * 2, yoffset * 2), Gfx.inst.weapons[weaponUnlock].weaponName);
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
			GameCore.setFont(18);
			GUI.Label(new Rect(xoffset * 6, yLast, xoffset * 2, yoffset * 2 + 10), Text.wepDescriptions[weaponUnlock]);
			
			yLast += yoffset * 3;
		}
		
		if(weaponEffect > -1)
		{
			int ysize = (xoffset > yoffset) ? yoffset * 2 : xoffset * 2;

			// Maps the weapon's effect code to a card texture. Codes not listed keep card 66, and
			// some share a card: 8 and 10 use 60, and 5, 7 and 9 use 61.
			int cardid = 66;
			if(ConfigurationClient.weaponDat[weaponEffect].effect == 2)
			{
				cardid = 59;	
			}
			if(ConfigurationClient.weaponDat[weaponEffect].effect == 8)
			{
				cardid = 60;
			}
			if(ConfigurationClient.weaponDat[weaponEffect].effect == 10)
			{
				cardid = 60;
			}
			if(ConfigurationClient.weaponDat[weaponEffect].effect == 5)
			{
				cardid = 61;
			}
			if(ConfigurationClient.weaponDat[weaponEffect].effect == 7)
			{
				cardid = 61;
			}
			if(ConfigurationClient.weaponDat[weaponEffect].effect == 9)
			{
				cardid = 61;
			}
			if(ConfigurationClient.weaponDat[weaponEffect].effect == 1)
			{
				cardid = 62;
			}
			if(ConfigurationClient.weaponDat[weaponEffect].effect == 6)
			{
				cardid = 63;
			}
			if(ConfigurationClient.weaponDat[weaponEffect].effect == 3)
			{
				cardid = 64;
			}
			if(ConfigurationClient.weaponDat[weaponEffect].effect == 4)
			{
				cardid = 65;
			}

			GUI.DrawTexture(new Rect(xoffset * 4, yLast, ysize, ysize), Gfx.inst.cardTextures[cardid]);
			GUI.skin.label.alignment = TextAnchor.LowerCenter;
			GameCore.setFont(24);
			GUI.Label(new Rect(xoffset * 4, yLast, xoffset * 2, yoffset * 2), Gfx.inst.weapons[weaponEffect].weaponName);
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
			GameCore.setFont(18);
			GUI.Label(new Rect(xoffset * 6, yLast, xoffset * 2, yoffset * 2 + 10), Text.wepDescriptions[weaponEffect]);
			
			yLast += yoffset * 3;
		}
		
		GameCore.setFont(18);
		// newsUnlock holds a single tag, so at most one notice text is drawn here.
		if(newsUnlock == strengthUnlock)
		{
			GUI.Label(new Rect(xoffset * 4, yLast, xoffset * 4, yoffset * 2), "You can now visit the ARMOURY to upgrade your weapon attack strength and fire range. Higher attack strength will kill enemies faster whilst longer range will allow your ships to fire before the enemy.");
		}
		if(newsUnlock == armourUnlock)
		{
			GUI.Label(new Rect(xoffset * 4, yLast, xoffset * 4, yoffset * 2), "You can now visit the ARMOURY to upgrade your ship's armour and loadout. Increased armour will make your ships survive longer whilst upgraded loadouts will provide more and better weapon locations.");
		}
		if(newsUnlock == creditsResources)
		{
			GUI.Label(new Rect(xoffset * 4, yLast, xoffset * 4, yoffset * 2), "You can visit the DATABANKS to upgrade the size of your fleet. This will allow you to field more ships in battle.");
		}
		if(newsUnlock == newMissionsUnlock)
		{
			GUI.Label(new Rect(xoffset * 4, yLast, xoffset * 4, yoffset * 2), "A new mission set is availiable in the CHALLENGE screen. Missions give large XP, Credit and Card rewards if you can beat them.");
		}
		if(newsUnlock == missionsUnlock)
		{
			GUI.Label(new Rect(xoffset * 4, yLast, xoffset * 4, yoffset * 2), "A new mission set will be availiable in the CHALLENGE screen within a future update! Check our updates for extra information.");
		}
		if(newsUnlock == newsMercUnlock)
		{
			GUI.Label(new Rect(xoffset * 4, yLast, xoffset * 4, yoffset * 2), "You can now visit the NEWS interface and search for mercenaries to aid you in battle. Mercenaries often field powerful ships and cost you no resources to use. Only time and the credits to hire them.");
		}
		if(newsUnlock == shieldingUnlock)
		{
			GUI.Label(new Rect(xoffset * 4, yLast, xoffset * 4, yoffset * 2), "You may now visit the ARMOURY and upgrade your ships with additional shielding. Shields will help protect your ships from long ranged energy weapons.");
		}
		if(newsUnlock == cardsUnlock)
		{
			GUI.Label(new Rect(xoffset * 4, yLast, xoffset * 4, yoffset * 2), "You can now visit the DATABANKS and purchase high level card packs which will ensure that you get the most up-to-date technology availiable for your fleets.");
		}
		
		GameCore.setFont(24);
		
		// The debug buttons step LEVEL by one, and their bounds keep it between 1 and 50, the
		// range levelUpImages covers.
		if(debug)
		{
			if(player.LEVEL < 50)
			{
				if(GUI.Button(new Rect(0, GameCore.originalHeight - 32, 32, 32), string.Empty))
				{
					player.LEVEL ++;
				}
			}
			if(player.LEVEL > 1)
			{
				if(GUI.Button(new Rect(32, GameCore.originalHeight - 32, 32, 32), string.Empty))
				{
					player.LEVEL --;
				}
			}
		}
		
		GUI.Box(new Rect(xoffset - 20, yoffset * 9 - 20, xoffset * 2 + 40, yoffset + 40), string.Empty, GUI.skin.customStyles[3]);
		// Continue clears BuyPopup.open and destroys this GameObject, which ends the popup's OnGUI
		// calls.
		if(GUI.Button(new Rect(xoffset, yoffset * 9, xoffset * 2, yoffset), Text.CONTINUE))
		{
			BuyPopup.open = false;
			Destroy(gameObject);
		}
	}
}
