/*
 * Runs the ship designer screen: one Chassis instance is kept under shipCenter, built from and
 * written back to the player's comma-separated design strings, and IMGUI panels are drawn around
 * it. Each OnGUI call turns the drag of an invisible window into a camera angle, draws chat and a
 * stats summary, and then draws one panel picked by selectedSection (0 chassis list, 1 upgrades, 2
 * weapons, 3 station) before saving the chassis back through SaveToString. Update steps the
 * tutorial, scales the chassis by its enhancement level, tidies slots and sets unusedMods, which
 * DrawUpgrades then reads. The three scroll panels share chassisHeight: each draw method measures
 * its content, and the next call uses that as the view height. Purchases first pass a GameCore
 * spending check and are then sent to the server by RPC.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
public class ShipDesign : uLink.MonoBehaviour
{
	/// <summary>
	/// The Chassis instantiated under shipCenter. Update, getString and clearChassis check it for
	/// null, but the draw methods and the stat properties expect it to be set.
	/// </summary>
	private Chassis currentChassis;
	/// <summary>
	/// The angle, in degrees, at the moment the drag window was last re-centred. rotateShip adds
	/// the drag offset to it, so a new drag carries on from the current heading.
	/// </summary>
	private float startAngle = -90;
    /// <summary>
    /// Set in DrawWeapons right after a weapon is unlocked. Being public and static, it can be read
    /// without a reference to this component.
    /// </summary>
    public static Weapon selectedWep;
	/// <summary>
	/// Its parent is yawed from angle in Update, and OnGUI slides its local position toward the
	/// zoom distance taken from ranges.
	/// </summary>
	public Transform camPos;
	
	/// <summary>
	/// Index into UserPlayer.ChassisDesigns and into ranges. It is static, so the value persists
	/// across instances of this screen. OpenStationDesign sets it to 16.
	/// </summary>
	public static int currentDesign = 0;
	public Camera cam;
	public Transform shipCenter;

	/// <summary>
	/// Scroll panels for the upgrades, weapons and chassis lists. ResetPanels creates them and
	/// Update advances their scrolling each frame.
	/// </summary>
	TouchArea upgradeArea;
    TouchArea weaponArea;
    TouchArea shipArea;
    /// <summary>
    /// Yaw produced by rotateShip from the drag window's x position.
    /// </summary>
    float angle;

    Vector2 weaponPos;
    /// <summary>
    /// Sixteen palette colours drawn as an 8 by 2 grid in drawShipUpgrades, where column x and row
    /// y map to entry x*2+y.
    /// </summary>
    int[] colourList = new int[] { 	0x7AC8EF, 0x365CB0, 0x8888FF, 0x00FFFF, 
		0xEF7AC8, 0xB0364C, 0xFF4444, 0xCC44CC, 
		0xC8EF7A, 0xB5F8D2, 0x5C8036, 0x00FF00, 
		0xF88844, 0xFFDD88, 0xFFFF00, 0xFFFFFF};
	/// <summary>
	/// Camera distance for each design index. It is read with currentDesign, so it needs an entry
	/// for every design index, including 16 while the station is open.
	/// </summary>
	public int[] ranges;
    
	/// <summary>
	/// Which of the three UserPlayer.colors slots is being edited, or -1 while the palette is
	/// closed.
	/// </summary>
	int selCol = -1;
    /// <summary>
    /// Content height measured by the last panel drawn. The next panel call uses it as the height
    /// of its scroll view.
    /// </summary>
    float chassisHeight = 0;
    /// <summary>
    /// 0 shows the chassis list, 1 the upgrades panel, 2 the weapons panel and 3 the station
    /// designer.
    /// </summary>
    int selectedSection;
    /// <summary>
    /// Rect of the invisible draggable window whose x offset from 150 becomes the ship's yaw.
    /// </summary>
    public Rect windowRect;
    /// <summary>
    /// oldAngle and restDelay count consecutive rotateShip calls in which the angle did not change,
    /// so the window is only re-centred once the drag has settled.
    /// </summary>
    float oldAngle;
    int restDelay;
    
    /// <summary>
    /// Recomputed on every Update. It is true when the chassis has a size-5 slot that is not yet
    /// available, and it gates the module-slot purchase in DrawUpgrades.
    /// </summary>
    bool unusedMods;
    /// <summary>
    /// Top y of the stats text block, kept from the previous OnGUI call so the translucent backing
    /// box can be sized before this call's lines are measured.
    /// </summary>
    int bonusSectionTop;

    /// <summary>
    /// Sets up the screen: it records the reference GUI size, hands screen rendering to cam,
    /// reloads the current design and rebuilds the three scroll areas along the right edge. Start
    /// calls it, and DrawChassises calls it lazily if shipArea is still null.
    /// </summary>
    void ResetPanels()
    {
		// Width and height are taken only while they are zero, so later calls keep the first
		// recorded values as the layout coordinate space.
		if (GameCore.originalWidth == 0) GameCore.originalWidth = Screen.width;
		if (GameCore.originalHeight == 0) GameCore.originalHeight = Screen.height;
        windowRect = new Rect(0, 0, GameCore.originalWidth, GameCore.originalHeight);
        // Cameras that render into a texture are left running. Only the ones drawing to the screen
        // are switched off, and then this screen's cam is turned back on.
        foreach (Camera c in Camera.allCameras)
            if (c.targetTexture == null)
                c.enabled = false;
		cam.enabled = true;
        // A null design string is not loaded here, so no chassis exists until one is picked in
        // DrawChassises.
        if (UserPlayer.ChassisDesigns[currentDesign] != null)
            loadFromString(currentDesign);
        Gfx.inst.setColours(0, UserPlayer.colors[0], UserPlayer.colors[1], UserPlayer.colors[2]);
        upgradeArea = new TouchArea();
        // The upgrades area starts 75 px down, below the 75-high timer bar that DrawUpgrades draws
        // at the top. Its 332 width is the 300-wide panel plus 32 pixels.
        upgradeArea.scrollViewRect = new Rect(GameCore.originalWidth - 300 - 32, 75, 332, GameCore.originalHeight - GameCore.baseBarHeight() - 75);
        weaponArea = new TouchArea();
        // The weapons area uses the same 332 width as the upgrades area but reaches to the top of
        // the screen.
        weaponArea.scrollViewRect = new Rect(GameCore.originalWidth - 300 - 32, 0, 332, GameCore.originalHeight - GameCore.baseBarHeight());
        shipArea = new TouchArea();
        // The chassis list area is the 200-wide panel plus the same 32 extra pixels.
        shipArea.scrollViewRect = new Rect(GameCore.originalWidth - 200 - 32, 0, 232, GameCore.originalHeight - GameCore.baseBarHeight());
    }

    void Start()
    {
        ResetPanels();
    }

    /// <summary>
    /// Runs once per frame. Scroll inertia, chassis scaling, the tutorial state machine, camera yaw
    /// and slot upkeep all happen here, while all drawing happens in OnGUI.
    /// </summary>
    void Update()
    {
        upgradeArea.updateScroll(Time.deltaTime);
        weaponArea.updateScroll(Time.deltaTime);
        shipArea.updateScroll(Time.deltaTime);
		
		if (currentChassis != null)
		{
			// Moves this component's own transform forward at the chassis speed each frame.
			transform.Translate(Vector3.forward * Time.deltaTime * currentChassis.speed);
			// The track-0 enhancement level changes the model size by 2.5% per level. A chassis
			// with footprint up to 0.5 shrinks and a larger one grows, so level 10 gives a scale
			// of 0.75 or 1.25.
			int enhance = UserPlayer.getChassisLevel(currentChassis.id, 0);
			if (currentChassis.footPrint <= 0.5f)
				currentChassis.transform.localScale = new Vector3(1, 1, 1) * (1f - (enhance * 0.025f));
			else
                currentChassis.transform.localScale = new Vector3(1, 1, 1) * (1f + (enhance * 0.025f));
		}
        // Tutorial states 24 to 30 and 41 to 45 each show one tutorial text. Some states only
        // clear once the player does the asked-for action, checked through the conditions below.
        if (TutorialRenderer.tutorialState == 24)
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[0], true);
        if (TutorialRenderer.tutorialState == 25)
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[1], true);
        if (TutorialRenderer.tutorialState == 26)
        {
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[2]);
            // State 26 clears once the upgrades panel (section 1) is opened.
            if (selectedSection == 1)
                TutorialRenderer.clearTutorial();
        }
        if (TutorialRenderer.tutorialState == 27)
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[3], true);
        if (TutorialRenderer.tutorialState == 28)
        {
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[4]);
            if (selectedSection != 1)
                TutorialRenderer.setTutorial(2, 1, Text.tutorialText[5]);//weapon section
            // State 28 clears once weapon 2 or weapon 4 has a level above zero on either upgrade
            // track.
            if (UserPlayer.getWeaponLevel(2, 0) > 0 ||
                UserPlayer.getWeaponLevel(2, 1) > 0 ||
                UserPlayer.getWeaponLevel(4, 0) > 0 ||
                UserPlayer.getWeaponLevel(4, 1) > 0)
                TutorialRenderer.clearTutorial();
        }
        if (TutorialRenderer.tutorialState == 29)
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[6], true);
        if (TutorialRenderer.tutorialState == 30)
            TutorialRenderer.setTutorial(2, 0, Text.tutorialText[7]);

        if (TutorialRenderer.tutorialState == 41)
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[8], true);
        if (TutorialRenderer.tutorialState == 42)
        {
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[9]);
            if (selectedSection == 1)
                TutorialRenderer.setTutorial(7, 0, Text.tutorialText[10]);
            if (selectedSection == 2)
                TutorialRenderer.setTutorial(7, 0, Text.tutorialText[11]);
            // State 42 clears once design index 2 is the one loaded.
            if (currentDesign == 2)
                TutorialRenderer.clearTutorial();
        }
        if (TutorialRenderer.tutorialState == 43)
        {
            // State 43 drops back to 42 if the player leaves design 2 or opens the upgrades panel.
            // It clears when the weapons panel (section 2) is open.
            if (currentDesign != 2)
                TutorialRenderer.tutorialState = 42;
            else
            {
                TutorialRenderer.setTutorial(7, 0, Text.tutorialText[12]);
                if (selectedSection == 1)
                    TutorialRenderer.tutorialState = 42;
                if (selectedSection == 2)
                    TutorialRenderer.clearTutorial();
            }
        }
        if (TutorialRenderer.tutorialState == 44)
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[13], true);
        if (TutorialRenderer.tutorialState == 45)
            TutorialRenderer.setTutorial(7, 1, Text.tutorialText[14], true);

        // Only the camera pivot rotates, not the ship. For example, an angle of 0 gives a yaw of
        // 90 degrees and an angle of -90 gives 180.
        camPos.parent.localRotation = Quaternion.Euler(0, -angle+90, 0);
        // Reset before the slot loop, so the flag reflects only this frame's slots.
        unusedMods = false;
		if (currentChassis != null)
		{
            // Re-applies colour set 0 every frame, which is the set that Gfx.setColours(0, ...)
            // fills from UserPlayer.colors.
            currentChassis.setShipColour(0);
			
			foreach (Slot s in currentChassis.GetComponentsInChildren<Slot>())
			{
				// A weapon left on a slot that is not available is destroyed.
				if (s.GetComponentInChildren<Weapon>() != null && !s.isAvailiable())
					Destroy(s.GetComponentInChildren<Weapon>().gameObject);
				
				// Empty available slots receive their default weapon, except in station mode
				// (section 3).
				if (s.weapon == null && s.isAvailiable() && selectedSection != 3)
					s.setDefault();
				
                // A size-5 slot that is not available means a module slot can still be bought.
                if (s.size == 5 && !s.isAvailiable())
                    unusedMods = true;
				// Every equipped weapon fires each frame so the preview shows it in action.
				if (s.weapon != null)
					s.weapon.fireWeapons();
			}
        }
    }

    /// <summary>
    /// Builds the display name of the design stored at index id. DrawChassises passes a chassis
    /// index here, so chassis indices and design indices line up in that list.
    /// </summary>
    public static string getName(int id)
    {
        return calculateName(UserPlayer.ChassisDesigns[id]);
    }

    /// <summary>
    /// Replaces the shown ship with design dId. It destroys every Chassis object in the scene, not
    /// only the one under shipCenter, then instantiates the chassis prefab named by the first field
    /// and passes all fields, including that first one, to Chassis.loadFromBits.
    /// </summary>
    public void loadFromString(int dId)
    {
        // Loading a normal design leaves station mode, so section 3 falls back to the chassis
        // list.
        if (selectedSection == 3)
            selectedSection = 0;
        currentDesign = dId;
        // Design strings are "chassisIndex,weaponId,..."; an empty string splits to one empty
        // element, which stops the load before any chassis is destroyed. A null design (NEW!)
        // starts the design's own chassis with empty slots.
        string[] bits = (UserPlayer.ChassisDesigns[currentDesign] ?? "" + dId).Split(',');
        if (bits.Length == 0) return;
        if (bits[0].Equals(string.Empty)) return;
        // Destroy is deferred to the end of the frame, so the old chassis objects still exist
        // while the new one is created.
        var chassisObjects = FindObjectsOfType(typeof(Chassis));
        foreach (var chassisObject in chassisObjects)
            Destroy(((Chassis)chassisObject).gameObject);

        // int.Parse throws on a first field that is not a number, and the parsed value must index
        // into Gfx.inst.chassies.
        GameObject newChassis = (GameObject)Instantiate(Gfx.inst.chassies[int.Parse(bits[0])].gameObject, shipCenter.position, shipCenter.rotation);
        newChassis.transform.parent = shipCenter;
        currentChassis = newChassis.GetComponent<Chassis>();
        currentChassis.loadFromBits(bits);
    }


    /// <summary>
    /// Writes the shown chassis back into UserPlayer.ChassisDesigns[currentDesign]. OnGUI calls it
    /// at the end of every call, so edits persist immediately.
    /// </summary>
    public void SaveToString()
    {
        // A chassis with id 16, as created by OpenStationDesign, is not written into the design
        // list.
        if (currentChassis.id == 16)
        {
            return;
        }
        string design = currentChassis.SaveToString();
        // An empty or null result is not stored, and neither is an identical string, so the list
        // entry is only replaced when the design really changed.
        if (design != null && design.Length > 0 && !design.Equals(UserPlayer.ChassisDesigns[currentDesign]))
        {
            UserPlayer.ChassisDesigns[currentDesign] = design;
        }
    }

    /// <summary>
    /// Returns "None" when no chassis is loaded. calculateName turns that into "NEW!" because
    /// "None" does not parse as a chassis index.
    /// </summary>
    public string getString()
    {
        if (currentChassis == null)
            return "None";
        else
            return currentChassis.SaveToString();
    }

    /// <summary>
    /// Names a design as moduleWord + unprefixWord + chassisName + prefixWord. Each weapon prefix
    /// is scored: every occurrence adds the weapon's size plus 1. The prefix with the best score
    /// among ammo weapons of size up to 4 goes last, the best among other weapons of size up to 4
    /// goes before the chassis name, and the best among size-5 weapons leads. Comparisons use
    /// strict &gt;, so on a tie the first prefix to reach that score keeps it.
    /// </summary>
    public static string calculateName(string design)
    {
        // Without Gfx.inst the weapon and chassis tables cannot be read, so a fixed placeholder is
        // returned before any parsing.
        if (Gfx.inst == null)
            return "Cool ship name with guns";
        int highestUnprefix = 0;
        int highestPrefix = 0;
        int highestModule = 0;
        string unprefixWord = string.Empty;
        string prefixWord = string.Empty;
        string moduleWord = string.Empty;
        if (design == null || design.Length == 0)
            return "NEW!";

        // The first field is the chassis index and each later field is a weapon id, with -1
        // marking an empty slot.
        string[] weps = design.Split(',');
        int chassis;
        if (!int.TryParse(weps[0], out chassis))
            return "NEW!";
        Dictionary<string, int> prefices = new Dictionary<string, int>();
        for (int i = 1; i < weps.Length; i++)
        {
            // int.Parse throws if a weapon field is not a number.
            int weapon = int.Parse(weps[i]);
            if (weapon > -1)
            {
                Weapon w = Gfx.inst.weapons[weapon];
                // Removing and re-adding the key is how the count is updated. For example, two
                // size-1 weapons with the same prefix score 2 and then 4.
                if (prefices.ContainsKey(w.prefix))
                {
                    int val = prefices[w.prefix] + 1 + w.size; //prevent levels working!
                    prefices.Remove(w.prefix);
                    prefices.Add(w.prefix, val);
                }
                else
                    prefices.Add(w.prefix, w.size + 1);
                // The score checked is the prefix's running total at the moment this weapon is
                // reached, so a prefix scored earlier can be overtaken by a later one.
                if (w.ammo > 0)
                {
                    if (w.size <= 4 && prefices[w.prefix] > highestPrefix)
                    {
                        highestPrefix = prefices[w.prefix];
                        prefixWord = w.prefix;
                    }
                }
                else if (w.size <= 4 && prefices[w.prefix] > highestUnprefix)
                {
                    highestUnprefix = prefices[w.prefix];
                    unprefixWord = w.prefix;
                }
                if (w.size == 5 && prefices[w.prefix] > highestModule)
                {
                    highestModule = prefices[w.prefix];
                    moduleWord = w.prefix;
                }
            }
        }
        return moduleWord + unprefixWord + Gfx.inst.chassies[chassis].chassisName + prefixWord;

    }

    /// <summary>
    /// Switches to section 3. It clears the ship, sets currentDesign to 16 and builds chassis 16
    /// with a StationDesign component added before SetupSpaceStation runs on it.
    /// </summary>
    private void OpenStationDesign()
    {
        selectedSection = 3;
        Gfx.inst.SelectHex();
        clearChassis();
        currentDesign = 16;
        
        // Any other Chassis objects in the scene are destroyed too, as in loadFromString.
        var chassisObjects = FindObjectsOfType(typeof(Chassis));
        foreach (var chassisObject in chassisObjects)
            Destroy(((Chassis)chassisObject).gameObject);
        
        GameObject newChassis = (GameObject)Instantiate(Gfx.inst.chassies[16].gameObject, shipCenter.position, shipCenter.rotation);
        // The component has to exist before StationDesign.SetupSpaceStation is called, and OnGUI
        // later reads it back through GetComponent<StationDesign>.
        newChassis.AddComponent(typeof(StationDesign));
        newChassis.transform.parent = shipCenter;
        currentChassis = newChassis.GetComponent<Chassis>();
        StationDesign.SetupSpaceStation(currentChassis);
    }

    /// <summary>
    /// Draws the scrolling chassis list. The station row comes first from level 15. The first pass
    /// then lists design slots the player has reached, either pickable or for sale, and the second
    /// pass shows greyed rows for chassis within 5 levels of their requirement. Below level 15 a
    /// locked station row comes last. Each row is as tall as its texture but at least 88 px, so a
    /// 64-high texture gives an 88-high row.
    /// </summary>
    public void DrawChassises(bool buttonsActive)
    {
        int xSpace = 75;
        int windowWidth = 200;
        float chassisY = 0;
		if (shipArea == null)
			ResetPanels();
		bool canKeepStation = UserPlayer.LEVEL >= 15;
		
        // The view height is the content height measured on the previous call.
        shipArea.setViewRect(new Rect(0, 0, windowWidth, chassisHeight));
        // The panel's buttons only act when the scroll area reports it is interactive and no popup
        // has disabled buttons.
        bool active = shipArea.start() && buttonsActive;
        GUI.Box(new Rect(0, 0, windowWidth, chassisHeight), string.Empty, GUI.skin.customStyles[3]);
        chassisY += 5;
		if (canKeepStation)
		{
			GUIStyle design = new GUIStyle();
			Texture2D tex = Gfx.inst.chassies[16].GetComponent<Chassis>().shipTex;
		    design.normal.background = tex;
		    GUI.Label(new Rect(0 + windowWidth - tex.width, chassisY, tex.width, tex.height), string.Empty, design);
		    // This local variable hides the chassisHeight field and holds only this row's height.
		    // The field is set once at the end.
		    float chassisHeight = tex.height;
		    if (chassisHeight < 88)
		        chassisHeight = 88;
			
		    GUI.skin.label.alignment = TextAnchor.UpperRight;
		    GameCore.setFont(18);
		    GUI.Label(new Rect(0, chassisY, windowWidth * 2 / 3, chassisHeight), StationDesign.GetStationName());
		    // An invisible button with an empty GUIStyle covers the whole row, so a click anywhere
		    // on it counts. The button is drawn whatever active is, but a click only acts when
		    // active is true.
		    if (GUI.Button(new Rect(0, chassisY, windowWidth, chassisHeight), string.Empty, new GUIStyle()) && active)
			{
                if (selectedSection != 3)
                OpenStationDesign();
			}
			chassisY += chassisHeight;
		}
            
        for (int j = 0; j < 2; j++)
        {
			for (int i = 0; i < UserPlayer.MAX_DESIGNS; i++)
			{
				if (j == 0)
	            {
					// Index 7 is listed whatever the player's level is.
					if (UserPlayer.LEVEL >= Gfx.inst.chassies[i].levelRequired || i == 7)
					{
						// A chassis that is not marked as an upgrade is unlocked for free once its
						// level is reached, and this writes that into UserPlayer.CHASSIS.
						if (!Gfx.inst.chassies[i].isUpgrade)
							UserPlayer.CHASSIS[i] = true;
	                	if (UserPlayer.CHASSIS[i])
						{
		                    string text = getName(i);
		                    GUIStyle design = new GUIStyle();
		                    Texture2D tex = Gfx.inst.chassies[i].GetComponent<Chassis>().shipTex;
		                    design.normal.background = tex;
		                    float chassisHeight = tex.height;
		                    if (chassisHeight < 88)
		                        chassisHeight = 88;
		
		                    GUI.Label(new Rect(0 + windowWidth - tex.width, chassisY, tex.width, tex.height), string.Empty, design);
		
		                    GUI.skin.label.alignment = TextAnchor.UpperRight;
		                    GameCore.setFont(18);
		                    GUI.Label(new Rect(0, chassisY, windowWidth * 2 / 3, chassisHeight), text);
		                    GameCore.setFont(24);
		                    // Picking a design clears the old ship, loads the new one and returns
		                    // at once. The remaining rows, shipArea.end and the chassisHeight
		                    // update are skipped for that call.
		                    if (GUI.Button(new Rect(0, chassisY, windowWidth, chassisHeight), string.Empty, new GUIStyle()) && active)
		                    {
		                        Gfx.inst.SelectHex();
		                        clearChassis();
		                        currentDesign = i;
		                        loadFromString(currentDesign);
								return;
		                    }
		                    chassisY += chassisHeight;
		                }
		                else
		                {
		                    // A chassis the player has reached but not bought is shown greyed,
		                    // with icon 12 centred on it and its prices below.
		                    GUIStyle design = new GUIStyle();
		                    Texture2D tex = Gfx.inst.chassies[i].GetComponent<Chassis>().shipTex;
		                    design.normal.background = tex;
		                    GUI.color = Color.gray;
		                    GUI.Label(new Rect(0 + windowWidth - tex.width, chassisY, tex.width, tex.height), string.Empty, design);
		                    GUI.color = Color.white;
		                    // The overlay icon is half the width of mainIcons[12], and its offsets
		                    // centre it on the chassis texture.
		                    int labSize = GameCore.inst.mainIcons[12].width / 2;
		                    float chassisHeight = tex.height;
		                    if (chassisHeight < 88)
		                        chassisHeight = 88;
							
		                    // EnhancePrice returns its argument unchanged, so this is the
		                    // configured unlock price in dark matter.
		                    int darkMatterPrice = EnhancePrice(ConfigurationClient.chassisDat[i].unlockDarkMatter);
		                    GUI.Label(new Rect(0 + windowWidth - (tex.width / 2) - (labSize / 2), chassisY + (tex.height / 2) - (labSize / 2), labSize, labSize), GameCore.inst.mainIcons[12]);
							
		                    // The cash price is the entry of ConfigurationClient.costs at the
		                    // chassis's required level.
		                    GUI.Label(new Rect(0, chassisY + chassisHeight - 40, windowWidth - xSpace - 20, 40), Gfx.inst.normaliseValue(ConfigurationClient.costs[Gfx.inst.chassies[i].levelRequired]));
		                    GUI.Label(new Rect(windowWidth - xSpace - 24, chassisY + chassisHeight - 40, 24, 24), GameCore.inst.cashTex);
							if (darkMatterPrice > 0)
							{
								GUI.Label(new Rect(windowWidth - xSpace, chassisY + chassisHeight - 40, xSpace - 30, 40), "" + darkMatterPrice);
		                    	GUI.Label(new Rect(windowWidth - 34, chassisY + chassisHeight - 44, 30, 30), GameCore.inst.mainIcons[13]);
							}
							
		                    GUI.skin.label.alignment = TextAnchor.UpperRight;
		                    GameCore.setFont(18);
		                    GUI.Label(new Rect(0, chassisY, windowWidth * 2 / 3, chassisHeight), Gfx.inst.chassies[i].chassisName);
		                    GameCore.setFont(24);
		                    // With no dark-matter price only cash is spent. Otherwise both are
		                    // spent and the purchase is recorded.
		                    if (darkMatterPrice == 0)
							{
								if (GUI.Button(new Rect(0, chassisY, windowWidth, chassisHeight), string.Empty, new GUIStyle()) && active &&
								    GameCore.spendCash(ConfigurationClient.costs[Gfx.inst.chassies[i].levelRequired], "Chassis"))
		                    	{
		                        	Gfx.inst.SpeedUp();
		                        	// Asks the server to unlock design i. This method does not set
		                        	// UserPlayer.CHASSIS itself.
		                        	GameCore.inst.networkView.RPC("UpgradeLevel", GameCore.inst.sendMode, new object[] { ServerUpgradeHandler.UNLOCK_DESIGN, i });
		                    	}
							}
							else
							{
								if (GUI.Button(new Rect(0, chassisY, windowWidth, chassisHeight), string.Empty, new GUIStyle()) && active &&
								    GameCore.spendCashAndDarkMatter(ConfigurationClient.costs[Gfx.inst.chassies[i].levelRequired], darkMatterPrice, "Chassis"))
								{
									if (darkMatterPrice > 0)
										UserPlayer.Record("UnlockShip");
		                        	Gfx.inst.SpeedUp();
		                        	GameCore.inst.networkView.RPC("UpgradeLevel", GameCore.inst.sendMode, new object[] { ServerUpgradeHandler.UNLOCK_DESIGN, i });
								}
							}
		                    chassisY += chassisHeight;
		                }
		            }
	            }
	            // Teaser rows for chassis not yet reached. For example, a chassis needing level 10
	            // appears for levels 5 to 9. Index 7 is excluded because the first pass lists it
	            // already.
	            if (j == 1 && i != 7 && UserPlayer.LEVEL < Gfx.inst.chassies[i].levelRequired && UserPlayer.LEVEL >= Gfx.inst.chassies[i].levelRequired - 5)
	            {
	                GUIStyle design = new GUIStyle();
	                Texture2D tex = Gfx.inst.chassies[i].GetComponent<Chassis>().shipTex;
	                design.normal.background = tex;
	                GUI.color = Color.gray;
	                GUI.Label(new Rect(0 + windowWidth - tex.width, chassisY, tex.width, tex.height), string.Empty, design);
	                GUI.color = Color.white;
	                int labSize = GameCore.inst.mainIcons[12].width / 2;
	                float chassisHeight = tex.height;
	                if (chassisHeight < 88)
	                    chassisHeight = 88;
	                GUI.Label(new Rect(0 + windowWidth - (tex.width / 2) - (labSize / 2), chassisY + (tex.height / 2) - (labSize / 2), labSize, labSize), GameCore.inst.mainIcons[12]);
	                
	                // Shows the battleCore text followed by the required level.
	                GUI.Label(new Rect(0, chassisY + chassisHeight - 40, windowWidth - xSpace - 20, 40), Text.battleCore[2] + Gfx.inst.chassies[i].levelRequired);
	                
	                GUI.skin.label.alignment = TextAnchor.UpperRight;
	                GameCore.setFont(18);
	                GUI.Label(new Rect(0, chassisY, windowWidth * 2 / 3, chassisHeight), Gfx.inst.chassies[i].chassisName);
	                GameCore.setFont(24);
	                chassisY += chassisHeight;
	            }
	        }
		}
		// Below level 15 the station appears as a greyed row with the level requirement text
		// instead of a button.
		if (!canKeepStation)
		{
			GUIStyle design = new GUIStyle();
			Texture2D tex = Gfx.inst.chassies[16].GetComponent<Chassis>().shipTex;
		    design.normal.background = tex;
			GUI.color = Color.gray;
		    GUI.Label(new Rect(0 + windowWidth - tex.width, chassisY, tex.width, tex.height), string.Empty, design);
			GUI.color = Color.white;
            int labSize = GameCore.inst.mainIcons[12].width / 2;
		    float chassisHeight = tex.height;
		    if (chassisHeight < 88)
		        chassisHeight = 88;
		    GUI.Label(new Rect(0 + windowWidth - (tex.width / 2) - (labSize / 2), chassisY + (tex.height / 2) - (labSize / 2), labSize, labSize), GameCore.inst.mainIcons[12]);
				
		    GUI.Label(new Rect(10, chassisY + chassisHeight - 60, windowWidth - xSpace - 20, 60), Text.lev15Req);
				
		    GUI.skin.label.alignment = TextAnchor.UpperRight;
		    GameCore.setFont(18);
		    GUI.Label(new Rect(0, chassisY, windowWidth * 2 / 3, chassisHeight), Text.stationChassisName[3]);
			chassisY += chassisHeight;
		
		}
        shipArea.end();
        // The 5 px margin matches the 5 px added at the top of the list.
        chassisHeight = chassisY + 5;
    }

    /// <summary>
    /// The window has no contents. DragWindow makes its whole area the drag handle.
    /// </summary>
    private void DoMyWindow(int windowID)
    {
        GUI.DragWindow();
    }

    /// <summary>
    /// Turns dragging into rotation. The invisible window's x offset from 150 is scaled by 0.5
    /// degrees per pixel and subtracted from startAngle: with startAngle -90 and the window dragged
    /// to x 250, the angle becomes -90 - 100*0.5 = -140. Station mode does not rotate.
    /// </summary>
    public void rotateShip(bool buttonsActive )
    {
        if (selectedSection == 3)//Stations don't rotate
            return;
        windowRect = GUI.Window(0, windowRect, DoMyWindow, new GUIContent());
        angle = startAngle - (windowRect.x - 150) * 0.5f;
        // Re-centring waits until the mouse button is up and buttons are active.
        if (buttonsActive && !Input.GetMouseButton(0))
        {
			// After more than 5 calls without the angle changing, the window is put back at x 150
			// and the current angle becomes startAngle. Because x is 150 again, the formula gives
			// the same angle, so the ship does not jump.
			if (restDelay > 5)
            {
                windowRect = new Rect(150, 150, GameCore.originalWidth - 200 - 150, GameCore.originalHeight - 150 - GameCore.baseBarHeight());
                startAngle = angle;
            }
        }
        // Any change in angle restarts the count.
        if (oldAngle == angle)
            restDelay++;
        else
            restDelay = 0;
        oldAngle = angle;
    }

    /// <summary>
    /// Draws the top bar. With the palette closed it shows two toggles at x 200 and 400 that open
    /// or close the weapons panel (section 2) and, from level 2, the upgrades panel (section 1).
    /// Below them are three colour swatches; clicking one opens an 8 by 2 palette that takes the
    /// toggles' place.
    /// </summary>
    public void drawShipUpgrades(bool buttonsActive)
    {
        int offsetX = 200;
        int btnWidth = 200;
        int btnHeight = 75;
        if (selCol == -1)
        {
            // While a section is open its toggle shows buttonText[34] and returns to section 0.
            if (selectedSection != 2)
            {
                if (GUI.Button(new Rect(offsetX, 50, btnWidth, btnHeight), Text.titleText[0]) && buttonsActive)
                {
                    selectedSection = 2;
                    Gfx.inst.SelectMenu();
                }
            }
            else
            {
                if (GUI.Button(new Rect(offsetX, 50, btnWidth, btnHeight), Text.buttonText[34]) && buttonsActive)
                {
                    selectedSection = 0;
                    Gfx.inst.SelectMenu();
                }
            }
            offsetX += btnWidth;
            if (UserPlayer.LEVEL >= 2)
            {
                if (selectedSection != 1)
                {
                    if (GUI.Button(new Rect(offsetX, 50, btnWidth, btnHeight), Text.titleText[1]) && buttonsActive)
                    {
                        selectedSection = 1;
                        Gfx.inst.SelectMenu();
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(offsetX, 50, btnWidth, btnHeight), Text.buttonText[34]) && buttonsActive)
                    {
                        selectedSection = 0;
                        Gfx.inst.SelectMenu();
                    }
                }
            }
        }
        offsetX += btnWidth;
		btnHeight = 62;
		// Converts the mouse into GUI coordinates. y is flipped because Input counts from the
		// bottom and GUI from the top, and both axes are divided by the x scale factor.
		Vector2 mouse = new Vector2(Input.mousePosition.x / GameCore.guiScaling.x, GameCore.originalHeight - Input.mousePosition.y / GameCore.guiScaling.x);
		if (selCol != -1)
		{
			for (int x = 0; x < 8; x++)
			{
				for (int y = 0; y < 2; y++)
				{
					Rect clicky = new Rect(200 + (x * btnHeight), (y * btnHeight), btnHeight, btnHeight);
					// The palette entry matching the slot being edited is drawn greyed.
					if (selCol != -1 && UserPlayer.colors[selCol] == colourList[x * 2 + y])
						GUI.color = Color.gray;
					// Choosing the colour already held by the opposite end slot swaps the two: 2 -
					// selCol maps 0 to 2 and 2 to 0. If slot 0 is edited and the colour of slot 2
					// is picked, slot 2 takes slot 0's old colour. Slot 1 has no swap rule.
					if (selCol == 0 && UserPlayer.colors[2] == colourList[x * 2 + y] || selCol == 2 && UserPlayer.colors[0] == colourList[x * 2 + y])
					{
						if (GUI.Button(clicky, string.Empty, GUI.skin.customStyles[10]) && buttonsActive)
						{
							UserPlayer.colors[2 - selCol] = UserPlayer.colors[selCol];
							UserPlayer.colors[selCol] = colourList[x * 2 + y];
                            Gfx.inst.setColours(0, UserPlayer.colors[0], UserPlayer.colors[1], UserPlayer.colors[2]);
                            selCol = -1;
						}
					}
					else if (GUI.Button(clicky, string.Empty) && buttonsActive)
					{
						UserPlayer.colors[selCol] = colourList[x * 2 + y];
                        Gfx.inst.setColours(0, UserPlayer.colors[0], UserPlayer.colors[1], UserPlayer.colors[2]);
						selCol = -1;
					}
					GUI.color = Color.white;
					// Icon 26 is drawn untinted with icon 27 on top tinted in the entry's colour,
					// the same pairing used for the three swatches below.
					GUI.Label(clicky, GameCore.inst.mainIcons[26]);
					GUI.color = Gfx.getColor(colourList[x * 2 + y]);
					GUI.Label(clicky, GameCore.inst.mainIcons[27]);
					GUI.color = Color.white;
				}
			}
		}
		for (int i = 0; i < 3; i++)
		{
			// The swatch being edited is pushed 25 px right. Swatches start at y 135 and are
			// spaced 62 px apart.
			Rect clicky = new Rect(210 + ((selCol == i) ? 25 : 0), 125 + ((btnHeight) * i) + 10, btnHeight, btnHeight);
			GUI.color = Color.white;
			GUI.Label(clicky, GameCore.inst.mainIcons[26]);
			GUI.color = Gfx.getColor(UserPlayer.colors[i]);
			GUI.Label(clicky, GameCore.inst.mainIcons[27]);
			// The raw mouse-down state is tested instead of a GUI.Button. Opening a swatch also
			// sets selectedSection to 0, which closes any open side panel.
			if (Input.GetMouseButtonDown(0) && buttonsActive && clicky.Contains(mouse))
			{
				selCol = i;
				selectedSection = 0;
			}
		}
		GUI.color = Color.white;
    }

    void drawCash(int x, int y, int w, int h, long cost, int dmCost) // moves left if both needed
    {
        // Each part is drawn only when its amount is above zero. The cash label takes the given
        // slot, and the dark-matter label then sits 100 px further left.
        if (cost > 0)
        {
      	    GUI.Label(new Rect(x, y, w, h), GameCore.normaliseValue(cost));
   		    GUI.Label(new Rect(x + w - 4, y-2, 24, 24), GameCore.inst.cashTex);
   		    x -= 100;
        }
        if (dmCost > 0)
        {
      	    GUI.Label(new Rect(x, y, w, h), "" + dmCost);
   		    GUI.Label(new Rect(x + w, y, 30, 30), GameCore.inst.mainIcons[13]);
        }
    }

    /// <summary>
    /// Draws a grey full-width track when percentage is below 1, then a fill in the primary colour
    /// whose width is w times percentage, so 0.3 fills 30%. Both use the quarter of healthBarsTex
    /// that starts at v = 0.5.
    /// </summary>
    void drawLevelBar(int x, int y, int w, int h, float percentage)
	{
        if (percentage < 1)
        {
            GUI.color = Color.gray;
            GUI.DrawTextureWithTexCoords(new Rect(x, y, w, h), Gfx.inst.healthBarsTex, new Rect(0, 0.5f, 1, 0.25f));
        }
        if (percentage > 0)
        {
            GUI.color = GameCore.primaryColour;
            GUI.DrawTextureWithTexCoords(new Rect(x, y, w * percentage, h), Gfx.inst.healthBarsTex, new Rect(0, 0.5f, 1, 0.25f));
        }
		GUI.color = Color.white;
	}

    /// <summary>
    /// Draws the upgrades panel: a countdown bar at the top, then inside upgradeArea the chassis
    /// upgrade tracks, then damage and range tracks for each equipped weapon type. While the
    /// countdown runs, buyDM is added to every dark-matter price in the panel.
    /// </summary>
    private void DrawUpgrades(bool buttonsActive)
    {
        int btnHeight = 75;
        int screenWidth = 300;
        int screenX = GameCore.originalWidth - screenWidth;
        int level = 0;
        int screenY = GameCore.originalHeight - 75 - 75;
        int y = 0;
		int buyDM = 0;
		int dmBonus = 0;
        bool buyPosition = false;
        // The countdown is formatted as minutes:seconds with seconds zero-padded, so 125 seconds
        // reads "2:05".
        int upgradeSeconds = (int)(UserPlayer.LevelUpTime - GameCore.TimeNowCLIENT);
        string upgradeLabel = ":";
        int secs = upgradeSeconds % 60;
        int mins = upgradeSeconds / 60;
        upgradeLabel = mins + upgradeLabel;
        if (secs <= 9)
            upgradeLabel += "0" + secs;
        else
            upgradeLabel += secs;

        //top bar
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.Box(new Rect(screenX, 0, screenWidth, btnHeight), string.Empty);
        // The three cases are: timer finished (ready text), timer running with the boost not yet
        // bought (red time plus a purchase button), and timer running with the boost held (red
        // time only).
        if (upgradeSeconds <= 0)
        {
            GameCore.setFont(18);
            GUI.Label(new Rect(screenX, 0, screenWidth, 40), Text.titleText[2]);
            GameCore.setFont(24);
            GUI.Label(new Rect(screenX, 30, screenWidth, btnHeight - 30), Text.titleText[3]);
        }
        else if (!UserPlayer.HasUpgradeTimerBoost)
        {
            GameCore.setFont(18);
            GUI.Label(new Rect(screenX, 0, screenWidth, 40), Text.titleText[2]);
            GameCore.setFont(24);
            GUI.color = Color.red;
            GUI.Label(new Rect(screenX, 30, screenWidth / 2, btnHeight - 30), upgradeLabel);
            GUI.color = Color.white;
			
			// Every dark-matter price below includes this surcharge while the timer runs.
			buyDM = UserPlayer.ExtraDmCost;
            if (GUI.Button(new Rect(screenX + (screenWidth / 2), 30, screenWidth / 2 - 5, btnHeight - 30 - 5), Text.buttonText[35]))
            {
                GameCore.getSpecialPurchase();
            }
        }
        else
        {
            GameCore.setFont(18);
            GUI.Label(new Rect(screenX, 0, screenWidth, 40), Text.titleText[2]);
            GameCore.setFont(24);
            GUI.color = Color.red;
            GUI.Label(new Rect(screenX, 30, screenWidth, btnHeight - 30), upgradeLabel);
            GUI.color = Color.white;
			
			buyDM = UserPlayer.ExtraDmCost;
        }

        GUI.skin.label.alignment = TextAnchor.UpperRight;
        if (chassisHeight < screenY) // this is for an edge case, if scrolling is not allowed screen will be shifted outside view
            screenX += 32;
        upgradeArea.setViewRect(new Rect(0, 0, screenWidth, chassisHeight));
        bool active = upgradeArea.start() && buttonsActive;
        GUI.Box(new Rect(0, 0, screenWidth, chassisHeight), string.Empty, GUI.skin.customStyles[3]);

        GUI.skin.label.alignment = TextAnchor.UpperRight;
        screenWidth -= 5;
        GameCore.setFont(32);
        y += 5;
        GUI.Label(new Rect(0, y, screenWidth, 40), currentChassis.chassisName);
        GameCore.setFont(24);
        y += 35;
        // From level 4 the tracks can be bought. Below that a preview with inert buttons is shown.
        if (UserPlayer.LEVEL >= 4)
        {
            // The footprint threshold of 0.5 matches the scaling in Update. It picks the title and
            // the record tag, but both branches upgrade track 0.
            if (currentChassis.footPrint <= 0.5f)
            {
                level = UserPlayer.getChassisLevel(currentChassis.id, 0);
                drawLevelBar(5, y + 4, screenWidth / 2 - 24, 24, level / 10f);
                if (level < 10)
                {
                    GUI.Label(new Rect(0, y, screenWidth - btnHeight, 30), Text.titleText[4]);
                
                    // Cash cost is the base cost times (level+1)/10 in long arithmetic, multiplied
                    // before dividing. A base of 1000 at level 3 costs 400.
                    long cost = ConfigurationClient.costs[Gfx.inst.chassies[currentChassis.id].levelRequired] * (level + 1) / 10;
					// One extra dark matter is charged from level 5 onward.
					dmBonus = buyDM + EnhancePrice(level >= 5 ? 1 : 0);
					drawCash(0, y + 30, screenWidth - btnHeight - 20, 40, cost, dmBonus);
					
					// The RPC is sent only after spendCashAndDarkMatter succeeds. It carries the
					// current level and the dark matter spent, and RequestManager.waiting is set
					// first.
					if (RequestManager.B(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+") && active && GameCore.spendCashAndDarkMatter(cost, dmBonus, Text.buttonText[36]))
					{
						if (dmBonus > 0)
							UserPlayer.Record("UpgradeEvasion");
						Gfx.inst.SpeedUp();
                        RequestManager.waiting = true;
						GameCore.inst.networkView.RPC("UpgradeItemWithDM", GameCore.inst.sendMode, new object[] { ServerUpgradeHandler.UPGRADE_CHASSIS, currentChassis.id, 0, level, dmBonus });
					}
                    y += 60;
                }
                else
                {
                    GUI.Label(new Rect(0, y, screenWidth - btnHeight, btnHeight), Text.titleText[4] + " MAX");
                    GUI.Label(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+", GUI.skin.customStyles[10]);
                    y += 60;
                }
            }
            else
            {
                level = UserPlayer.getChassisLevel(currentChassis.id, 0);
                drawLevelBar(5, y + 4, screenWidth / 2 - 24, 24, level / 10f);
                if (level < 10)
                {
                    GUI.Label(new Rect(0, y, screenWidth - btnHeight, 30), Text.titleText[5]);
                    long cost = ConfigurationClient.costs[Gfx.inst.chassies[currentChassis.id].levelRequired] * (level + 1) / 10;
					dmBonus = buyDM + EnhancePrice(level >= 5 ? 1 : 0);
					drawCash(0, y + 30, screenWidth - btnHeight - 20, 40, cost, dmBonus);

					if (RequestManager.B(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+") && active && GameCore.spendCashAndDarkMatter(cost, dmBonus, Text.buttonText[37]))
					{
						if (dmBonus > 0)
							UserPlayer.Record("UpgradeArmour");
						Gfx.inst.SpeedUp();
                        RequestManager.waiting = true;
						GameCore.inst.networkView.RPC("UpgradeItemWithDM", GameCore.inst.sendMode, new object[] { ServerUpgradeHandler.UPGRADE_CHASSIS, currentChassis.id, 0, level, dmBonus });
					}
                    y += 60;
                }
                else
                {
                    GUI.Label(new Rect(0, y, screenWidth - btnHeight, btnHeight), Text.titleText[5] + " MAX");
                    GUI.Label(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+", GUI.skin.customStyles[10]);
                    y += 60;
                }
            }
            // Track 2 opens at level 13 and always costs at least 1 dark matter on top of buyDM.
            if (UserPlayer.LEVEL >= 13)
            {
                level = UserPlayer.getChassisLevel(currentChassis.id, 2);
                drawLevelBar(5, y + 4, screenWidth / 2 - 24, 24, level / 10f);
                if (level < 10)
                {
                    GUI.Label(new Rect(0, y, screenWidth - btnHeight, 30), Text.titleText[6]);
                    long cost = ConfigurationClient.costs[Gfx.inst.chassies[currentChassis.id].levelRequired] * (level + 1) / 10;
					dmBonus = buyDM + EnhancePrice(1);
					
					drawCash(0, y + 30, screenWidth - btnHeight - 20, 40, cost, dmBonus);

					if (RequestManager.B(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+") && active && GameCore.spendCashAndDarkMatter(cost, dmBonus, Text.buttonText[38]))
					{
						if (dmBonus > 0)
							UserPlayer.Record("UpgradeShields");
						Gfx.inst.SpeedUp();
                        RequestManager.waiting = true;
						GameCore.inst.networkView.RPC("UpgradeItemWithDM", GameCore.inst.sendMode, new object[] { ServerUpgradeHandler.UPGRADE_CHASSIS, currentChassis.id, 2, level, dmBonus });
					}
                    y += 60;
                }
                else
                {
                    GUI.Label(new Rect(0, y, screenWidth - btnHeight, btnHeight), Text.titleText[6] + " MAX");
                    GUI.Label(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+", GUI.skin.customStyles[10]);
                    y += 60;
                }
            }
            // Track 1 has only 2 levels, so the bar is level/2. Cash is the base cost times
            // (level+2), which is 2x at level 0 and 3x at level 1. Dark matter comes from the
            // chassis's rank1 or rank2 price.
            level = UserPlayer.getChassisLevel(currentChassis.id, 1);
            drawLevelBar(5, y + 4, screenWidth / 2 - 24, 24, level / 2.0f);
            if (level < 2)
            {
                GUI.Label(new Rect(0, y, screenWidth - btnHeight, 30), Text.titleText[7]);
                long cost = ConfigurationClient.costs[Gfx.inst.chassies[currentChassis.id].levelRequired] * (level + 2);
				dmBonus = buyDM;
				if (level == 0)
					dmBonus += EnhancePrice(ConfigurationClient.chassisDat[currentChassis.id].rank1DarkMatter);
				if (level == 1)
					dmBonus += EnhancePrice(ConfigurationClient.chassisDat[currentChassis.id].rank2DarkMatter);

				drawCash(0, y + 30, screenWidth - btnHeight - 20, 40, cost, dmBonus);

				if (RequestManager.B(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+") && active && GameCore.spendCashAndDarkMatter(cost, dmBonus, Text.buttonText[39]))
				{
					if (dmBonus > 0)
						UserPlayer.Record("UpgradeRank");
					Gfx.inst.SpeedUp();
					RequestManager.waiting = true;
					GameCore.inst.networkView.RPC("UpgradeItemWithDM", GameCore.inst.sendMode, new object[] { ServerUpgradeHandler.UPGRADE_CHASSIS, currentChassis.id, 1, level, dmBonus });
				}
                y += 60;
            }
            else
            {
				GUI.Label(new Rect(0, y, screenWidth - btnHeight, btnHeight), Text.titleText[7] + " MAX");
                GUI.Label(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+", GUI.skin.customStyles[10]);
                y += 60;
            }
            // Track 3 can be bought only while it is below 2 and the chassis still has a size-5
            // slot that is not available. Once bought it stays listed as a bar with no button.
            level = UserPlayer.getChassisLevel(currentChassis.id, 3);
            if (level < 2 && unusedMods)
            {
                drawLevelBar(5, y + 4, screenWidth / 2 - 24, 24, level / 2.0f);
                GUI.Label(new Rect(0, y, screenWidth - btnHeight, 30), Text.titleText[8]);
				drawCash(0, y + 30, screenWidth - btnHeight - 20, 40, 0, EnhancePrice(25));

                // This track costs 25 dark matter and no cash, and its RPC carries no dark-matter
                // argument.
                if (RequestManager.B(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+") && active && GameCore.spendDarkMatter(25, Text.buttonText[40]))
                {
                    UserPlayer.Record("UpgradeModules");
                    Gfx.inst.SpeedUp();
                    RequestManager.waiting = true;
					GameCore.inst.networkView.RPC("UpgradeItem", GameCore.inst.sendMode, new object[] { ServerUpgradeHandler.UPGRADE_CHASSIS, currentChassis.id, 3, level });
				}
                y += 60;
            }
            else if (level > 0)
            {
                drawLevelBar(5, y + 4, screenWidth / 2 - 24, 24, level / 2.0f);
                GUI.Label(new Rect(0, y, screenWidth - btnHeight, 30), Text.titleText[8]);
                y += 60;
            }
        }
        else
        {
            // The preview shows the level-0 prices, but the buttons' results are not read, so
            // pressing them does nothing.
            GUI.color = GameCore.secondaryColour;
            GUI.Label(new Rect(0, y, screenWidth, 80), Text.buttonText[41]);
            GUI.color = Color.white;
            y += 80;
            if (currentChassis.footPrint <= 0.5f)
            {
                GUI.Label(new Rect(0, y, screenWidth - btnHeight, 30), Text.titleText[4]);
                long cost = ConfigurationClient.costs[Gfx.inst.chassies[currentChassis.id].levelRequired] * 1 / 10;
                drawCash(0, y + 30, screenWidth - btnHeight - 20, 40, cost, buyDM);
                GUI.Button(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+", GUI.skin.customStyles[10]);
                y += 60;
            }
            else
            {
                GUI.Label(new Rect(0, y, screenWidth - btnHeight, 30), Text.titleText[5]);
                long cost = ConfigurationClient.costs[Gfx.inst.chassies[currentChassis.id].levelRequired] * 1 / 10;
                drawCash(0, y + 30, screenWidth - btnHeight - 20, 40, cost, buyDM);
                GUI.Button(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+", GUI.skin.customStyles[10]);
                y += 60;
            }
            GUI.Label(new Rect(0, y, screenWidth - btnHeight, 30), Text.titleText[7]);
            long cost2 = ConfigurationClient.costs[Gfx.inst.chassies[currentChassis.id].levelRequired] * 2;
            drawCash(0, y + 30, screenWidth - btnHeight - 20, 40, cost2, buyDM);
            GUI.Button(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+", GUI.skin.customStyles[10]);
            y += 60;
        }
        // power sliders
        bool[] weps = new bool[Gfx.inst.weapons.Length];
        foreach (Slot currentSlot in currentChassis.getSlots())
        {
            if (currentSlot.weapon != null)
                weps[currentSlot.weapon.id] = true;
        }
        foreach (WeaponDataClient weapon in ConfigurationClient.weaponDat)
			if (weps[weapon.id] && weapon.size < 5)
            {
                level = UserPlayer.getWeaponLevel(weapon.id, 0);
                int rangeLevel = UserPlayer.getWeaponLevel(weapon.id, 1);
                GameCore.setFont(32);
                y += 5;
                GUI.Label(new Rect(0, y, screenWidth, 40), weapon.weaponName);
                GameCore.setFont(24);
                y += 35;
                drawLevelBar(5, y + 4, screenWidth / 2 - 24, 24, level / 10f);
                if (level < 10)
                {
                    GUI.Label(new Rect(0, y, screenWidth - btnHeight, 40), Text.titleText[9]);
					
					long cost = ConfigurationClient.costs[weapon.levelRequired] * (level + 1) / 10;
					// From level 5 the damage track adds 1 dark matter, and the range track below
					// does the same by its own level.
					dmBonus = buyDM + (level >= 5 ? 1 : 0);

					drawCash(0, y + 30, screenWidth - btnHeight - 20, 40, cost, dmBonus);
					
                    // Only an owned weapon, or one not flagged as an upgrade, gets a working
                    // button. Otherwise a plain "+" label is drawn.
                    if (UserPlayer.WEAPONS[weapon.id] || !weapon.isUpgrade)
					{
                        if (RequestManager.B(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+") && active && GameCore.spendCashAndDarkMatter(cost, dmBonus, Text.titleText[9]))
                        {
                            if (dmBonus > 0)
                                UserPlayer.Record("UpgradeDamage");
                            Gfx.inst.SpeedUp();
                            RequestManager.waiting = true;
							GameCore.inst.networkView.RPC("UpgradeItemWithDM", GameCore.inst.sendMode, new object[] { ServerUpgradeHandler.UPGRADE_WEAPON, weapon.id, 0, level, dmBonus });
                        }
					}
					else
						GUI.Label(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+", GUI.skin.customStyles[10]);
                    y += 60;
                }
                else
                {
                    GUI.Label(new Rect(0, y, screenWidth - btnHeight, 40), Text.titleText[9] + " MAX");
                    GUI.Label(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+", GUI.skin.customStyles[10]);
                    y += 60;
                }
                drawLevelBar(5, y + 4, screenWidth / 2 - 24, 24, rangeLevel / 10f);
                if (rangeLevel < 10)
                {
                    GUI.Label(new Rect(0, y, screenWidth - btnHeight, 40), Text.titleText[10]);
                
					long cost = ConfigurationClient.costs[weapon.levelRequired] * (rangeLevel + 1) / 10;
					dmBonus = buyDM + (rangeLevel >= 5 ? 1 : 0);
                
                	drawCash(0, y + 30, screenWidth - btnHeight - 20, 40, cost, dmBonus);

                    if (UserPlayer.WEAPONS[weapon.id] || !weapon.isUpgrade)
					{
                        if (RequestManager.B(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+") && active && GameCore.spendCashAndDarkMatter(cost, dmBonus, Text.titleText[10]))
                        {
                            if (dmBonus > 0)
                                UserPlayer.Record("UpgradeRange");
                            Gfx.inst.SpeedUp();
                            RequestManager.waiting = true;
							GameCore.inst.networkView.RPC("UpgradeItemWithDM", GameCore.inst.sendMode, new object[] { ServerUpgradeHandler.UPGRADE_WEAPON, weapon.id, 1, rangeLevel, dmBonus });
                        }
					}
					else
						GUI.Label(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+", GUI.skin.customStyles[10]);
                    y += 60;
                }
                else
                {
                    GUI.Label(new Rect(0, y, screenWidth - btnHeight, 40), Text.titleText[10] + " MAX");
                    GUI.Label(new Rect(screenWidth - btnHeight, y, btnHeight, 40), "+", GUI.skin.customStyles[10]);
                    y += 60;
                }
            }
        upgradeArea.end();
        // The 5 px margin matches the one added before the chassis name at the top.
        chassisHeight = y + 5;
    }
	
	/// <summary>
	/// Every dark-matter price in this screen passes through here, and it returns the value
	/// unchanged.
	/// </summary>
	private int EnhancePrice(int oldCost)
	{
		return oldCost;
	}

    /// <summary>
    /// Draws the weapons panel. It counts available slots per size and equipped copies per weapon
    /// id, then lists each weapon that fits a slot size present, with equip, remove or buy buttons.
    /// A weapon whose equipped count has reached its available slots shows MAX instead.
    /// </summary>
    private void DrawWeapons(bool buttonsActive)
    {
        GameCore.setFont(24);
        int sizePerIcon = 88;
        int buttonTotalWidth = 300;
        int offsetX = 0;
        weaponArea.setViewRect(new Rect(0, 0, buttonTotalWidth, chassisHeight));
        bool active = weaponArea.start() && buttonsActive;
        GUI.skin.label.alignment = TextAnchor.UpperRight;
        int[] weapCount = new int[Gfx.inst.weapons.Length];
        bool[] weapSize = new bool[7];
        int[] availiableSizes = new int[7];
        foreach (Slot s in currentChassis.getSlots())
        {
			// Slot sizes are used as array indices, so sizes must be below 7.
			if (!weapSize[s.size] && s.isAvailiable())
                weapSize[s.size] = true;
			if (s.isAvailiable())
				availiableSizes[s.size]++;
            if (s.weapon != null)
                weapCount[s.weapon.id]++;
        }
        // Size-4 slots also take size-2 weapons, so their count joins size 2. For example, two
        // size-2 slots and one size-4 slot let a size-2 weapon be equipped three times.
        weapSize[2] |= weapSize[4];
		availiableSizes[2] += availiableSizes[4];
		bool missileHack = false;
		
		// Size-6 slots take only ammo weapons of size 2. When any exist, they are counted as size
		// 2, and size-2 weapons without ammo are left out of the list.
		if (weapSize[6])
		{
			weapSize[2] |= weapSize[6];
			availiableSizes[2] += availiableSizes[6];
			missileHack = true;
		}
		
        //draw weapon buttons
        foreach (WeaponDataClient weapon in ConfigurationClient.weaponDat)
            if (weapSize[weapon.size] && (weapon.size != 2 || !missileHack || weapon.ammo > 0))
            {
                // Weapons above the player's level are not listed. A weapon not flagged as an
                // upgrade is unlocked for free once its level is reached.
                if (weapon.levelRequired <= UserPlayer.LEVEL)
                {
                    if (!weapon.isUpgrade)
                        UserPlayer.WEAPONS[weapon.id] = true;
                    if (UserPlayer.WEAPONS[weapon.id])
                    {
						bool canHaz = availiableSizes[weapon.size] > weapCount[weapon.id];
						// A module may be equipped only once.
						if (weapon.size == 5)
							canHaz = weapCount[weapon.id] == 0;
						
                        if (canHaz)
                        {
                            if (GUI.Button(new Rect(buttonTotalWidth - sizePerIcon, offsetX, sizePerIcon, sizePerIcon), Text.titleText[11]) && active)
                            {
                                Gfx.inst.EquipWeapon();
                                // Equipping puts the weapon into the first fitting available slot
                                // that does not already hold it, which may replace another weapon.
                                // A linked slot receives the same weapon.
                                if (weapon.size != 5)
                                    foreach (Slot s in currentChassis.getSlots())
                                    {
                                        if (s.isAvailiable() && checkSize(s.size, weapon.size, weapon.ammo > 0))
                                            if (s.weapon == null || s.weapon.id != weapon.id)
                                            {
                                                s.setWeapon(Gfx.inst.weapons[weapon.id]);
                                                if (s.linked != null)
                                                    s.linked.setWeapon(Gfx.inst.weapons[weapon.id]);
                                                break;
                                            }
                                    }
                                else // stack modules
                                {
                                    Weapon w = Gfx.inst.weapons[weapon.id];
                                    foreach (Slot s in currentChassis.getSlots())
                                    {
                                        if (s.isAvailiable() && w != null && checkSize(s.size, weapon.size, weapon.ammo > 0))
                                        {
                                            Weapon sw = s.weapon == null ? null : Gfx.inst.weapons[s.weapon.id];
                                            s.setWeapon(w);
                                            w = sw;
                                        }
                                    }
                                }
                            }
                        }
                        else if (weapon.size == 5)
                        {
                            if (GUI.Button(new Rect(buttonTotalWidth - sizePerIcon, offsetX, sizePerIcon, sizePerIcon), Text.titleText[12]) && active)
                            {
                                Gfx.inst.UnequipModule();
                                foreach (Slot s in currentChassis.getSlots())
                                {
                                    if (s.isAvailiable() && checkSize(s.size, weapon.size, weapon.ammo > 0))
                                        if (s.weapon != null && s.weapon.id == weapon.id)
                                        {
                                            s.setWeapon(null);
                                            break;
                                        }
                                }
                            }
                        }
						else
							GUI.Label(new Rect(buttonTotalWidth - sizePerIcon, offsetX, sizePerIcon, sizePerIcon), Text.MAX, GUI.skin.customStyles[10]);
                        int icon = ConfigurationClient.weaponDat[weapon.id].icon;
                        // The icon atlas is a 6 by 6 grid of 0.167 cells, with column icon/6 and
                        // row icon%6 (integer maths). Icon 8 uses u 0.167 and v 0.334.
                        GUI.DrawTextureWithTexCoords(new Rect(0, offsetX, buttonTotalWidth - sizePerIcon, sizePerIcon), Gfx.inst.weaponTex, new Rect(icon / 6 * 0.167f, (icon % 6) * 0.167f, 0.167f, 0.167f));
                        GUI.Label(new Rect(0, offsetX, buttonTotalWidth - sizePerIcon, 30), weapon.weaponName);
                        if (weapCount[weapon.id] > 0)
                        {
                            GUI.skin.label.alignment = TextAnchor.LowerLeft;
                            GUI.Label(new Rect(0, offsetX, buttonTotalWidth - sizePerIcon, sizePerIcon), "x " + weapCount[weapon.id]);
                            GUI.skin.label.alignment = TextAnchor.UpperRight;
                        }
                        offsetX += sizePerIcon;
                    }
                    else if (!UserPlayer.WEAPONS[weapon.id])
                    {
                        // Buying a locked weapon spends cash, plus dark matter if it has a price,
                        // marks it owned locally, asks the server to unlock it and sets
                        // selectedWep.
                        int darkMatterPrice = EnhancePrice(ConfigurationClient.weaponDat[weapon.id].unlockDarkMatter);
                        if (RequestManager.B(new Rect(buttonTotalWidth - sizePerIcon, offsetX, sizePerIcon, sizePerIcon), Text.titleText[13]) && active)
                        {
                            if (darkMatterPrice == 0)
							{
								if (GameCore.spendCash(ConfigurationClient.costs[weapon.levelRequired], Text.buttonText[42]))
	                            {
	                                Gfx.inst.SpeedUp();
                                    RequestManager.waiting = true;
	                                UserPlayer.WEAPONS[weapon.id] = true;
									GameCore.inst.networkView.RPC("UpgradeLevel", GameCore.inst.sendMode, new object[] { ServerUpgradeHandler.UNLOCK_WEAPON, weapon.id });
	                                selectedWep = Gfx.inst.weapons[weapon.id]; // auto-equip the new weapon if there is space
	                            }
							}
							else
							{
								if (GameCore.spendCashAndDarkMatter(ConfigurationClient.costs[weapon.levelRequired], darkMatterPrice, Text.buttonText[42]))
	                            {
									if (darkMatterPrice > 0)
		                                UserPlayer.Record("UnlockWeapon");
	                                Gfx.inst.SpeedUp();
                                    RequestManager.waiting = true;
	                                UserPlayer.WEAPONS[weapon.id] = true;
									GameCore.inst.networkView.RPC("UpgradeLevel", GameCore.inst.sendMode, new object[] { ServerUpgradeHandler.UNLOCK_WEAPON, weapon.id });
	                                selectedWep = Gfx.inst.weapons[weapon.id];
	                            }
							}
                        }
                        GUI.color = Color.gray;
                        int icon = ConfigurationClient.weaponDat[weapon.id].icon;
                        GUI.DrawTextureWithTexCoords(new Rect(0, offsetX, buttonTotalWidth - sizePerIcon, sizePerIcon), Gfx.inst.weaponTex, new Rect(icon / 6 * 0.167f, (icon % 6) * 0.167f, 0.167f, 0.167f));
                        GUI.color = Color.white;
                        GUI.Label(new Rect(0 + sizePerIcon / 4, offsetX + sizePerIcon / 4, sizePerIcon / 2, sizePerIcon / 2), GameCore.inst.mainIcons[12]);
                        GUI.Label(new Rect(0, offsetX, buttonTotalWidth - sizePerIcon, 30), weapon.weaponName);
                        GUI.Label(new Rect(0, offsetX + 20, buttonTotalWidth - sizePerIcon - 20, 50), GameCore.normaliseValue(ConfigurationClient.costs[weapon.levelRequired]));
                        GUI.Label(new Rect(buttonTotalWidth - sizePerIcon - 24, offsetX + 18, 24, 34), GameCore.inst.cashTex);
                        if (darkMatterPrice > 0)
                        {
                            GUI.Label(new Rect(0, offsetX + 20 + 30, buttonTotalWidth - sizePerIcon - 20, 50), darkMatterPrice.ToString());
                            GUI.Label(new Rect(buttonTotalWidth - sizePerIcon - 24, offsetX + 18 + 30, 30, 30), GameCore.inst.mainIcons[13]);
                        }
                        offsetX += sizePerIcon;
                    }
                }
            }
        weaponArea.end();
        // Unlike the other panels, no margin is added to the measured height.
        chassisHeight = offsetX;
    }

    /// <summary>
    /// Slot fitting rules: a size-6 slot takes only size-2 weapons that use ammo, a size-4 slot
    /// takes size 4 or size 2, and any other slot takes only its own size. So checkSize(4, 2,
    /// false) is true and checkSize(6, 2, false) is false.
    /// </summary>
    public static bool checkSize(int slotSize, int weaponSize, bool weaponUsesAmmo)
    {
        if (slotSize == 6)
            return weaponSize == 2 && weaponUsesAmmo;
        return slotSize == weaponSize || (slotSize == 4 && weaponSize == 2);
    }

    void OnGUI()
    {
        // Layout is written in the first-recorded screen coordinates and scaled to the real screen
        // by this matrix.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);
        GUI.skin = GameCore.inst.skin;
		bool buttonsActive = true;
		// While the purchase popup is open, every button on this screen is ignored.
		if (BuyPopup.open)
			buttonsActive = false;
		// Rotation runs first, so the invisible drag window sits under all the panels drawn after
		// it.
		rotateShip(buttonsActive);
        int chatHeight = 50;
        // The middle area lies between the 200-wide left panel and the right panel of 200+32, so
        // screenX here is its width, not a position.
        int screenX = GameCore.originalWidth - 200 - 32 - 200;
        int screenY = GameCore.originalHeight - GameCore.baseBarHeight() - 125 - 50;
        int screenWidth = 200;
		int screenBaseHeight = 125;
        // Chat sits at the bottom of the middle area and grows by 175 px upward when opened.
        // Without chat, or in station mode, the middle box reaches 50 px lower.
        if (selectedSection != 3 && GameCore.canViewChat)
		{
            if (ChatHandler.chatOpen)
			{
                chatHeight += 175;
                screenY -= 175;
                ChatHandler.inst.RenderChatPage(new Rect(screenWidth, screenBaseHeight + screenY, screenX, chatHeight));
            }
            else
			{
				ChatHandler.inst.RenderRecentMessageBar(new Rect(screenWidth, screenBaseHeight + screenY, screenX, chatHeight));
			}
		}
		else
		{
			screenY += 50;
			chatHeight -= 50;
		}
        GUI.color = Color.black;
        //dark boxes
        GUI.Box(new Rect(0, 0, screenWidth, GameCore.originalHeight - GameCore.baseBarHeight()), string.Empty, GUI.skin.customStyles[11]);
        GUI.Box(new Rect(0, GameCore.originalHeight - GameCore.baseBarHeight(), GameCore.originalWidth, GameCore.baseBarHeight()), string.Empty, GUI.skin.customStyles[11]);
        GUI.Box(new Rect(GameCore.originalWidth - 200 - 32, 0, 200 + 32, GameCore.originalHeight - 75), string.Empty, GUI.skin.customStyles[11]);
        GUI.Box(new Rect(200, 0, GameCore.originalWidth - 200 - 32 - 200, screenBaseHeight), string.Empty, GUI.skin.customStyles[11]);

        GUI.color = new Color(0, 0, 0, 0.75f);
        int y = screenBaseHeight + screenY - 10;
        // The translucent box spans from last call's bonusSectionTop down to y. Resetting it to y
        // afterwards means it stays empty when no stats are drawn, as in station mode.
        GUI.Box(new Rect(screenWidth, bonusSectionTop, screenX, y - bonusSectionTop + 10), string.Empty, GUI.skin.customStyles[11]);
        bonusSectionTop = y;
        GUI.color = Color.white;
        GUI.Box(new Rect(screenWidth, screenBaseHeight, screenX, screenY), string.Empty, GUI.skin.customStyles[12]);
        if (selectedSection != 3)
        {
            GUI.skin.label.alignment = TextAnchor.MiddleLeft;
            bool defs = false;
			bool hasAmmo = false;
			bool hasWeapons = false;
            // Stat lines stack upward from y, each 26 px above the last.
            foreach (Weapon w in currentChassis.GetComponentsInChildren<Weapon>())
            {
                // The defensive heading is shown once, however many defensive weapons are fitted.
                if (w.defencive && !defs)
                {
                    defs = true;
                    y -= 26;
                    GameCore.setFont(20);
                    GUI.Label(new Rect(screenWidth + 10, y, screenX - 20, 26), Text.boosts[0]);
                }
				if (w.size != 5)
				{
					if (w.ammo > 0)
						hasAmmo = true;
					if (w.ammo <= 0)
						hasWeapons = true;
				}
                if (w.size == 5)
                {
                    string bonus;
                    // Effects 1 to 10 map to the boosts entry with the same index. Any other value
                    // prints its effect and weapon id.
                    switch (ConfigurationClient.weaponDat[w.id].effect)
                    {
                        case 1:
                            bonus = Text.boosts[1];
                            break;
                        case 2:
                            bonus = Text.boosts[2];
                            break;
                        case 3:
                            bonus = Text.boosts[3];
                            break;
                        case 4:
                            bonus = Text.boosts[4];
                            break;
                        case 5:
                            bonus = Text.boosts[5];
                            break;
                        case 6:
                            bonus = Text.boosts[6];
                            break;
                        case 7:
                            bonus = Text.boosts[7];
                            break;
                        case 8:
                            bonus = Text.boosts[8];
                            break;
                        case 9:
                            bonus = Text.boosts[9];
                            break;
						case 10:
							bonus = Text.boosts[10];
							break;
                        default:
                            bonus = "INVALID MODULE " + ConfigurationClient.weaponDat[w.id].effect + " : " + w.id;
                            break;
                    }
                    y -= 26;
                    GameCore.setFont(20);
                    GUI.Label(new Rect(screenWidth + 10, y, screenX - 20, 26), bonus);
                }
            }
			// Carrying only ammo weapons, and no weapons without ammo, shows a red warning.
			if (hasAmmo && !hasWeapons)
			{
                y -= 26;
                GameCore.setFont(20);
				GUI.color = Color.red;
                GUI.Label(new Rect(screenWidth + 10, y, screenX - 20, 26), Text.boosts[11]);
				GUI.color = Color.white;
			}
			int attack = ChassisAttack;
			int megaAttack = ChassisBurstAttack;
			int armour = ChassisArmour;
			int shield = ChassisShield;
			int missile = ChassisMissile;
			if (attack > 0)
			{
				y -= 26;
				GameCore.setFont(20);
                GUI.Label(new Rect(screenWidth + 10, y, screenX - 20, 26), Text.boosts[12].Replace("%1", attack.ToString()));
			}
			// The burst line appears only when burst damage exceeds sustained damage.
			if (megaAttack > attack)
			{
				y -= 26;
				GameCore.setFont(20);
                GUI.Label(new Rect(screenWidth + 10, y, screenX - 20, 26), Text.boosts[16].Replace("%1", megaAttack.ToString()));
			}
			// With any shield the combined armour and shield line is shown. Otherwise armour is
			// shown only above 5.
			if (shield > 0)
			{
				y -= 26;
				GameCore.setFont(20);
                GUI.Label(new Rect(screenWidth + 10, y, screenX - 20, 26), Text.boosts[14].Replace("%1", armour.ToString()).Replace("%2", shield.ToString()));
			}
			else if (armour > 5)
			{
				y -= 26;
				GameCore.setFont(20);
                GUI.Label(new Rect(screenWidth + 10, y, screenX - 20, 26), Text.boosts[13].Replace("%1", armour.ToString()));
			}
			if (missile > 0)
			{
				y -= 26;
				GameCore.setFont(20);
                GUI.Label(new Rect(screenWidth + 10, y, screenX - 20, 26), Text.boosts[15].Replace("%1", missile.ToString()));
			}
            
			bonusSectionTop = y;
            int boxY = screenBaseHeight + 10;
            int offsetX = 64;
            // With a side panel open, the resource column moves so it ends at the left edge of the
            // 332-wide right scroll area (x = width - 396 to width - 332) instead of near the
            // 232-wide chassis list.
            if (selectedSection >= 1)
                offsetX = screenWidth + screenX - 10 - (GameCore.originalWidth - 300 - 64 - 32);

            int[] res = UserPlayer.getDesignResources(currentChassis.id);
            for (int i = 1; i < res.Length; i++)
            {
                if (res[i] > 0)
                {
                    // Resource i uses icon 5+i, except resource 5, which uses icon 14. Index 0 is
                    // skipped and zero amounts are not listed.
                    int icon = 5 + i;
                    if (i == 5)
                        icon = 14;
                    GUI.Label(new Rect(screenWidth + screenX - 10 - offsetX, boxY, 64, 26), new GUIContent(res[i].ToString(), GameCore.inst.mainIcons[icon]));
                    boxY += 26;
                }
            }
        }

        // name container
        if (selectedSection != 3)
            GUI.Label(new Rect(screenWidth, 0, 400, 50), calculateName(getString()), GUI.skin.customStyles[3]);

        if (selectedSection == 0 || selectedSection == 3)
        {
            DrawChassises(buttonsActive);
        }

        if (selectedSection == 1)
        {
            DrawUpgrades(buttonsActive);
        }

        if (selectedSection == 2)
            DrawWeapons(buttonsActive);

        if (selectedSection != 3)
        {
            drawShipUpgrades(buttonsActive);
        }
        else
        {
            currentChassis.GetComponent<StationDesign>().RenderGUI();
        }

        // The camera is kept at the pivot's origin while camPos slides along its current direction
        // toward the design's zoom distance, by a Time.deltaTime fraction on each OnGUI call.
        float rangeZoom = ranges[currentDesign];
        cam.transform.localPosition = new Vector3(0, 0, 0);
        Vector3 target = camPos.transform.localPosition.normalized * rangeZoom;
        camPos.transform.localPosition = Vector3.Slerp(camPos.transform.localPosition, target, Time.deltaTime);
        // Saving on every call keeps UserPlayer.ChassisDesigns in step with any edit made in this
        // call.
        SaveToString();

		// In the Windows editor the raw design string is shown along the bottom of the screen.
		if (selectedSection != 3 && Application.platform == RuntimePlatform.WindowsEditor && currentChassis != null)
		{
            string saveString = currentChassis.SaveToString();
            GUI.TextArea(new Rect(0, GameCore.originalHeight - 100, GameCore.originalWidth, 100), saveString);
        }
    }

    /// <summary>
    /// Resets this transform's rotation and the angle, then destroys the shown chassis.
    /// currentChassis keeps the destroyed reference, which Unity's null comparison treats as null
    /// once the destruction has happened.
    /// </summary>
    public void clearChassis()
    {
        transform.localRotation = Quaternion.Euler(0, 0, 0); //reset first
        angle = 0;
		if (currentChassis == null)
			return;
		Destroy(currentChassis.gameObject);
    }
	
	/// <summary>
	/// Sustained damage: for each weapon without ammo that is not defensive and has effect 0,
	/// shotDamage divided by fireRate, times 1.25 if its bolt has a shielded value, times 1 + 0.1
	/// per damage level. A weapon with shotDamage 20 and fireRate 0.5 at level 3 gives 40 * 1.3 =
	/// 52.
	/// </summary>
	private int ChassisAttack
	{
		get
		{
			float baseDamage = 0;
			foreach (Weapon w in currentChassis.GetComponentsInChildren<Weapon>())
			{
				if (ConfigurationClient.weaponDat[w.id].ammo <= 0 && !ConfigurationClient.weaponDat[w.id].defencive && ConfigurationClient.weaponDat[w.id].effect == 0)
				{
					float eachDamage = ConfigurationClient.weaponDat[w.id].shotDamage;
					eachDamage /= ConfigurationClient.weaponDat[w.id].fireRate;
					if (w.bolt.shielded != null)
						eachDamage *= 1.25f;
					
					baseDamage += eachDamage * (1 + (UserPlayer.getWeaponLevel(w.id, 0) * 0.1f));
				}
			}
			return (int)baseDamage;
		}
	}
	
	/// <summary>
	/// The same sum as ChassisAttack without dividing by fireRate, so it is the damage of one
	/// volley.
	/// </summary>
	private int ChassisBurstAttack
	{
		get
		{
			float baseDamage = 0;
			foreach (Weapon w in currentChassis.GetComponentsInChildren<Weapon>())
			{
				if (ConfigurationClient.weaponDat[w.id].ammo <= 0 && !ConfigurationClient.weaponDat[w.id].defencive && ConfigurationClient.weaponDat[w.id].effect == 0)
				{
					float eachDamage = ConfigurationClient.weaponDat[w.id].shotDamage;
					if (w.bolt.shielded != null)
						eachDamage *= 1.25f;
					
					baseDamage += eachDamage * (1 + (UserPlayer.getWeaponLevel(w.id, 0) * 0.1f));
				}
			}
			return (int)baseDamage;
		}
	}
	
	/// <summary>
	/// The chassis armour stat, multiplied by 1.25 for each fitted effect-5 weapon (compounding)
	/// and then by 1 + 0.1 per track-0 level. An armour of 100 with two effect-5 weapons at level 2
	/// gives 156.25 * 1.2 = 187.
	/// </summary>
	private int ChassisArmour
	{
		get
		{
			float baseArmour = 0f;
			int chassisId = currentChassis.id;
			float chassisHP  = ConfigurationClient.chassisDat[chassisId].armour;
			foreach (Weapon w in currentChassis.GetComponentsInChildren<Weapon>())
			{
				if (ConfigurationClient.weaponDat[w.id].effect == 5)
					chassisHP *= 1.25f;
			}
			baseArmour = chassisHP * (1 + (UserPlayer.getChassisLevel(chassisId, 0) * 0.1f));
			return (int)baseArmour;
		}
	}
	
	/// <summary>
	/// Shield is armour times 0.2 times the sum of the track-2 level, 5 per effect-1 weapon and 10
	/// per effect-6 weapon. An armour of 100 at level 3 with one effect-1 weapon gives 100 * 8 *
	/// 0.2 = 160, and with none of the three it is 0.
	/// </summary>
	private int ChassisShield
	{
		get
		{
    		float baseShield = 0f;
			int chassisId = currentChassis.id;
			int chassisHP  = ConfigurationClient.chassisDat[chassisId].armour;
            int upgradeShield = UserPlayer.getChassisLevel(chassisId, 2);
			foreach (Weapon w in currentChassis.GetComponentsInChildren<Weapon>())
			{
				if (ConfigurationClient.weaponDat[w.id].effect == 1)
					upgradeShield += 5;
				if (ConfigurationClient.weaponDat[w.id].effect == 6)
					upgradeShield += 10;
			}
			baseShield = chassisHP * upgradeShield * 0.2f;
			return (int)baseShield;
		}
	}

	/// <summary>
	/// Missile total: for each ammo weapon, shotDamage times ammo count, times 1.5 for ids 15 to
	/// 17, times 1 + 0.1 per damage level. A weapon with shotDamage 10 and ammo 4 at level 0 adds
	/// 40.
	/// </summary>
	private int ChassisMissile
	{
		get
		{
			float baseDamage = 0;
			foreach (Weapon w in currentChassis.GetComponentsInChildren<Weapon>())
			{
				if (ConfigurationClient.weaponDat[w.id].ammo > 0)
				{
					float eachDamage = ConfigurationClient.weaponDat[w.id].shotDamage;
					eachDamage *= ConfigurationClient.weaponDat[w.id].ammo;
					if (w.id == 15 || w.id == 16 || w.id == 17) // tier 3 missilles...
						eachDamage *= 1.5f;

					baseDamage += eachDamage * (1 + (UserPlayer.getWeaponLevel(w.id, 0) * 0.1f));
				}
			}
			return (int)baseDamage;
		}
		
	}
}
