/*
 * Draws the mercenary page with Unity's immediate-mode GUI: the player's own mercenaries, a
 * credit-range slider, and offers to hire. The static min and max hold the search range. Setup,
 * taps on the slider in Update, and the more button each send that range in a GetMercenaries RPC.
 * RenderMercs runs on every GUI pass. It lays tiles out in rows, clamps the range, and records
 * sliderRect and innerRect, so Update hit-tests against the rectangles from the last render.
 * Hiring, firing and prepping are sent as UpdatePlayer RPCs.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class NewMercPage
{
	/// <summary>
	/// Card size used by every tile on this page.
	/// </summary>
	private const int mercWidth = 350;

	/// <summary>
	/// Tile height; each new row moves y down by this amount.
	/// </summary>
	private const int mercHeight = 125;

	/// <summary>
	/// Upper bound of the credit search range. Each render clamps it to at least min + 1000 and at
	/// most maxCreds.
	/// </summary>
	private static long max = 0L;

	/// <summary>
	/// Offers shown for hire. Setup replaces it with an empty list, and DrawNewHire removes an
	/// entry once it is hired.
	/// </summary>
	public static List<MercDataClient> newHires;

	/// <summary>
	/// Full slider bar as last drawn by RenderMercs. Update uses it to hit-test taps and to map x
	/// to credits.
	/// </summary>
	private static Rect sliderRect;

	/// <summary>
	/// Selected part of the bar. A tap left of its centre moves min; any other tap moves max.
	/// </summary>
	private static Rect innerRect;

	/// <summary>
	/// Full-scale value of the bar: the player's credits, but never less than 1000.
	/// </summary>
	private static long maxCreds;

	/// <summary>
	/// Starts at 1000, but Setup sets it back to 0.
	/// </summary>
	private static long min = 1000L;

	/// <summary>
	/// Resets the range to 0 up to current credits, clears the offers, and requests a matching
	/// list.
	/// </summary>
	public static void Setup()
	{
		min = 0L;
		max = UserPlayer.Credits;
		newHires = new List<MercDataClient>();
		GameCore.inst.networkView.RPC("GetMercenaries", GameCore.inst.sendMode, min.ToString(), max.ToString());
	}

	public static void Update(Vector2 offset)
	{
		// Converts to GUI space. Both axes are divided by guiScaling.x, y is flipped from Unity's
		// bottom-left screen origin against originalHeight, and offset is added.
		Vector2 mousePos = new Vector2(Input.mousePosition.x / GameCore.guiScaling.x + offset.x, GameCore.originalHeight - Input.mousePosition.y / GameCore.guiScaling.x + offset.y);
		UnityEngine.Debug.Log(mousePos + "  :  " + sliderRect);
		// Hit area reaches 32 units above and below the bar.
		Rect hitRect = new Rect(sliderRect.x, sliderRect.y - 32f, sliderRect.width, sliderRect.height + 64f);
		if (Input.GetMouseButtonDown(0) && hitRect.Contains(mousePos))
		{
			float innerCenter = innerRect.x + innerRect.width / 2f;
			// Linear mapping. With a bar at x 0, width 350 and maxCreds 7000, a tap at x 175 gives
			// 3500.
			long value = (long)((mousePos.x - sliderRect.x) * maxCreds / sliderRect.width);
			if (mousePos.x < innerCenter)
			{
				// A tap within 32 units of an end snaps the value to that end. min and max are not
				// ordered here; RenderMercs clamps them on the next pass.
				if (mousePos.x < sliderRect.x + 32f)
				{
					value = 0L;
				}
				min = value;
			}
			else
			{
				if (mousePos.x > sliderRect.x + sliderRect.width - 32f)
				{
					value = maxCreds;
				}
				max = value;
			}
			if (GameCore.inst != null)
			{
				GameCore.inst.networkView.RPC("GetMercenaries", GameCore.inst.sendMode, min.ToString(), max.ToString());
			}
		}
	}

	/// <summary>
	/// Requests offers costing 0 up to cost, which RenderMercs passes in as the cheapest current
	/// offer.
	/// </summary>
	private static void DrawMoreButton(float x, float y, long cost, bool active)
	{
		GameCore.setFont(20);
		if (GUI.Button(new Rect(x + mercWidth - 150f, y + mercHeight - 48f, 150f, 48f), Text.buttonText[18]) && active)
		{
			min = 0L;
			max = cost;
			GameCore.inst.networkView.RPC("GetMercenaries", GameCore.inst.sendMode, min.ToString(), max.ToString());
		}
	}

	private static void DrawNewHire(float x, float y, MercDataClient merc, bool active)
	{
		Color highlight = new Color(0.25f, 1f, 0.25f, 1f);
		GUI.color = highlight;
		GUI.Box(new Rect(x, y, mercWidth, mercHeight), string.Empty);
		GUI.color = Color.white;
		GUI.DrawTexture(new Rect(x + 4f, y + mercHeight - 4f - 64f, 64f, 64f), Gfx.inst.cardTextures[merc.mercCard]);
		GUI.color = highlight;
		int icon = merc.icon;
		GUI.Box(new Rect(x + 2.5f, y + 2.5f, 70f, 70f), string.Empty, GUI.skin.customStyles[3]);
		GUI.color = Color.white;
		// Icon atlas is a 4x4 grid with a 0.005 inset: column icon / 4, row icon % 4. For example,
		// icon 6 gives u 0.255 and v 0.505.
		GUI.DrawTextureWithTexCoords(new Rect(x + 2.5f + 6f, y + 2.5f + 6f, 58f, 58f), GameCore.inst.tex, new Rect(0.005f + 0.25f * (icon / 4), 0.005f + 0.25f * (icon % 4), 0.24f, 0.24f));
		// The hire button is drawn only while fewer than 8 mercenaries are held. Because &&
		// short-circuits, spendCash charges only on a click while active.
		if (UserPlayer.MERCENARIES.Count < 8 && GUI.Button(new Rect(x + mercWidth - 150f, y + mercHeight - 48f, 150f, 48f), Text.HIRE) && active && GameCore.spendCash(merc.hireCost, Text.mercText[12]))
		{
			newHires.Remove(merc);
			GameCore.inst.networkView.RPC("UpdatePlayer", GameCore.inst.sendMode, Connection.HIRE_PLAYER, merc.id.ToString());
			// Returning early skips the name labels for this frame only; the offer is already gone
			// from newHires.
			return;
		}
		else
		{
			GUI.skin.label.normal.textColor = Color.white;
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			GUI.Label(new Rect(x + 80f, y + 20f, 200f, 48f), Text.mercText[13]);
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
			GameCore.drawCashCost(x + 170f + 50f, y + 32f, merc.hireCost);
		}
		GUI.color = Color.white;
		GUI.skin.label.normal.textColor = Color.white;
		GUI.Label(new Rect(x + 75f, y + 8f, mercWidth, mercHeight), merc.name);
		GameCore.setFont(10);
		string designName = ShipDesign.calculateName(merc.mercShipDesign);
		float nameWidth = GUI.skin.label.CalcSize(new GUIContent(designName)).x;
		float scrollOffset = 0f;
		// Long design names scroll. The offset swings between -(nameWidth - 260) and 0, so every
		// part passes through the 260-wide clipping group.
		if (nameWidth > 260f)
		{
			scrollOffset = (Mathf.Sin(Time.realtimeSinceStartup) - 1f) * (nameWidth - mercWidth + 70f + 10f + 10f) / 2f;
		}
		GUI.BeginGroup(new Rect(x + 10f + 70f, y + 56f, 260f, 32f));
		GUI.Label(new Rect(scrollOffset, 0f, nameWidth, 32f), designName);
		GUI.EndGroup();
	}

	/// <summary>
	/// Returns -1 for no action, or FIRE_MERCENARY / PREP_MERCENARY for RenderMercs to apply. An
	/// entry whose masterid is -1 draws nothing.
	/// </summary>
	private static int drawMercenary(float x, float y, MercDataClient merc, bool active)
	{
		GameCore.setFont(20);
		if (merc.masterid == -1L)
		{
			return -1;
		}
		int iconSize = 80;
		long secondsPerDay = 86400L;
		long timeNowCLIENT = GameCore.TimeNowCLIENT;
		// Ready once lastTimeUsed is at or before the client clock.
		bool ready = merc.lastTimeUsed - timeNowCLIENT <= 0L;
		long prepCost = 0L;
		GUI.Box(new Rect(x, y, mercWidth, mercHeight), string.Empty);
		GUI.Box(new Rect(x + 3f, y + 3f, iconSize, iconSize), string.Empty, GUI.skin.customStyles[3]);
		GUI.DrawTexture(new Rect(x + 3f + 6f, y + 3f + 6f, iconSize - 12, iconSize - 12), Gfx.inst.cardTextures[merc.mercCard]);
		GUI.skin.label.normal.textColor = Color.white;
		GUI.skin.label.alignment = TextAnchor.MiddleRight;
		int labelWidth = 180;
		if (ready)
		{
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			GUI.Label(new Rect(x + iconSize + 5f, y + 48f, labelWidth - 10, 32f), Text.mercText[0]);
			GameCore.drawCashCost(x + iconSize + 100f + 50f, y + 48f + 4f, merc.hireCost);
		}
		else
		{
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			GUI.Label(new Rect(x + iconSize + 5f, y + 48f, labelWidth - 10, 32f), Text.mercText[1]);
			// Integer math: hireCost * (remaining + one day) / (20 days) + hireCost / 20. With
			// hireCost 2000 and 43200 s remaining, this gives 150 + 100 = 250.
			prepCost = merc.hireCost * (merc.lastTimeUsed - (timeNowCLIENT - secondsPerDay)) / (secondsPerDay * 20L) + merc.hireCost / 20L;
			GameCore.drawCashCost(x + iconSize + 100f + 50f, y + 48f + 4f, prepCost);
		}
		GUI.skin.label.normal.textColor = Color.white;
		GUI.Label(new Rect(x + iconSize + 5f, y + 8f, mercWidth - iconSize - 10, mercHeight), merc.name);
		// Splits the remaining time into whole hours, minutes and seconds, and shows only the
		// largest non-zero unit. For example, 3725 s shows as 1 hour. Once ready, all three are ≤
		// 0 and mercText[3] is shown.
		long hours = (merc.lastTimeUsed - timeNowCLIENT) / 3600L;
		long minutes = (merc.lastTimeUsed - timeNowCLIENT - hours * 60L * 60L) / 60L;
		long seconds = merc.lastTimeUsed - timeNowCLIENT - hours * 60L * 60L - minutes * 60L;
		if (hours > 0L)
		{
			GUI.Label(new Rect(x + 10f + iconSize, y + 32f, mercWidth, mercHeight), Text.mercText[2] + hours + Text.mercText[4]);
		}
		else if (minutes > 0L)
		{
			GUI.Label(new Rect(x + 10f + iconSize, y + 32f, mercWidth, mercHeight), Text.mercText[2] + minutes + Text.mercText[5]);
		}
		else if (seconds > 0L)
		{
			GUI.Label(new Rect(x + 10f + iconSize, y + 32f, mercWidth, mercHeight), Text.mercText[2] + seconds + Text.mercText[6]);
		}
		else
		{
			GUI.Label(new Rect(x + 10f + iconSize, y + 32f, mercWidth, mercHeight), Text.mercText[3]);
		}
		int shipCount = 1;
		if (FleetComponentClient.getComponent(merc.mercCard) != null)
		{
			shipCount = FleetComponentClient.getComponent(merc.mercCard).numShips();
		}
		Rect buttonRect = new Rect(x + mercWidth - 150f, y + mercHeight - 40f, 150f, 40f);
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		// Ready mercenaries get a reddish fire button. Otherwise the button charges prepCost and
		// returns PREP only if spendCash succeeds.
		if (ready)
		{
			GUI.color = new Color(1f, 0.5f, 0.5f);
			if (GUI.Button(buttonRect, string.Empty) && active)
			{
				return Connection.FIRE_MERCENARY;
			}
			GUI.color = Color.white;
			GUI.Label(buttonRect, Text.mercText[7]);
		}
		else
		{
			if (GUI.Button(buttonRect, string.Empty) && active)
			{
				if (GameCore.spendCash(prepCost, Text.mercText[9]))
				{
					return Connection.PREP_MERCENARY;
				}
			}
			GUI.color = Color.white;
			GUI.Label(buttonRect, Text.mercText[8]);
		}
		GameCore.setFont(12);
		GUI.Label(new Rect(x + 20f, y + iconSize + 5f, 195f, mercHeight - iconSize - 5), ShipDesign.calculateName(merc.mercShipDesign) + " x " + shipCount);
		return -1;
	}

	public static void RenderMercs(float yIn, out float y, bool active)
	{
		y = yIn;
		float x = 0f;
		float areaWidth = GameCore.originalWidth - GameCore.navigationBarWidth() - 25f - 32;
		GUI.skin.label.alignment = TextAnchor.UpperRight;
		x = 0f;
		// Below level 8 only an info box is shown, and its height advances y.
		if (UserPlayer.LEVEL < 8)
		{
			GUI.skin.customStyles[3].alignment = TextAnchor.MiddleCenter;
			float height = GUI.skin.customStyles[3].CalcHeight(new GUIContent(Text.mercText[10]), areaWidth);
			GUI.Box(new Rect(x, y, areaWidth, height), Text.mercText[10], GUI.skin.customStyles[3]);
			y += height;
		}
		else
		{
			int action = -1;
			MercDataClient selectedMerc = null;
			foreach (MercDataClient merc in UserPlayer.MERCENARIES)
			{
				int result = drawMercenary(x, y, merc, active);
				// If more than one tile reports an action, the last one wins. The action is
				// applied after the loop, so MERCENARIES is not changed while it is being
				// enumerated.
				if (result != -1)
				{
					action = result;
					selectedMerc = merc;
				}
				// Wraps when another tile after this one would pass areaWidth.
				if (x > areaWidth - 2 * mercWidth)
				{
					x = 0f;
					y += mercHeight;
				}
				else
				{
					x += mercWidth;
				}
			}
			if (selectedMerc != null)
			{
				if (action == Connection.FIRE_MERCENARY)
				{
					UserPlayer.MERCENARIES.Remove(selectedMerc);
				}
				GameCore.inst.networkView.RPC("UpdatePlayer", GameCore.inst.sendMode, action, selectedMerc.id.ToString());
			}
			// Clamp order: maxCreds at least 1000, then min ≤ 1000 snaps to 0, then max at least
			// min + 1000, then max at most maxCreds. For example, with 500 credits and max 0, max
			// becomes 1000.
			maxCreds = UserPlayer.Credits;
			if (maxCreds < 1000L)
			{
				maxCreds = 1000L;
			}
			if (min <= 1000L)
			{
				min = 0L;
			}
			if (max < min + 1000L)
			{
				max = min + 1000L;
			}
			if (max > maxCreds)
			{
				max = maxCreds;
			}
			float barWidth = mercWidth;
			// Credits scaled to bar pixels. Range 0..3500 of 7000 on a 350 bar gives 0..175.
			float minX = min * barWidth / maxCreds;
			float maxX = max * barWidth / maxCreds;
			string rangeText = GameCore.normaliseValue(min) + "-" + GameCore.normaliseValue(max) + Text.allianceText[6];
			if (min == 0L)
			{
				rangeText = GameCore.normaliseValue(max) + Text.allianceText[6];
			}
			sliderRect = new Rect(x, y + 32f, barWidth, 32f);
			innerRect = new Rect(x + minX, y + 32f, maxX - minX, 32f);
			// Brightness factor pulsing between 0.75 and 1.
			float pulse = (Mathf.Sin(Time.realtimeSinceStartup * 5f) - 1f) * 0.125f + 1f;
			GameCore.setFont(20);
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.color = new Color(0.25f, 0.25f, 0.25f);
			GUI.DrawTextureWithTexCoords(sliderRect, Gfx.inst.healthBarsTex, new Rect(0f, 0.5f, 1f, 0.25f));
			GUI.color = Color.white;
			GUI.Label(sliderRect, rangeText);
			GUI.color = new Color(pulse * 0.5f, pulse * 0.75f, pulse);
			// The group clips a bright copy of the bar to the selected span. Drawing it at -minX
			// lines it up with the dark bar underneath.
			GUI.BeginGroup(innerRect);
			GUI.DrawTextureWithTexCoords(new Rect(-minX, 0f, barWidth, 32f), Gfx.inst.healthBarsTex, new Rect(0f, 0.5f, 1f, 0.25f));
			GUI.color = Color.white;
			GUI.Label(new Rect(-minX, 0f, barWidth, 32f), rangeText);
			GUI.EndGroup();
			GUI.skin.label.alignment = TextAnchor.UpperCenter;
			GUI.Label(new Rect(x, y + 64f, barWidth, 64f), "Tap the bar to adjust mercenary search range.");
			// The slider takes one tile slot; the check below then forces a fresh row for the
			// offers.
			if (x > areaWidth - 2 * mercWidth)
			{
				x = 0f;
				y += mercHeight;
			}
			else
			{
				x += mercWidth;
			}
			if (x > 0f)
			{
				x = 0f;
				y += mercHeight;
			}
			y += 5f;
			// Lowest hireCost among the offers, or -1 when there are none.
			long cheapest = -1L;
			if (newHires != null)
			{
				// Iterates a ToArray copy, because DrawNewHire may remove the entry being drawn.
				foreach (MercDataClient hire in newHires.ToArray())
				{
					if (cheapest == -1L || cheapest > hire.hireCost)
					{
						cheapest = hire.hireCost;
					}
					GameCore.setFont(20);
					DrawNewHire(x, y, hire, active);
					if (x > areaWidth - 2 * mercWidth)
					{
						x = 0f;
						y += mercHeight;
					}
					else
					{
						x += mercWidth;
					}
				}
			}
			// The more button appears only when the cheapest offer costs over 1000.
			if (cheapest > 1000L)
			{
				DrawMoreButton(x, y, cheapest, active);
				if (x > areaWidth - 2 * mercWidth)
				{
					x = 0f;
					y += mercHeight;
				}
				else
				{
					x += mercWidth;
				}
			}
			if (x > 0f)
			{
				x = 0f;
				y += mercHeight;
			}
			y += 5f;
			GameCore.setFont(20);
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
			float infoHeight = GUI.skin.label.CalcHeight(new GUIContent(Text.mercText[14]), areaWidth - 20f);
			GUI.Label(new Rect(x + 10f, y, areaWidth - 20f, infoHeight), Text.mercText[14]);
			y += infoHeight;
		}
	}
}
