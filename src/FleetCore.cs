/*
 * Lets the player move cards between a card library (deck) and a war fleet, and offers library and
 * fleet expansion, upgrade tokens, card packs and bonus-card purchases. Start parses the saved
 * fleet string and rebuilds the deck from UserPlayer.cards minus the fleet's cards. Each OnGUI
 * pass applies tutorial restrictions, draws the fleet strip (drawFleets), then the library panel
 * (drawCards), which uses DrawCardSet for each card grid. Fleet and deck share one packed int
 * format. takeFromDeck, addToFleet and addToDeck keep the two in step, and every fleet change is
 * written back to UserPlayer.FLEET through SaveToString. Purchases and upgrades are sent to the
 * server as RPCs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FleetCore : uLink.MonoBehaviour {
	/// <summary>
	/// Two scrolling regions: the fleet strip along the top and the library grid below it.
	/// </summary>
	TouchArea fleetArea;
	TouchArea cardsArea;

	public Camera cam;

	/// <summary>
	/// Each entry packs cardId*32 + (copies-1)*8 + style, so bits 3-4 hold one to four copies and
	/// bits 0-2 hold the style (0..7). Example: card 3, style 5, two copies gives 96+8+5 = 109.
	/// </summary>
	int[] fleet;
	/// <summary>
	/// Same packing as fleet. A negative entry is a slot whose last copy went to the fleet. It
	/// holds -(flatid+8), is drawn grayed, and can be refilled by addToDeck.
	/// </summary>
	int[] deck;
	int fleethei;
	
	/// <summary>
	/// Content width of the fleet strip from the previous draw. It sizes the scroll view and the
	/// scroll-to-end jump in addToFleet.
	/// </summary>
	int fleetWid;
	/// <summary>
	/// Library content height measured at the end of the previous drawCards, used as the scroll
	/// view height.
	/// </summary>
	int cardsHeight;
	
	bool deleteMode = false;
	/// <summary>
	/// Runs parallel to deck by index. It is allocated when delete mode starts and read when the
	/// deletions are sent.
	/// </summary>
	bool[] cardsToDelete;
	
	bool showRatePopup = false;
	
	bool upgradeMode = false;
	/// <summary>
	/// Packed value of the card chosen for an upgrade token, or -1 for none.
	/// </summary>
	int selectedUpgrade = -1;
	/// <summary>
	/// OnGUI sets this true each frame. Tutorial states, or an available upgrade token in
	/// drawCards, set it false before the buy buttons are drawn.
	/// </summary>
	bool showBuyButtons = false;
	
	/// <summary>
	/// Reset to true every frame in OnGUI. Some tutorial states clear it so fleet cards can't be
	/// clicked out.
	/// </summary>
	bool allowFleetRemoval = false;

	public FleetCore()
	{
	}

	/// <summary>
	/// Copies the owned cards, then removes one copy per fleet card. A fleet entry with copy bits 2
	/// calls takeFromDeck three times. Fleet must already be loaded.
	/// </summary>
	public void refreshDeck()
	{
		deck = new int[UserPlayer.cards.Length];
		for(int i=0;i<UserPlayer.cards.Length;i++)
		{
			deck[i] = UserPlayer.cards[i];
		}
		foreach(int x in fleet)
		{
			int cardID = x/32;
			int style = (x/8)&3;
			int invStyle = x&7;
			for(int i=0;i<=style;i++)
			{
				takeFromDeck(cardID,invStyle);
			}
		}
	}

	/// <summary>
	/// Adds one copy to the fleet. It returns false when the fleet has reached
	/// UserPlayer.FleetSize, or when the matching entry already holds four copies.
	/// </summary>
	public bool addToFleet(int cardId,int cardStyle)
	{
		int flatid = cardId*32+cardStyle;
		// Clears the copy-count bits 3-4 so entries of the same card and style compare equal
		// whatever their count.
		int STYLE_MASK = ~(0x3 << 3);

		// can't exceed fleet size
		int fsize = 0;
		// Fleet size counts copies, not entries. An entry with copy bits 2 counts as 3.
		for(int i=0;i<fleet.Length;i++)
		{
			int ss = (fleet[i]/8)&3;
			fsize += ss+1;
		}

		if(fsize >= UserPlayer.FleetSize)
		{
			// Scrolls the strip toward its end, where the expand-fleet button is drawn.
			fleetArea.scrollPosition = new Vector2(fleetWid - 200,0);
			return false;
		}


		// add it if it already exists
		for(int i=0;i<fleet.Length;i++)
		{
			// Need to mask out variant before comparing type
			if((fleet[i] & STYLE_MASK) == flatid)
			{
				int ss = (fleet[i]/8)&3;
				// Copy bits 3 already means four copies, the most one entry can hold.
				if(ss < 3)
				{
					fleet[i] = flatid+(ss+1)*8;
					return true;
				}
				return false;
			}
		}
		// No entry matched, so the array grows by one with a single-copy entry.
		int[] newFleet = new int[fleet.Length+1];
		for(int i=0;i<fleet.Length;i++)
		{
			newFleet[i] = fleet[i];
		}
		newFleet[fleet.Length] = flatid;
		fleet = newFleet;
		return true;
	}

	/// <summary>
	/// Returns one copy to the deck. It raises the count of a matching entry with room, or refills
	/// a matching negative slot. If neither is found the deck is left unchanged.
	/// </summary>
	public void addToDeck(int cardId,int cardStyle)
	{
		int flatid = cardId*32+cardStyle;
		int STYLE_MASK = ~(0x3 << 3);
		// add it if it already exists
		for(int i=0;i<deck.Length;i++)
		{
			// Skip newly unlocked cards
			if(deck[i] >= 0)
			{
				// Need to mask out variant before comparing type
				if((deck[i] & STYLE_MASK) == flatid)
				{
					// An entry already at four copies is passed over, and the loop keeps
					// searching.
					int ss = (deck[i]/8)&3;
					if(ss < 3)
					{
						deck[i] = flatid+(ss+1)*8;
						return;
					}
				}
			}
			// Check if variant == level future to allow upgrades to restore cards instead of add new decks
			else if((-deck[i] & STYLE_MASK) == flatid)
			{
				// Example: the emptied slot -109 negates to 109, and masking out bit 3 gives 101 =
				// card 3, style 5. The slot becomes a single copy again.
				deck[i] = flatid;
				return;
			}
		}
	}

	/// <summary>
	/// Removes one copy of a card and style from the deck and returns whether one was found.
	/// Negative slots are never matched, so an emptied card can't be taken twice.
	/// </summary>
	public bool takeFromDeck(int cardId,int cardStyle)
	{
		int STYLE_MASK = ~(0x3 << 3);
		int flatid = cardId*32+cardStyle;
		for(int i=0;i<deck.Length;i++)
		{
			// Skip newly unlocked cards
			if(deck[i] >= 0)
			{
				// Need to mask out variant before comparing type
				if((deck[i] & STYLE_MASK) == flatid)
				{
					int ss = (deck[i]/8)&3;
					if(ss > 0)
					{
						deck[i] = flatid+(ss-1)*8;
						return true;
					}
					else
					{
						// Example: card 3, style 5 with one copy (101) becomes -109. The slot
						// keeps its index, so deck length and the cardsToDelete indices stay
						// aligned.
						deck[i] = -(flatid+8);	// convert to basic model but make it loadable into fleet again
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// The fleet string is "count,v1,v2,…", the format SaveToString writes. The deck can only be
	/// rebuilt after the fleet is filled.
	/// </summary>
	void Start () {
		fleet = new int[0];
		string[] cards = UserPlayer.FLEET.Split(',');
		// The first field sizes the array, and the remaining fields fill it in order.
		fleet = new int[int.Parse(cards[0])];
		for(int i=1;i<cards.Length;i++)
		{
			fleet[i-1] = int.Parse(cards[i]);
		}

		refreshDeck();

		int SPACER = 155;
		int BASEY = SPACER;

		int ww = GameCore.navigationBarWidth();
		int width = GameCore.originalWidth - ww;
		int hei = 0;
		int height = GameCore.originalHeight - hei - GameCore.baseBarHeight();

		// The card area's scroll rect set here is replaced every frame in OnGUI, which also
		// subtracts the chat bar height.
		fleetArea = new TouchArea();
		cardsArea = new TouchArea();

		// Expand the scroll view down by the height of the Fleet header
		fleetArea.scrollViewRect = new Rect(ww+8,hei-4+40,width-16,BASEY-40);
		// Allow the scroll view to exand off the right edge (width-5), just shrink the header a little bit
		cardsArea.scrollViewRect = new Rect(ww+10,hei+SPACER+40,width-5,height-SPACER-40);
	}

	/// <summary>
	/// Advances scroll motion for both regions once per frame, independent of drawing.
	/// </summary>
	void Update()
	{
		fleetArea.updateScroll(Time.deltaTime);
		cardsArea.updateScroll(Time.deltaTime);
		
		if(BuyPopup.open) return;
	}

	/// <summary>
	/// Produces the format Start parses. Example: fleet {109, 64} gives "2,109,64".
	/// </summary>
	public string SaveToString()
	{
		string s = "" + fleet.Length;
		foreach(int x in fleet)
		{
			s += "," + x;
		}
		return s;
	}

	/// <summary>
	/// Total copies in the fleet, used by the tutorial to check progress.
	/// </summary>
	public int cardsInFleet()
	{
		int count = 0;
		for(int i=0;i<fleet.Length;i++)
		{
			count += ((fleet[i]/8)&3)+1;
		}
		return count;
	}

	/// <summary>
	/// Draws the fleet strip, one tile per copy, and handles clicks that send a copy back to the
	/// deck. It also shows the fleet-expansion button when the fleet is full.
	/// </summary>
	public void drawFleets(int left,int top,int wid,int hei, bool buttonsActive)
	{
		// Draw the large gray box, set the title, and adjust for box bounds (40px inset)
		GUI.Box(new Rect(left,top,wid,hei),"",GUI.skin.box);
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(left,top,wid,40),Text.yourWarFleet);
		hei -= 40;
		top += 40;

		int x = 0;
		int y = 0;
		// Eight tiles fit the inner width after a 16px inset, clamped to 64–96px. For example, wid
		// 800 gives 784/8 = 98, clamped to 96.
		int cardWid = (wid-((40/5)*2))/8;
		if(cardWid < 64) cardWid = 64;
		if(cardWid > 96) cardWid = 96;
		int cardHei = cardWid;
		int CARDS_WID = wid - ((40/5)*2) - cardWid;
		// The scroll content is at least the visible width, so a short fleet does not shrink the
		// view.
		if(fleetWid < CARDS_WID) fleetWid = CARDS_WID;
		fleetArea.viewRect = new Rect(0,0,fleetWid,hei-32);
		// Clicks count only when the scroll area's start() result and the caller's flag are both
		// true.
		bool ACTIVE = fleetArea.start() && buttonsActive;

		int maxfleet = UserPlayer.FleetSizeRaw;
		int maxfleetUpgrades = UserPlayer.FleetSize;
		int cardsShown = 0;
		// An entry with copy bits n is drawn n+1 times. Each tile reads the same i, style and
		// invStyle.
		for(int i=0;i<fleet.Length;i++)
		{
			int cardID = fleet[i]/32;
			int style = (fleet[i]/8)&3;
			int invStyle = fleet[i]%8;
			FleetComponentClient comp = FleetComponentClient.getComponent(cardID);
			for(int j=0;j<=style;j++)
			{
				cardsShown++;
				GUI.Box(new Rect(x,y,cardWid,cardHei),"",GUI.skin.customStyles[1]);
				GUI.DrawTexture(new Rect(x+4,y+4,cardWid-8,cardHei-8),Gfx.inst.cardTextures[cardID]);
				int cost = comp.costWithStyle(invStyle,false);
				
				// An odd style shows the first badge. Styles 6 and 7 show the second.
				bool extra = invStyle == 1 || invStyle == 3 || invStyle == 5 || invStyle == 7;
				bool extra2 =  invStyle == 6 || invStyle == 7;
				
				// Styles 0-1 map to star texture 2, 2-3 to 3, 4-6 to 4, and 7 to 5.
				int starsLevel = 2;
				if(invStyle >= 2) starsLevel = 3;
				if(invStyle >= 4) starsLevel = 4;
				if(invStyle >= 7) starsLevel = 5;
				
				GUI.DrawTexture(new Rect(x,y,40,40),Gfx.inst.extraCardTex[starsLevel]);
				
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				GameCore.setFont(18);
				GUI.Label(new Rect(x,y,40,40),""+cost);
				GameCore.setFont(24);
				
				if(extra)
				{
					GUI.DrawTexture(new Rect(x,y+32,16,16),Gfx.inst.extraCardTex[0]);
				}
				if(extra2)
				{
					GUI.DrawTexture(new Rect(x,y+48,16,16),Gfx.inst.extraCardTex[1]);
				}

				// The invisible button covers the whole tile, so clicking any copy removes one
				// copy of that entry.
				if(GUI.Button(new Rect(x,y,cardWid,cardHei),new GUIContent(),new GUIStyle()) && ACTIVE && allowFleetRemoval)
				{
					Gfx.inst.SelectCard();

					// remove it
					if(style > 0)
					{
						// Rebuilds the value with one fewer copy, keeping the card and style.
						fleet[i] = cardID*32 + (style-1)*8 + invStyle;
					}
					else
					{
						// This was the last copy, so the entry is dropped by copying every other
						// element into a shorter array.
						int[] newFleet = new int[fleet.Length-1];
						for(int n=0;n<fleet.Length;n++)
						{
							if(n < i)
							{
								newFleet[n] = fleet[n];
							}
							else if(n > i)
							{
								newFleet[n-1] = fleet[n];
							}
						}
						fleet = newFleet;
					}
					// The copy goes back to the library, and the saved fleet string is updated
					// straight away.
					addToDeck(cardID,invStyle);
					UserPlayer.FLEET = SaveToString();
				}

				x += cardWid;
			}
		}
		// Records the drawn width for the next frame's scroll view. The expand button's width is
		// added below.
		fleetWid = x;
		// Appears only once every slot is used and fewer than five expansions have been bought.
		if(cardsShown >= maxfleetUpgrades && maxfleet < 5)
		{
			
			// Indexed by expansions already bought. For example, the third expansion (FleetSizeRaw
			// 2) needs level 29.
			int [] requiredLevel = new int[] {9,19,29,39,49};
				if(UserPlayer.LEVEL >= requiredLevel[maxfleet])
				{
					if(GUI.Button(new Rect(x,y,cardWid*5/2,cardHei-10),Text.titleText[19] + "\n") && ACTIVE)
					{
						// The RPC is sent only if the dark matter was spent. The current expansion
						// count goes with it.
						if(GameCore.spendDarkMatter(5, Text.fleetSize[0]))
						{
							UserPlayer.Record("ExpandFleet");
							Gfx.inst.SpeedUp();
							GameCore.inst.networkView.RPC("UpgradeLevel", GameCore.inst.sendMode,
								ServerUpgradeHandler.FLEET_SIZE,
								maxfleet);
						}
					}
					GUI.Label(new Rect(x+10,y + cardHei - 42,30,30),"5");
					GUI.Label(new Rect(x+35,y + cardHei - 42,30,30), GameCore.inst.mainIcons[13]);
				
				}
				else
				{
					GUI.Label(new Rect(x,y,cardWid*5/2,cardHei-10),Text.titleText[19] + Text.fleetSize[1] + requiredLevel[maxfleet] + Text.fleetSize[2],GUI.skin.customStyles[10]);
				}
				
				// Widens the scroll content so the button can be scrolled into view.
				x += cardWid*5/2;
				fleetWid += cardWid*5/2;
		}
		fleetArea.end();
		// The "(shown/max)" counter is drawn after end(), outside the scroll view, at a fixed
		// top-right spot.
		if(cardsShown >= maxfleetUpgrades || UserPlayer.LEVEL >= 5)
			GUI.Label (new Rect(GameCore.originalWidth - 110,0,100,40),"("+cardsShown+"/"+maxfleetUpgrades+")");
	}

	/// <summary>
	/// A card name and its rectangle, kept so the name labels can be drawn after all cards.
	/// </summary>
	class TextBox
	{
		public Rect box;
		public string text;

		public TextBox(Rect box, string text)
		{
			this.box = box;
			this.text = text;
		}
	}

	/// <summary>
	/// Draws the set without the placeholder tiles for unowned cards.
	/// </summary>
	public void DrawCardSet(int[] deck, int x, int y, int w, int h, int maxWid,bool active,out int xx,out int yy)
	{
		DrawCardSet(deck, x, y, w, h, maxWid, active, out xx, out yy, false);
	}

	/// <summary>
	/// Lays out packed cards in a wrapping grid from (x, y) and returns the next free position
	/// through xx/yy. How a click acts depends on upgradeMode and deleteMode. Clicks always act on
	/// the deck field, not on the array passed in.
	/// </summary>
	public void DrawCardSet(int[] deck, int x, int y, int w, int h, int maxWid,bool active,out int xx,out int yy, bool showAllCards)
	{
		// We need to defer rendering labels until everything else is done, allocate storage
		List<TextBox> textboxes = new List<TextBox>();
		bool animate = false;
		// During tutorial state 17, unlocked cards flash yellow while the sine is positive, about
		// half of each 0.52s cycle.
		if(TutorialRenderer.tutorialState == 17 && Mathf.Sin(Time.timeSinceLevelLoad*12) > 0)
		{
			animate = true;
		}

		// Marks which component ids appear in this set, so showAllCards can draw only the missing
		// ones.
		bool[] cardsChecker = new bool[FleetComponentClient.components.Count];
		for(int i=0;i<deck.Length;i++)
		{
			int cardData = deck[i];
			bool locked = false;
			// A negative value is an emptied slot. It is drawn as its positive form but marked
			// locked.
			if(cardData < 0)
			{
				cardData = -cardData;
				locked = true;
			}
			int cardID = cardData/32;
			// Here style is the copy count (1–4), not the copy bits.
			int style = ((cardData/8)&3)+1;
			int invStyle = cardData%8;

			// Make sure we're not overrunning our table while being lazy-loaded
			if(cardID >= 0 && cardID < cardsChecker.Length)
			{
				cardsChecker[cardID] = true;
			}

			if(upgradeMode)
			{
				if(invStyle == 7) continue; // can't upgrade a max level card
				if(style < 0) continue;
			}

			FleetComponentClient comp = FleetComponentClient.getComponent(cardID);
			if(comp == null)
				continue;
			// In upgrade mode, components with no ships are not listed.
			if(upgradeMode && comp.numShips() == 0) continue;

			bool disabled = false;
			// Outside upgrade mode, a card is disabled when its primary chassis isn't unlocked or
			// its component level is above the player's level.
			if(!upgradeMode)
			{
				if(comp.primaryChassis >= 0 && UserPlayer.CHASSIS[comp.primaryChassis] == false)
				{
					disabled = true;
				}
				if(comp.componentLevel > UserPlayer.LEVEL)
				{
					disabled = true;
				}
			}

			Rect cardRect = new Rect(x,y,w,h);

			// Only cards below style 7 that share no card id and style with any fleet entry can be
			// marked for deletion.
			bool wantDelete = deleteMode;
			if( invStyle == 7) wantDelete = false;
			if(wantDelete)
			{
				for(int j=0;j<fleet.Length;j++)
				{
					if(cardID == fleet[j]/32 && invStyle == fleet[j]%8)
					{
						wantDelete = false;
						break;
					}
				}
			}

			if(!upgradeMode)
			{
				if(locked || disabled)
				{
					GUI.color = Color.gray;
				}
			}
			else
			{
				// The selected card previews its upgraded style: +2, or 7 once that reaches 5 or
				// more. For example, 0→2, 3→7, 4→7. Cost and stars below use the preview.
				if(cardData == selectedUpgrade)
				{
					GUI.color = Color.yellow;
					invStyle += 2;
					if(invStyle >= 5) invStyle = 7;
				}
			}

			if(animate && !locked)
			{
				GUI.color = Color.yellow;
			}

			GUI.Box(cardRect,"",GUI.skin.customStyles[1]);
			GUI.DrawTexture(new Rect(x+4,y+4,w-8,w-8),Gfx.inst.cardTextures[cardID]);
			GUI.color = Color.white;

			// The name sits in the lower part of the card. With w=96 and h=128 it starts 64px down
			// and is 64px tall, ending at the card's bottom.
			textboxes.Add(new TextBox(new Rect(x+4,y+w-(h-w),w-8,(h-w)*2), comp.componentName));

			int newCost = comp.costWithStyle(invStyle, false);

			bool extra =  invStyle == 1 || invStyle == 3 ||  invStyle == 5 || invStyle == 7;
			bool extra2 =  invStyle == 6 || invStyle == 7;

			int starsLevel = 2;
			if(invStyle >= 2) starsLevel = 3;
			if(invStyle >= 4) starsLevel = 4;
			if(invStyle >= 7) starsLevel = 5;

			GUI.DrawTexture(new Rect(x,y,40,40),Gfx.inst.extraCardTex[starsLevel]);

			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GameCore.setFont(18);
			GUI.Label(new Rect(x,y,40,40),""+newCost);

			if(extra)
			{
				GUI.DrawTexture(new Rect(x+w-32,y,32,32),Gfx.inst.extraCardTex[0]);
			}
			if(extra2)
			{
				GUI.DrawTexture(new Rect(x+w-32,y+h-32,32,32),Gfx.inst.extraCardTex[1]);
			}
			
			if(disabled)
			{
				GUI.DrawTexture(new Rect(x+w/2-24,y+h/2-24,48,48), GameCore.inst.mainIcons[12]);
			}
			
			// Locked slots hide the count, because their stored copy bits don't match any real
			// count.
			if(style > 1 && !locked)
			{
				GUI.Label(new Rect(x+8,y+32,64,32),"x"+style);
			}
			
			if(upgradeMode)
			{
				if(GUI.Button(cardRect,GUIContent.none,GUIStyle.none) && active)
				{
					// Stores the unsigned value, so a locked slot can also be selected.
					selectedUpgrade = cardData;
				}
			}
			else if(deleteMode)
			{
				if(wantDelete)
				{
					// Indexed by position in the array being drawn. This only lines up with the
					// deck when that array is the deck.
					if(cardsToDelete[i])
					{
						GUI.color = Color.red;
						GUI.Button(new Rect(x+w-32,y,32,32),"X");
						GUI.color = Color.white;
					}
					if(GUI.Button(cardRect,GUIContent.none,GUIStyle.none) && active)
					{
						Gfx.inst.UnequipModule();
						cardsToDelete[i] = !cardsToDelete[i];
					}
				}
			}
			else
			{
				if(GUI.Button(cardRect,GUIContent.none,GUIStyle.none) && active)
				{
					// A copy leaves the deck before entering the fleet. If the fleet refuses it,
					// addToDeck puts it back.
					if(takeFromDeck(cardID,invStyle))
					{
						if(!addToFleet(cardID,invStyle))
						{
							// the card was unable to be added to the fleet so put it back in the deck.
							addToDeck(cardID,invStyle);
						}
						else
						{
							Gfx.inst.SelectCard();

							GameCore.inst.ClearNewCards();

							UserPlayer.FLEET = SaveToString();
						}
					}
				}
			}

			x += w;
			// Wraps once the pen passes maxWid and restarts at x=0, not the starting x. For
			// example, with maxWid 600 and w 96, seven tiles fit per row.
			if(x > maxWid)
			{
				x = 0;
				y += h;
			}
		}

		// Appends dark placeholders for components not in the set, skipping those above the
		// player's level or with componentGetLevel over 50. They have no button.
		if(showAllCards)
		{
			for(int cardID=0; cardID < cardsChecker.Length; cardID++) {
				if(!cardsChecker[cardID]) {
					FleetComponentClient comp = FleetComponentClient.getComponent(cardID);

					if(comp == null)
						continue;
					if(comp.componentLevel > UserPlayer.LEVEL)
						continue;
					if(comp.componentGetLevel > 50) // Don't show campaign cards
						continue;

					Rect cardRect = new Rect(x,y,w,h);
					
					// This tint stays in effect until the color is reset before the labels are
					// drawn.
					GUI.color = new Color(0.25f, 0.25f, 0.25f);
					
					GUI.Box(cardRect,"",GUI.skin.customStyles[1]);
					GUI.DrawTexture(new Rect(x+4,y+4,w-8,w-8),Gfx.inst.cardTextures[cardID]);
					GUI.DrawTexture(new Rect(x,y,40,40),Gfx.inst.extraCardTex[2]);
					
					x += w;
					if(x > maxWid)
					{
						x = 0;
						y += h;
					}
				}
			}
		}

		GameCore.setFont(8);
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.color = Color.white;
		// All names are drawn in one pass at font size 8, on top of every card.
		foreach(TextBox t in textboxes)
		{
			GUI.Label(t.box, t.text);
		}

		// Returns the pen position after the last tile. Callers move to a new row when x is above
		// 0.
		xx = x;
		yy = y;
	}

	/// <summary>
	/// Draws the library panel. The header row depends on the mode: upgrade, delete, library full,
	/// or normal with free and paid card packs. Pending new cards or the full library are drawn
	/// below it. The content height is recorded for the next frame's scroll view.
	/// </summary>
	public void drawCards(int left,int top,int wid,float hei, bool buttonsActive)
	{
		// Draw the large box, set the title, and shift by 10
		GUI.Box(new Rect(left,top,wid,hei),"",GUI.skin.box);
		left += 10;
		wid -= 5;
		
		GameCore.setFont(28);
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(left,top,wid,40),Text.dataBanksText[0]);
		GameCore.setFont(18);
		hei -= 40;
		top += 40;

		int x = 0;
		int y = 0;
		// Card tiles are 4:3 tall, clamped to 64–96px wide. For example, wid 795 gives 758/8 = 94
		// wide and 125 tall.
		int cardWid = (wid-37)/8;
		if(cardWid < 64) cardWid = 64;
		if(cardWid > 96) cardWid = 96;
		int cardHei = cardWid*4/3;
		// The wrap limit passed to DrawCardSet as maxWid.
		int LIBRARY_WID = wid - 16 - cardWid;
		int maxcards = UserPlayer.MaxCards;

		// Uses last frame's cardsHeight, so the scroll range lags one frame after the content
		// changes.
		cardsArea.viewRect = new Rect(-5,0,wid-37,cardsHeight);
		
		bool ACTIVE = cardsArea.start() && buttonsActive;

		x = 0;
		y = 0;

		if(upgradeMode)
		{
			if(selectedUpgrade == -1)
			{
				GUI.Label(new Rect(x,y,LIBRARY_WID,50),Text.dataBanksText[5]);
			}
			else
			{
				// Spending the token sends the chosen card to the server, leaves upgrade mode, and
				// removes one token locally.
				string name = FleetComponentClient.getComponentLongName(selectedUpgrade);
				if(GUI.Button (new Rect(x,y,LIBRARY_WID,50),Text.dataBanksText[6] + name+Text.dataBanksText[7]))
				{
					Gfx.inst.SpeedUp();
					GameCore.inst.networkView.RPC("UseUpgradeToken", GameCore.inst.sendMode, selectedUpgrade);
					upgradeMode = false;
					UserPlayer.RemoveUpgradeToken();
				}
			}
			y += 50;

			// This is the upgrade-mode grid, so a card click selects the upgrade target.
			DrawCardSet(deck,x,y,cardWid,cardHei,LIBRARY_WID,ACTIVE && buttonsActive,out x,out y);
			if(x > 0)
			{
				x = 0;
				y += cardHei;
			}

			y += 60;
		}
		else
		{
			if(deleteMode)
			{
				if(GUI.Button(new Rect(x+LIBRARY_WID-300,y,150,cardHei),Text.buttonText[28]) && ACTIVE)
				{
					Gfx.inst.SpeedDown();
					// Indices are sent from highest to lowest. If each removal shifts later
					// entries down, no index still to be sent has moved yet.
					for(int i=deck.Length-1;i>=0;i--)
					{
						if(cardsToDelete[i])
						{
							GameCore.inst.networkView.RPC("UpgradeItem",GameCore.inst.sendMode,
								ServerUpgradeHandler.DELETE_FROM_LIB,
								i, 0, 0);
						}
					}
					deleteMode = false;
				}
				if(GUI.Button(new Rect(x+LIBRARY_WID-150,y,150,cardHei),Text.buttonText[29]) && ACTIVE)
				{
					Gfx.inst.UnequipModule();
					deleteMode = false;
				}
				
				y += cardHei;


			}
			else if(deck.Length >= maxcards)
			{
				// The full-library controls are hidden while a batch of new cards is waiting.
				if(GameCore.inst.getNewCards() == null)
				{
					GUI.Label(new Rect(x,y,LIBRARY_WID-300,cardHei), Text.buttonText[30]);
					if(UserPlayer.MaxCardsRaw < 10)
					{
						// Price of the next library expansion, indexed by expansions already
						// bought. For example, the seventh (raw 6) costs 10.
						int[] costArray = new int[] {5,5,5,5,5,10,10,15,15,20};
						if(GUI.Button(new Rect(x+LIBRARY_WID-150,y,150,cardHei), Text.dataBanksText[8]) && ACTIVE)
						{
							UserPlayer.Record("ExpandLibrary");
							if(GameCore.spendDarkMatter(costArray[UserPlayer.MaxCardsRaw], Text.dataBanksText[9]))
							{
								Gfx.inst.SpeedUp();
								GameCore.inst.networkView.RPC("UpgradeLevel", GameCore.inst.sendMode,
									ServerUpgradeHandler.LIBRARY_SIZE,
									UserPlayer.MaxCardsRaw);
							}
						}
						GUI.Label(new Rect(cardWid+LIBRARY_WID-150-10,y + cardHei - 42,30,30),"" + costArray[UserPlayer.MaxCardsRaw]);
						GUI.Label(new Rect(cardWid+LIBRARY_WID-150-35,y + cardHei - 42,30,30), GameCore.inst.mainIcons[13]);
					}
					if(GUI.Button (new Rect(x+LIBRARY_WID-300,y,150,cardHei), Text.dataBanksText[10]) && ACTIVE)
					{
						Gfx.inst.UnequipModule();
						deleteMode = true;
						// A fresh mark array sized to the current deck, so marks always match deck
						// indices.
						cardsToDelete = new bool[deck.Length];
					}
					y += cardHei;
				}
			}
			else
			{
				int upgradeWid = cardWid*3/2;

				if(UserPlayer.HasUpgradeToken)
				{
					// A spendable token replaces the pack buttons with the disabled placeholder
					// drawn below.
					showBuyButtons = false;
					if(GUI.Button(new Rect(x,y,upgradeWid,cardHei),Text.dataBanksText[11]) && ACTIVE)
					{
						upgradeMode = true;
					}
					x += upgradeWid + cardWid/8;
				}
				else if(!UserPlayer.GotFreeStuff)
				{
					// Three pips fill in cyan, one per daily victory. The claim button replaces
					// them at three.
					if(UserPlayer.DailyVictories < 3)
					{
						GameCore.setFont(18);
						GUI.Label(new Rect(x,y,upgradeWid,cardHei-upgradeWid/3),Text.buttonText[31]);

						GUI.color = UserPlayer.DailyVictories >= 1 ? Color.cyan : Color.white;
						GUI.DrawTextureWithTexCoords(new Rect(x+upgradeWid/10,y+cardHei-upgradeWid/3,upgradeWid/5,upgradeWid/6),Gfx.inst.healthBarsTex,new Rect(0.0f,0.0f,0.5f,0.25f));
						GUI.color = UserPlayer.DailyVictories >= 2 ? Color.cyan : Color.white;
						GUI.DrawTextureWithTexCoords(new Rect(x+upgradeWid*4/10,y+cardHei-upgradeWid/3,upgradeWid/5,upgradeWid/6),Gfx.inst.healthBarsTex,new Rect(0.0f,0.0f,0.5f,0.25f));
						GUI.color = UserPlayer.DailyVictories >= 3 ? Color.cyan : Color.white;
						GUI.DrawTextureWithTexCoords(new Rect(x+upgradeWid*7/10,y+cardHei-upgradeWid/3,upgradeWid/5,upgradeWid/6),Gfx.inst.healthBarsTex,new Rect(0.0f,0.0f,0.5f,0.25f));
						GUI.color = Color.white;

						GameCore.setFont(24);
					}
					else if(GUI.Button(new Rect(x,y,upgradeWid,cardHei),Text.buttonText[32]) && ACTIVE)
					{
						// Claiming resets the locally saved victory and retaliation data, then
						// asks the server for the free pack (type 0).
						Gfx.inst.SpeedUp();
						UserPlayer.GotFreeStuff = true;
						PlayerPrefs.SetInt("Victories",0);
						PlayerPrefs.SetString("Retaliations","");
						PlayerPrefs.Save();
						if(GameCore.canRateApp && UserPlayer.LEVEL >= 5)
						{
							showRatePopup = true;
						}
						GameCore.inst.networkView.RPC("GetMoreCards",GameCore.SendMode,0);
					}
					x += upgradeWid + cardWid/8;
				}
				else
				{
					GameCore.setFont(18);
					GUI.Label(new Rect(x,y,upgradeWid,cardHei),Text.buttonText[33]);
					GameCore.setFont(24);
					x += upgradeWid + cardWid/8;
				}
				// The disabled-style button ignores clicks. It only shows the 5-unit price.
				if(!showBuyButtons)
				{
					GUI.Button(new Rect(x,y,upgradeWid,cardHei),Text.dataBanksText[12],GUI.skin.customStyles[10]);
					GUI.skin.label.alignment = TextAnchor.MiddleRight;
					GUI.Label(new Rect(x+10,y + cardHei - 32,30,30),"5");
					GUI.Label(new Rect(x+35,y + cardHei - 32,30,30), GameCore.inst.mainIcons[13]);
					x += upgradeWid + cardWid/8;
				}
				else
				{
					if(GUI.Button(new Rect(x,y,upgradeWid,cardHei),Text.dataBanksText[14]) && ACTIVE)
					{
						if(GameCore.spendDarkMatter(5, Text.dataBanksText[15]))
						{
							UserPlayer.Record("BuyCards-5");
							Gfx.inst.SpeedUp();
							GameCore.inst.networkView.RPC("GetMoreCards",GameCore.SendMode,1);
						}
					}
					GUI.skin.label.alignment = TextAnchor.MiddleRight;
					GUI.Label(new Rect(x+10,y + cardHei - 32,30,30),"5");
					GUI.Label(new Rect(x+35,y + cardHei - 32,30,30), GameCore.inst.mainIcons[13]);
					x += upgradeWid + cardWid/8;
					
					// Larger packs unlock at levels 25, 35 and 45. Each is sent as pack type 2, 3
					// or 4.
					if(UserPlayer.LEVEL >= 25)
					{
						if(GUI.Button(new Rect(x,y,upgradeWid,cardHei),Text.dataBanksText[16]) && ACTIVE)
						{
							if(GameCore.spendDarkMatter(10, Text.dataBanksText[17]))
							{
								UserPlayer.Record("BuyCards-10");
								Gfx.inst.SpeedUp();
								GameCore.inst.networkView.RPC("GetMoreCards",GameCore.inst.sendMode,2);
							}
						}
						GUI.Label(new Rect(x+10,y + cardHei - 32,30,30),"10");
						GUI.Label(new Rect(x+35,y + cardHei - 32,30,30), GameCore.inst.mainIcons[13]);
						x += upgradeWid + cardWid/8;
					}

					if(UserPlayer.LEVEL >= 35)
					{
						if(GUI.Button(new Rect(x,y,upgradeWid,cardHei),Text.dataBanksText[18]) && ACTIVE)
						{
							if(GameCore.spendDarkMatter(15, Text.dataBanksText[19]))
							{
								UserPlayer.Record("BuyCards-15");
								Gfx.inst.SpeedUp();
								GameCore.inst.networkView.RPC("GetMoreCards",GameCore.inst.sendMode,3);
							}
						}
						GUI.Label(new Rect(x+10,y + cardHei - 32,30,30),"15");
						GUI.Label(new Rect(x+35,y + cardHei - 32,30,30), GameCore.inst.mainIcons[13]);
						x += upgradeWid + cardWid/8;
					}

					if(UserPlayer.LEVEL >= 45)
					{
						if(GUI.Button(new Rect(x,y,upgradeWid,cardHei),Text.dataBanksText[20]) && ACTIVE)
						{
							if(GameCore.spendDarkMatter(20, Text.dataBanksText[21]))
							{
								UserPlayer.Record("BuyCards-20");
								Gfx.inst.SpeedUp();
								GameCore.inst.networkView.RPC("GetMoreCards",GameCore.inst.sendMode,4);
							}
						}
						GUI.Label(new Rect(x+10,y + cardHei - 32,30,30),"20");
						GUI.Label(new Rect(x+35,y + cardHei - 32,30,30), GameCore.inst.mainIcons[13]);
						x += upgradeWid + cardWid/8;
					}
				}
			}
			// Moves to a fresh row if the header buttons left a partial one.
			if(x > 0)
			{
				x = 0;
				y += cardHei;
			}

			// New cards are listed first, with the library hidden until they are dismissed.
			if(!upgradeMode && GameCore.inst.getNewCards() != null)
			{
				GUI.skin.label.alignment = TextAnchor.MiddleLeft;
				GUI.Label(new Rect(10,y,wid-10,32),Text.dataBanksText[22]);
				y += 32;

				Gfx.inst.DrawPig(x,y,cardWid,cardHei,1);

				bool ACTIVE2 = buttonsActive;
				// While a bonus card offer is open, the new cards can't be clicked.
				if(GameCore.inst.getBonusCard() != -1) ACTIVE2 = false;
				DrawCardSet(GameCore.inst.getNewCards().ToArray(),x+cardWid,y,cardWid,cardHei,LIBRARY_WID,ACTIVE2,out x,out y);

				if(x > 0)
				{
					x = 0;
					y += cardHei;
				}
				y += 10;

				GameCore.setFont(24);

				// The bonus card can be bought for 1 dark matter, which also clears the new cards.
				// Skip clears them without buying.
				if(GameCore.inst.getBonusCard() != -1)
				{
					GUI.color = Color.yellow;
					GUI.Label(new Rect(20+10*Mathf.Sin(Time.timeSinceLevelLoad),y,wid-10,32),Text.dataBanksText[23]);
					GUI.color = Color.white;
					y += 32;

					int[] deck = new int[1];
					deck[0] = GameCore.inst.getBonusCard();

					Gfx.inst.DrawPig(x,y,cardWid,cardHei,10);

					DrawCardSet(deck,x+cardWid,y,cardWid,cardHei,LIBRARY_WID,false,out x,out y);
					y += 20;

					GameCore.setFont(24);
					if(!deleteMode && GUI.Button(new Rect(x+200,y,150,75), Text.dataBanksText[24]))
					{
						if(GameCore.spendDarkMatter(1, Text.dataBanksText[25]))
						{
							UserPlayer.Record("BonusCard-1");
							GameCore.inst.networkView.RPC("BuyBonusCard", GameCore.inst.sendMode, GameCore.inst.getBonusCard());
							GameCore.inst.ClearNewCards();
						}
					}
					GUI.DrawTexture(new Rect(x+200+55-15,y+75-32-15,32,32),GameCore.inst.darkMatterTex);
					// In delete mode the short-circuit clears the new cards at once, without
					// drawing the button.
					if(deleteMode || GUI.Button(new Rect(x+400,y,150,75), Text.dataBanksText[26]))
					{
						Gfx.inst.UnequipModule();
						GameCore.inst.ClearNewCards();
					}
					y += 75 + 10;

					y += cardHei - 20;

				}
				else
				{
					if(deleteMode || GUI.Button(new Rect(x+100,y,150,75), Text.dataBanksText[27]))
					{
						Gfx.inst.UnequipModule();
						GameCore.inst.ClearNewCards();
					}
					y += 75 + 10;

				}
			}
			else
			{
				// Placeholders for unowned cards are shown only in normal mode.
				DrawCardSet(deck,x,y,cardWid,cardHei,LIBRARY_WID,ACTIVE && buttonsActive,out x,out y,!deleteMode && !upgradeMode);
				if(x > 0)
				{
					x = 0;
					y += cardHei;
				}

				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				// The count is shown only when capacity is above 50 or the library is within 25 of
				// it, and never once full. For example, 20 of 40 shows "20/40".
				if(maxcards > 50 || deck.Length > maxcards - 25)
				{
					if(deck.Length < maxcards)
					{
						GUI.Label(new Rect(0,y,wid,32),Text.dataBanksText[28]+deck.Length+"/"+maxcards);
						y += 32;
					}
				}
			}
		}
		cardsArea.end();

		// Saved for the next frame's viewRect height.
		cardsHeight = y;
	}

	/// <summary>
	/// Scales the GUI to the reference resolution and resets the per-frame permissions, which
	/// tutorial states may then narrow. It then draws the fleet strip, the optional chat area, and
	/// the library in the height that remains.
	/// </summary>
	void OnGUI () {

		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, GameCore.guiScaling);
		GUI.color = Color.white;
		GUI.DrawTexture (new Rect (0, 0, GameCore.originalWidth, GameCore.originalHeight), GameCore.inst.mainIcons [25]);

		// These flags are reset every frame, so a tutorial restriction lasts only while its state
		// is active.
		showBuyButtons = true;

		allowFleetRemoval = true;

		if(TutorialRenderer.tutorialState == 16)
		{
			showBuyButtons = false;
			TutorialRenderer.setTutorial(4,0,Text.tutorialText[55],true);
		}
		else if(TutorialRenderer.tutorialState == 17)
		{
			showBuyButtons = false;
			TutorialRenderer.setTutorial(4,0,Text.tutorialText[56]);
			// Tutorial state 17 ends once the fleet holds five copies. State 31 needs nine.
			if(cardsInFleet() >= 5)
			{
				TutorialRenderer.clearTutorial();
			}
		}

		if(TutorialRenderer.tutorialState == 18)
		{
			showBuyButtons = false;
			allowFleetRemoval = false;
			TutorialRenderer.setTutorial(10,0,Text.tutorialText[57]);
		}

		if(TutorialRenderer.tutorialState == 31)
		{
			showBuyButtons = false;
			TutorialRenderer.setTutorial(4,0,Text.tutorialText[58]);
			if(cardsInFleet() >= 9)
			{
				TutorialRenderer.clearTutorial();
			}
		}

		if(TutorialRenderer.tutorialState == 32)
		{
			showBuyButtons = false;
			allowFleetRemoval = false;
			TutorialRenderer.setTutorial(2,0,Text.tutorialText[59]);
		}

		if(TutorialRenderer.tutorialState == 35)
		{
			TutorialRenderer.setTutorial(13,0,Text.tutorialText[60],true);
		}
		else if(TutorialRenderer.tutorialState == 36)
		{
			TutorialRenderer.setTutorial(1,0,Text.tutorialText[61]);
			if(UserPlayer.GotFreeStuff)
			{
				TutorialRenderer.clearTutorial();
			}
		}

		if(TutorialRenderer.tutorialState == 37)
		{
			TutorialRenderer.setTutorial(1,0,Text.tutorialText[62],true);
		}
		else if(TutorialRenderer.tutorialState == 38)
		{
			TutorialRenderer.setTutorial(13,0,Text.tutorialText[63],true);
		}

		GameCore.setFont(24);

		bool ACTIVE = true;

		// Panel buttons ignore clicks while the buy popup is open.
		if(BuyPopup.open)
		{
			ACTIVE = false;
		}
		
		GUI.skin = GameCore.inst.skin;
		
		int navPadding = GameCore.navigationBarWidth();

		// Can't use a percentage because we don't have access to the height
		int SPACER = 155;
		int ww = GameCore.navigationBarWidth();
		int width = GameCore.originalWidth - ww;
		int hei = 0;
		int height = GameCore.originalHeight - hei - GameCore.baseBarHeight();

		// The fleet strip has a fixed height of 155 at the top.
		drawFleets(navPadding,0,width,SPACER,ACTIVE);

		float normalScreenHeight = height;
		float remainingScreenHeight = normalScreenHeight-SPACER;
		float bottomARect = 50f;
		// The chat bar takes 50px, or 225 when open. It is omitted in upgrade mode, while new
		// cards are pending, or when chat can't be viewed. For example, a 600px area with chat
		// open leaves 445-225 = 220 for the library.
		if(upgradeMode || GameCore.inst.getNewCards() != null || !GameCore.canViewChat)
		{
			bottomARect = 0.0f;
		}
		else
		{
			// New Chat HUD
			if(ChatHandler.chatOpen)
			{
				bottomARect += 175f;
				ChatHandler.inst.RenderChatPage(new Rect(navPadding,hei+SPACER+remainingScreenHeight-bottomARect,width,bottomARect));
			}
			else
			{
				ChatHandler.inst.RenderRecentMessageBar(new Rect(navPadding,hei+SPACER+remainingScreenHeight-bottomARect,width,bottomARect));
			}
		}

		// The library's scroll view starts below its 40px header and stops above the chat area.
		remainingScreenHeight -= bottomARect;
		cardsArea.scrollViewRect = new Rect(navPadding+10,hei+SPACER+40,width-5,remainingScreenHeight-40);

		drawCards(navPadding,hei+SPACER,width,remainingScreenHeight,ACTIVE);
	}

}
