/*
 * This picks battle boosts to offer before a battle and tracks which ones are active. Clear scans
 * the player's fleet designs for the boost letters that apply, activates any letter with stored
 * charges in the BattleBoost preference, and draws up to three others as offers. Render shows the
 * offers and sells one for 5 dark matter through GetBoost. StartBattle spends one charge per
 * active letter and sets the EnterBattle flag. Clear must run before Render or HasBoost, because
 * both read state that only Clear sets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleBoostPopup
{
    private static bool canEnterBattle = false;
    private static HashSet<string> boosts;

    public static string activeBoosts;

    /// <summary>
    /// A letter's position in this string indexes both Text.boostEffects and the DrawBoostIcon
    /// cases, so L is 3 and E is 12.
    /// </summary>
    private static string effectOrder =  "GMCLTRPISFHAE";

    public static bool HasBoost(string b)
    {
        // This is a letter test on the string built by Clear and GetBoost; activeBoosts is null
        // until Clear runs.
        return activeBoosts.Contains(b);
    }

    public static void Clear()
    {
        canEnterBattle = false;

        var chassisHash = new bool[ConfigurationClient.chassisDat.Length];
        var weaponHash = new bool[ConfigurationClient.weaponDat.Length];

        // Entry 0 of FLEET is skipped, and each later entry divided by 32 gives a card id, so 70
        // gives card 2.
        string[] cards = UserPlayer.FLEET.Split(',');


        for (int i = 1; i < cards.Length; i++)
        {
            int id = int.Parse(cards[i]);
            int cardID = id / 32;

            FleetComponentClient cardComponent = FleetComponentClient.getComponent(cardID);

            // A layout holds a count, then triples starting at index 1; the first value of each
            // triple indexes the player's chassis designs.
            string[] ships = cardComponent.fleetLayout.Split(',');

            for (int j = 1; j < ships.Length; j += 3)
            {
                int index = int.Parse(ships[j]);

                string[] design = UserPlayer.ChassisDesigns[index].Split(',');

                // Design field 0 is the chassis type; weapon slots of -1 are empty.
                chassisHash[int.Parse(design[0])] = true;

                for (int k = 1; k < design.Length; k++)
                {
                    int weaponId = int.Parse(design[k]);

                    if (weaponId > -1)
                    {
                        weaponHash[weaponId] = true;
                    }
                }
            }
        }

        // G and M are always candidates, so the weapon checks for them below add nothing new to
        // the set.
        boosts = new HashSet<string>();

        boosts.Add("G");
        boosts.Add("M");

        if (HasThing(new int[] { 2, 3, 4, 8, 9 }, weaponHash)) boosts.Add("G");

        if (HasThing(new int[] { 5, 6, 7, 15, 16, 17 }, weaponHash)) boosts.Add("M");

        if (HasThing(new int[] { 10, 11 }, weaponHash)) boosts.Add("C"); //Shield amp

        if (HasThing(new int[] { 12, 13, 18, 19, 20 }, weaponHash)) boosts.Add("L"); //Laser

        if (HasThing(new int[] { 21, 22, 33, 34, 35 }, weaponHash)) boosts.Add("T"); //Particle

        if (HasThing(new int[] { 23, 24, 25, 26, 27 }, weaponHash)) boosts.Add("R"); //Rail Gun

        if (HasThing(new int[] { 28, 29, 30 }, weaponHash)) boosts.Add("P");

        if (HasThing(new int[] { 31, 32 }, weaponHash)) boosts.Add("I");

        if (HasThing(new int[] { 0, 1, 2, 3 }, chassisHash)) boosts.Add("S");

        if (HasThing(new int[] { 4, 5, 6, 10, 11 }, chassisHash)) boosts.Add("F");

        if (HasThing(new int[] { 7, 8, 9 }, chassisHash)) boosts.Add("H");

        if (HasThing(new int[] { 12, 13 }, chassisHash)) boosts.Add("A");

        if (HasThing(new int[] { 14, 15 }, chassisHash)) boosts.Add("E");

        // The stored string holds one letter per remaining battle charge, so any candidate found
        // there becomes active at once and is not offered.
        string boostsBought = PlayerPrefs.GetString("BattleBoost", string.Empty);
        activeBoosts = string.Empty;

        var removeSet = new HashSet<string>();

        foreach (var current in boosts)
        {
            Debug.Log("Possible Boost : " + current);

            if (boostsBought.Contains(current))
            {
                activeBoosts += current;
                removeSet.Add(current);
            }
        }

        foreach (var current in removeSet)
        {
            boosts.Remove(current);
        }

        var postSet = new HashSet<string>();

        string all = string.Empty;

        foreach (var current in boosts)
        {
            all += current;
        }

        Debug.Log("All Boost : " + all);

        // This draws up to three distinct letters, removing each pick from all; if fewer than
        // three remain, Render skips the popup.
        for (int i = 0; i < 3; i++)
        {
            if (all.Length > 0)
            {
                int index = UnityEngine.Random.Range(0, all.Length);

                postSet.Add(all.Substring(index, 1));
                Debug.Log("Selected Boost : " + all.Substring(index, 1));
                all = all.Remove(index, 1);
            }
        }

        boosts = postSet;
    }

    /// <summary>
    /// Returns true if any listed id is marked present; every id must be below the array length.
    /// </summary>
    static bool HasThing(int[] ids, bool[] present)
    {
        foreach (int i in ids)
        {
            if (present[i])
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Maps a position in effectOrder to art. Cases 0 to 7 take one weapon atlas cell, 8 to 10 take
    /// two card textures side by side, 11 and 12 take one card texture centred at half width, and
    /// any other id draws nothing.
    /// </summary>
    public static void DrawBoostIcon(Rect position, int boostId)
    {
        int index1 = -1;
        int index2 = -1;
        int index3 = -1;

        if (boostId == 0)
        {
            //Generators Icon

            index1 = (0 * 6) + 1;
        }

        if (boostId == 1)
        {
            //Missile Icon
            index1 = (0 * 6) + 4;
        }

        if (boostId == 2)
        {
            //Shield Amp 
            index1 = (1 * 6) + 1;
        }

        if (boostId == 3)
        {
            //Laser
            index1 = (1 * 6) + 2;
        }

        if (boostId == 4)
        {
            //Particle
            index1 = (2 * 6) + 0;
        }

        if (boostId == 5)
        {
            //Railguns
            index1 = (2 * 6) + 1;
        }

        if (boostId == 6)
        {
            //Shield
            index1 = (2 * 6) + 3;
        }

        if (boostId == 7)
        {
            //Stats
            index1 = (2 * 6) + 5;
        }

        if (boostId == 8)
        {
            index2 = 2;

            index3 = 11;
        }

        if (boostId == 9)
        {
            index2 = 16;

            index3 = 18;
        }

        if (boostId == 10)
        {
            index2 = 22;

            index3 = 28;
        }

        if (boostId == 11)
        {
            index3 = 43;
        }

        if (boostId == 12)
        {
            index3 = 53;
        }

        // The atlas is six by six cells of about 0.167 each; integer index1 / 6 gives the x cell
        // and index1 % 6 the y cell, so Laser at 8 samples x cell 1 and y cell 2.
        if (index1 != -1)
            GUI.DrawTextureWithTexCoords(position, Gfx.inst.weaponTex, new Rect(index1 / 6 * 0.167f, index1 % 6 * 0.167f, 0.167f, 0.167f));
        
        if (index2 != -1)
        {
            GUI.DrawTexture(new Rect(position.x, position.y, position.width / 2, position.height), Gfx.inst.cardTextures[index2]);
            GUI.DrawTexture(new Rect(position.x + position.width / 2, position.y, position.width / 2, position.height), Gfx.inst.cardTextures[index3]);
        } else if (index3 != -1)
            GUI.DrawTexture(new Rect(position.x + position.width / 4.0f, position.y, position.width / 2, position.height), Gfx.inst.cardTextures[index3]);
    }


    public static void Render()
    {
        // With fewer than three offers nothing is drawn, and the battle starts at once, which also
        // spends active charges.
        if (boosts.Count < 3)
        {
            StartBattle();
            return;
        }

        GUI.skin.label.alignment = TextAnchor.MiddleCenter;

        GameCore.setFont(32);

        GUI.color = Color.black;

        // The text is drawn in black one pixel lower right, then in white, to make a drop shadow;
        // the same pattern is used below.
        GUI.Label(new Rect(51, 51, GameCore.originalWidth - 250, 100), Text.battleBoosts);

        GUI.color = Color.white;

        GUI.Label(new Rect(50, 50, GameCore.originalWidth - 250, 100), Text.battleBoosts);

        int totalWidth = GameCore.originalWidth - 350;
        int spacing = 10;
        // The options form three equal columns with two gaps; at a width of 1024, totalWidth is
        // 674 and each option is 218 wide.
        int optionWidth = (totalWidth - spacing * 2) / 3;
        int pos = 50;

        bool lacksDarkMatter = false;
        bool alreadyHave = false;

        foreach (var b in boosts)
        {
            var buttonPos = new Rect(pos, 150, optionWidth, 75);
            var labelPos = new Rect(pos, 225, optionWidth, GameCore.originalHeight - 150 - 75 - 150);
            var dmPos = new Rect(pos + optionWidth / 2 - 40, 187, 32, 32);

            GameCore.setFont(24);

            GUI.Box(labelPos, string.Empty);

            // The text area leaves room at the bottom for an icon strip whose height is half the
            // box width.
            GUI.Label(new Rect(labelPos.x + 10, labelPos.y + 10, labelPos.width - 20, labelPos.height - 20 - labelPos.width / 2), Text.boostEffects[effectOrder.IndexOf(b)]);
            DrawBoostIcon(new Rect(labelPos.x + 10, labelPos.y + labelPos.height - 10 - labelPos.width / 2, labelPos.width - 20, labelPos.width / 2), effectOrder.IndexOf(b));

            GameCore.setFont(24);

            // A boost bought on this screen stays in boosts, so after GetBoost it shows this label
            // instead of a button.
            if (activeBoosts.Contains(b))
            {
                alreadyHave = true;
                GUI.Label(buttonPos, Text.activeBoost);
            }
            else if (UserPlayer.DarkMatter < 5)
            {
                lacksDarkMatter = true;
                // This button uses its own style and its click is ignored, so a player below 5
                // dark matter cannot buy.
                GUI.Button(buttonPos, Text.getBoost, GameCore.inst.skin.customStyles[3]);
                GUI.DrawTexture(dmPos, GameCore.inst.darkMatterTex);
            }
            else
            {
                if (GUI.Button(buttonPos, Text.getBoost))
                {
                    GetBoost(b);
                }

                GUI.DrawTexture(dmPos, GameCore.inst.darkMatterTex);
            }

            

            pos += optionWidth + spacing;
        }

        GameCore.setFont(32);

        // The hint appears only when some option was unaffordable and no offered boost is active.
        if (lacksDarkMatter && !alreadyHave)
        {
            GUI.color = Color.black;

            GUI.Label(new Rect(51, GameCore.originalHeight - 150 + 1, GameCore.originalWidth - 250, 100), Text.boostsDarkMatter);

            GUI.color = Color.white;

            GUI.Label(new Rect(50, GameCore.originalHeight - 150, GameCore.originalWidth - 250, 100), Text.boostsDarkMatter);
        }

        if (GUI.Button(new Rect(GameCore.originalWidth - 200, GameCore.originalHeight / 2 - 50, 200, 100), Text.startBattle))
        {
            StartBattle();
        }
    }

    static void GetBoost(string b)
    {
        // Each purchase costs 5 dark matter and appends the letter five times, one copy for each
        // battle it lasts.
        if (UserPlayer.DarkMatter >= 5)
        {
            UserPlayer.UseUpDarkMatter(5);
            UserPlayer.Record("BattleBoost");

            activeBoosts += b;

            string boostsBought = PlayerPrefs.GetString("BattleBoost", string.Empty);

            boostsBought = boostsBought + b + b + b + b  + b;

            PlayerPrefs.SetString("BattleBoost", boostsBought);
        }
    }

    /// <summary>
    /// This removes one stored copy of each active letter, so a fresh purchase stays active through
    /// four more Clear calls after this battle.
    /// </summary>
    static void StartBattle()
    {
        string boostsBought = PlayerPrefs.GetString("BattleBoost", string.Empty);

        foreach (char c in activeBoosts.ToCharArray())
        {
            int i = boostsBought.IndexOf(c);

            boostsBought = boostsBought.Remove(i, 1);
        }

        PlayerPrefs.SetString("BattleBoost", boostsBought);
        // EnterBattle reads this flag, which stays true until Clear resets it.
        canEnterBattle = true;
    }

    public static bool EnterBattle { get { return canEnterBattle; } }
}
