/*
 * Draws the home screen with Unity's immediate-mode GUI inside a scrollable TouchArea. The
 * sections are drawn in order: a scrolling news ticker with an offer to retaliate against the best
 * target, the player's stats, the mercenary section from NewMercPage, the resource tiles with
 * upgrade and restock buttons, and a Facebook crew picker or crew grid. Each OnGUI pass records
 * the y offset where the resource, mercenary and social sections start, and stores the total
 * content height in viewHeight, which sizes the view rectangle on the next frame; the tab buttons
 * outside the scroll area jump to those offsets. Purchases first call GameCore.spendCash or
 * spendDarkMatter, then change UserPlayer locally, then send an RPC through
 * GameCore.inst.networkView. Update moves the ticker and the scroll, and Start must run first
 * because it creates viewArea and loads the retaliation list.
 */
using UnityEngine;
using System.Collections.Generic;
using uLink;

public class HomeSystem: uLink.MonoBehaviour {
	public static bool allowEmailRegistration = false;
	public static bool allowGPRegistration = false;

	public static bool allowFBRegistration = true;

	/// <summary>
	/// NEWSSPEED is the number of pixels per second that Update subtracts from newsPos. Ticker
	/// items are placed NEWSWIDTH-200 apart, which is 400 pixels with these values.
	/// </summary>
	public static float NEWSSPEED = 150;
	public static float NEWSWIDTH = 600;

	public Camera cam;

	/// <summary>
	/// Ids of players already retaliated against, newest first, saved in PlayerPrefs under
	/// "Retaliations". An id can appear more than once, and the count of its copies lowers that
	/// target's value. The array length sets the next dark matter price.
	/// </summary>
	private long [] retaliatedIds;
	
	/// <summary>
	/// Content height measured at the end of the previous OnGUI. The value 700 only covers the
	/// first frame.
	/// </summary>
	private float viewHeight = 700;
	
	/// <summary>
	/// Scroll offsets where each section began on the last draw. The tab buttons scroll to them,
	/// and each keeps its old value when its section is skipped.
	/// </summary>
	private float resStart;
	private float mercStart;
	private float socialStart;

	private TouchArea viewArea;

	//Resources
	private int selectedResource = 0;

	//News Vars
	private float newsPos;

	/// <summary>
	/// Switches the social section between the friend picker (true) and the crew grid.
	/// selectedInvites is created when Invite is pressed and holds at most 25 friend ids.
	/// </summary>
	private bool suggestInvites;
	private HashSet<string> selectedInvites;

	/// <summary>
	/// Bounds for the mercenary search. A max of 0 means it has not been set yet, and RenderMercs
	/// then seeds it from credits.
	/// </summary>
	private long max;
	private long min = 1000;
	
	void Start() {
		// Turns off every camera that renders to the screen, then turns on only cam. Cameras that
		// render into textures keep running.
		foreach(Camera camera in Camera.allCameras) {
			if(camera.targetTexture == null) {
				camera.enabled = false;
			}
		}
		cam.enabled = true;
		viewArea = new TouchArea();
		viewArea.scrollViewRect = new Rect(GameCore.navigationBarWidth() + 10, 75, GameCore.originalWidth - GameCore.navigationBarWidth() - 10, GameCore.originalHeight - 75 - GameCore.baseBarHeight());
		// The ticker starts at the middle of the content width.
		newsPos = ((GameCore.originalWidth-GameCore.navigationBarWidth())/2);
		Time.timeScale=1;
		string retaliationString = PlayerPrefs.GetString("Retaliations",string.Empty);
		// A null unpack result, including the case where nothing was saved, is treated as an empty
		// list.
		retaliatedIds = Packing.unPackLong(retaliationString);
		if(retaliatedIds == null)
		{
			retaliatedIds = new long[0];
		}

		// Selects the highest-index resource whose fleet amount is above its capacity of
		// level*100. Example: levels [2,1] and amounts [250,50]: 250>200 selects 0, and 50>100
		// fails, so 0 stays selected. If none is over capacity, 0 is selected.
		selectedResource = 0;
		int[] resource = UserPlayer.getFleetResources();
		for(int r=0;r<resource.Length;r++)
		{
			if(resource[r] > UserPlayer.RESOURCE_LEVEL[r]*100)
			{
				selectedResource = r;
			}
		}

		NewMercPage.Setup();
	}

	const int MERC_DISPLAY_HEIGHT = 120;
	
	/// <summary>
	/// Draws the resource tiles, the description, the status line and the buttons, starting at
	/// nyIn. ny returns nyIn plus the height used, so OnGUI can place the next section below.
	/// </summary>
	private void DrawResourceSection(float nyIn, out float ny,float width, bool active)
	{
		ny = nyIn;

		// The number of tiles unlocked by player level: 1 below level 10, then 2 at 10, 3 at 15, 4
		// at 20, 5 at 30 and 6 at 35. Example: level 22 gives 4.
		int numResource = 1;
		if(UserPlayer.LEVEL>=10)
		{
			numResource = 2;
		}
		if(UserPlayer.LEVEL>=15)
		{
			numResource = 3;
		}
		if(UserPlayer.LEVEL>=20)
		{
			numResource = 4;
		}
		if(UserPlayer.LEVEL>=30)
		{
			numResource = 5;
		}
		if(UserPlayer.LEVEL>=35)
		{
			numResource = 6;
		}

		int amount = 1;

		// The fleet's amount for each resource. It is compared against the stock in
		// UserPlayer.RESOURCES and against the capacity, RESOURCE_LEVEL*100.
		int[] resource = UserPlayer.getFleetResources();

		float nx = 0;
		float y = ny;
		float start = y;

		float resWidth = 120;
		float resHeight = 175;

		for(int r=0;r<numResource;r++)
		{
			string resName = Text.resourceNames[r];

			// Red marks a tile whose stock is below the fleet's amount. Gray is set afterwards, so
			// it overrides red on the selected tile.
			if(UserPlayer.RESOURCES[r] < resource[r])
				GUI.color = Color.red;
			
			if(r == selectedResource)
				GUI.color = Color.gray;

			// The box button with empty text is the clickable background of the tile; the name,
			// icon and level are drawn on top of it.
			if(GUI.Button(new Rect(nx,y,resWidth,resHeight),string.Empty,GUI.skin.box))
			{
				selectedResource = r;
			}
			GUI.color = Color.white;

			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GameCore.setFont(20);
			GUI.Label(new Rect(nx,y+4,resWidth,28),resName );
			
			if(r>0)
			{
				// Maps each resource index to an index in mainIcons. Slot 0 is never read because
				// tile 0 draws the pig instead.
				int[] iconMap = new int[]{-1,6,7,8,9,14};
				GUI.DrawTexture(new Rect(nx+5,y+32+5+20,resWidth-10,resWidth-10), GameCore.inst.mainIcons[iconMap[r]]);
			}
			else
			{
				Gfx.inst.DrawPig(nx + 5,y+32+5,resWidth-10,resHeight-32-5,2);
			}
			if(UserPlayer.RESOURCE_LEVEL[r] > 0 )
			{
				string resourceLevel = "Lv."+UserPlayer.RESOURCE_LEVEL[r];

				// Level 10 is the top level; the same limit sets the max flag below.
				if(UserPlayer.RESOURCE_LEVEL[r] == 10)
				{
					resourceLevel = Text.MAX;
				}

				// Four black copies, each offset by one pixel, outline the white text drawn last.
				GameCore.setFont(48);
				GUI.color = Color.black;
				GUI.Label(new Rect(nx-1 ,y +31,resWidth,50),resourceLevel);
				GUI.Label(new Rect(nx-1 ,y +33,resWidth,50),resourceLevel);
				GUI.Label(new Rect(nx+1 ,y +31,resWidth,50),resourceLevel);
				GUI.Label(new Rect(nx+1 ,y +33,resWidth,50),resourceLevel);
				GUI.color = Color.white;
				GUI.Label(new Rect(nx ,y +32,resWidth,50),resourceLevel);
			}

			// Wraps to a new row when another full tile would not fit. Example at width 600: tiles
			// sit at 0, 120, 240, 360 and 480; after the fifth, nx is 600 > 480, so the sixth tile
			// starts the next row.
			nx += resWidth;
			if(nx > width - resWidth)
			{
				nx = 0;
				y += resHeight;
			}
		}

		string description = Text.resourceDescriptions[selectedResource];
	
		GameCore.setFont(18);
		GUI.skin.box.alignment = TextAnchor.MiddleCenter;
		GUIContent c = new GUIContent(description);

		// The description goes beside the last tile when its wrapped height fits within one tile
		// height. Otherwise it goes on a new full-width row and adds its own height.
		if(GUI.skin.customStyles[3].CalcHeight(c,width-nx-32) <= resHeight)
		{
			GUI.Box(new Rect(nx,y,width-nx-32,resHeight),c,GUI.skin.customStyles[3]);
			nx = 0;
			y+=resHeight;
		}
		else
		{
			nx = 0;
			y+=resHeight;
			float height = GUI.skin.customStyles[3].CalcHeight(c,width-32);
			GUI.Box(new Rect(nx,y,width-32,height),c,GUI.skin.customStyles[3]);
			y+=height;
		}
	
		GUI.skin.label.alignment = TextAnchor.UpperLeft;

		bool max = UserPlayer.RESOURCE_LEVEL[selectedResource]>=10;
		bool restock = false;
		// The right edge of the last whole tile column, which the buttons align to. Example: width
		// 600 gives (480/120)=4 columns, so 480.
		float maxX = resWidth * (int)((width-resWidth)/resWidth);

		// Picks one status line. A level 0 resource that the fleet needs shows a locked warning.
		// Otherwise the branches, in order, are: the fleet amount is over capacity, the stock is
		// below the fleet amount (with a refill time), the stock is below capacity (with a fill
		// time), or the resource is full.
		if(UserPlayer.RESOURCE_LEVEL[selectedResource] == 0)
		{
			if(resource[selectedResource] > 0)
			{
				GUI.color = Color.red;
				GUI.Label(new Rect(nx+10,y,width/2-10,75),Text.fleetResources[0]);
				GUI.color = Color.white;
			}
		}
		else
		{
			if(resource[selectedResource] > UserPlayer.RESOURCE_LEVEL[selectedResource]*100)
			{
				GUI.color = Color.red;
				if(!max) {
					GUI.Label(new Rect(nx+10,y,width/2-10,75),Text.fleetResources[1]);
				}
				else
				{
					GUI.Label(new Rect(nx+10,y,width/2-10,75),Text.fleetResources[2]);
				}
				GUI.color = Color.white;
			}
			else if(resource[selectedResource] > UserPlayer.RESOURCES[selectedResource])
			{
				// Missing units * 8 hours / capacity, so a whole capacity refills in 8 hours for
				// resource 0 and in 1 hour for the others. Example: level 2, fleet 150, stock 50
				// gives 100*28800/200 = 14400 s, which is 4 h, or 30 min for another resource.
				float time = (resource[selectedResource]-UserPlayer.RESOURCES[selectedResource]) * 8 * 60 * 60  / (UserPlayer.RESOURCE_LEVEL[selectedResource]*100f);
				if(selectedResource >0)
					time/=8;
				GUI.color = Color.red;
				if(!max){
					GUI.Label(new Rect(nx+10,y,width/2-10,75),Text.fleetResources[3]+ GameCore.GetTimeString(time));
				}else{
					GUI.Label(new Rect(nx+10,y,width/2-10,75),Text.fleetResources[4]+ GameCore.GetTimeString(time));
				}
				GUI.color = Color.white;
				restock = true;
			}
			else if(UserPlayer.RESOURCES[selectedResource] < UserPlayer.RESOURCE_LEVEL[selectedResource]*100)
			{
				float time = (UserPlayer.RESOURCE_LEVEL[selectedResource]*100f-UserPlayer.RESOURCES[selectedResource]) * 8 * 60 * 60  / (UserPlayer.RESOURCE_LEVEL[selectedResource]*100f);
				if(selectedResource >0)
					time/=8;
				if(!max){
					GUI.Label(new Rect(nx+10,y,width/2-10,75),Text.fleetResources[5]+ GameCore.GetTimeString(time));
				}else{
					GUI.Label(new Rect(nx+10,y,width/2-10,75),Text.fleetResources[6]+ GameCore.GetTimeString(time));
				}
				restock = true;
			}
			else if(!max)
			{
				GUI.Label(new Rect(nx+10,y,width/2-10,75),Text.fleetResources[7]);
			}
		}
		
		if(!max)
		{
			// When the fleet amount is over capacity, the sign of the sine makes the upgrade
			// button flash green about every 0.3 s.
			if(resource[selectedResource] > UserPlayer.RESOURCE_LEVEL[selectedResource]*100 && Mathf.Sin(Time.timeSinceLevelLoad*10) > 0)
				GUI.color = Color.green;
			// The button is drawn every frame, but a click counts only when active.
			if(GUI.Button(new Rect(maxX-100,y,100,75),string.Empty ) && active)
			{
				// resourceLevels maps the resource and its current level to an index into the
				// costs table.
				long cost = ConfigurationClient.costs[ConfigurationClient.resourceLevels[selectedResource][UserPlayer.RESOURCE_LEVEL[selectedResource]]];
				// The first upgrade of resource 0, at level 1, never costs more than the player's
				// current credits.
				if(selectedResource == 0 && UserPlayer.RESOURCE_LEVEL[0] == 1 && cost > UserPlayer.Credits)
					cost = UserPlayer.Credits;

				if(GameCore.spendCash(cost,Text.fleetResources[8]))
				{
					Gfx.inst.SpeedUp();
					UserPlayer.RESOURCE_LEVEL[selectedResource]+=1;
					// The upgrade adds 100 stock, matching the 100 capacity gained. Local state
					// changes only after spendCash succeeds.
					UserPlayer.RESOURCES[selectedResource]+=100;
		
					// Encodes the level before the upgrade times 10, plus the resource index.
					// Example: resource 2 going from level 3 to 4 sends 3*10+2 = 32.
					GameCore.inst.networkView.RPC("UpgradeLevel",GameCore.inst.sendMode,ServerUpgradeHandler.RESOURCE_LEVEL,(UserPlayer.RESOURCE_LEVEL[selectedResource]-1)*10 + selectedResource);
				}
			}
			GUI.color = Color.white;
			GUI.skin.label.alignment = TextAnchor.UpperCenter;
			GUI.Label(new Rect(maxX-100,y + 10,100,25),Text.fleetResources[9]);
			// The cost is drawn only below level 10, the last level that has a resourceLevels
			// entry used here.
			if(UserPlayer.RESOURCE_LEVEL[selectedResource]<=9){
			GameCore.inst.drawCashCostSmall(maxX- 100 + 12,y + 37,ConfigurationClient.costs[ConfigurationClient.resourceLevels[selectedResource][UserPlayer.RESOURCE_LEVEL[selectedResource]]]);
			}
		}
		
		// Restock is offered only when a refill or fill timer was shown and the player is not VIP.
		// amount is the dark matter price.
		if(restock && !UserPlayer.IsVIP)
		{
			string name = Text.resourceNames[selectedResource];
			
			amount = UserPlayer.restockResourceDarkMatter(selectedResource);
			if(GUI.Button(new Rect(maxX-300 + 25,y,175,75),string.Empty ))
			{
	
				if(active && GameCore.spendDarkMatter(amount,Text.fleetResources[10]))
				{
					UserPlayer.Record("RefillResources");

					Gfx.inst.SpeedUp();
					// Fills the stock to full capacity locally, then tells the server the resource
					// and the price.
					UserPlayer.RESOURCES[selectedResource] = UserPlayer.RESOURCE_LEVEL[selectedResource]*100;
					
					GameCore.inst.networkView.RPC("UpgradeLevelWithDM",GameCore.inst.sendMode,ServerUpgradeHandler.RESOURCE_REFILL,selectedResource,amount);
				}
			}

			GameCore.setFont(18);
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label(new Rect(maxX-300 + 25+50,y,125,75),Text.fleetResources[11]+name);
			GameCore.setFont(24);
			GameCore.inst.drawDarkMatterCost(maxX-300 + 25,y+20,amount);
		}

		// Reserves the 75-pixel row used by the status line and the buttons.
		y+=75; 

		ny = ny + (y-start);
	}
	
	/// <summary>
	/// The order matters. Tutorial steps decide whether the news is shown. viewArea.start opens the
	/// scroll area, and the sections each advance ny. viewArea.end closes the area before the tab
	/// buttons, which are drawn in screen space. Finally ny becomes the next frame's viewHeight.
	/// </summary>
	void OnGUI() {
		// Scales the GUI so every coordinate is in the GameCore.originalWidth by originalHeight
		// space.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,GameCore.guiScaling);


		bool showBackground = true;
		GUI.color = Color.magenta;
		GUI.DrawTexture(new Rect(0,0,GameCore.originalWidth,GameCore.originalHeight),GameCore.inst.mainIcons[25]);
		GUI.color = Color.white;

		// Tutorial states 57 to 61 show the resource tutorial steps and hide the news. State 59 is
		// cleared once resource 0 is past level 1, which is after its first upgrade.
		if(TutorialRenderer.tutorialState == 57) {
			TutorialRenderer.setTutorial(13, 1, Text.resourceTutorial[0],true);
			showBackground = false;
		}
		if(TutorialRenderer.tutorialState == 58) {
			TutorialRenderer.setTutorial(13, 1, Text.resourceTutorial[1],true);
			showBackground = false;
		}
		if(TutorialRenderer.tutorialState == 59) {
			TutorialRenderer.setTutorial(10, 1, Text.resourceTutorial[2]);
			if(UserPlayer.RESOURCE_LEVEL[0] > 1) {
				TutorialRenderer.clearTutorial();
			}
			showBackground = false;
		}
		if(TutorialRenderer.tutorialState == 60) {
			TutorialRenderer.setTutorial(13, 1, Text.resourceTutorial[3],true);
			showBackground = false;
		}
		if(TutorialRenderer.tutorialState == 61) {
			TutorialRenderer.setTutorial(13, 1, Text.resourceTutorial[4],true);
			showBackground = false;
		}
		bool enableClicks = true;
		// An open BuyPopup blocks clicks; active carries this into every section.
		if(BuyPopup.open)
		{
			enableClicks = false;
		}

		GUI.skin = GameCore.inst.skin;
		
		int width = GameCore.originalWidth - GameCore.navigationBarWidth() - 10;

		// Each tab button is a quarter of the content width minus the scrollbar, capped at 200
		// pixels.
		int mercWidth = (width-32)/4;
		if(mercWidth > 200)
			mercWidth = 200;
		GameCore.setFont(18);

		// Uses the height measured on the previous frame.
		viewArea.viewRect = new Rect(0,0,width-32,viewHeight);

		bool active = viewArea.start() && enableClicks;

		GUI.Box(viewArea.viewRect,string.Empty,GUI.skin.customStyles[3]);

		float ny = 0;
	
		GUI.skin = GameCore.inst.skin;

		bool drawnNews = false;

		
		if(showBackground)
		{

			GUI.BeginGroup(new Rect(10,0,690,700));
			
			// Clears the news ids before the ticker draws its reports again.
			GameCore.inst.clearNewsIds();
			
			float x = newsPos;
			
			
			ny += 25;

			float offset = -20;
			long bestTarget = 0;
			long bestTarget_id = -1;
			string name = string.Empty;

			// Scores each news entry of type 0 that has a valid player as val*(1+0.9^check), where
			// check is the number of earlier retaliations against that player. Example: val 1000
			// gives 2000 with none, 1900 after one and 1810 after two. Because bestTarget starts
			// at 0, only positive scores qualify, and on a tie the earlier entry stays.
			foreach(NewsEventClient news in UserPlayer.NewsList)
			{
				if(news.type == 0 && news.playerId > -1 && news.playerName != null && news.playerName.Length > 0 )
				{
					int check = 0;
					foreach(long retaliationCheck in retaliatedIds)
					{
						if(news.playerId == retaliationCheck)
							check++;
					}

					long target = (long)(news.val * (1+Mathf.Pow(0.9f,check)));

					if(bestTarget < target)
					{
						bestTarget = target;
						bestTarget_id = news.playerId;
						name = news.playerName;
					}
				}
			}

			if(bestTarget_id != -1)
			{
				// This local max hides the field of the same name. The steal is capped at
				// UserPlayer.MaxSteal.
				long max = UserPlayer.MaxSteal;
				long steal = bestTarget;
				if(steal > max)
					steal = max;

				int r = 1;

				// The dark matter price is length+1 for the first five retaliations (1 to 5), then
				// (length-3)*5. Example: 5 saved ids cost 10 and 6 cost 15.
				if(retaliatedIds.Length < 5)
				{
					r = retaliatedIds.Length+1;
				}
				else
				{
					r = (retaliatedIds.Length-3)*5;
				}
					
				GUI.Label(new Rect(0,ny,400,75),GameCore.UnpackName(name)+Text.retaliateString[0]+GameCore.normaliseValueLong(steal)+"!");
				// The operators short-circuit, so spendDarkMatter runs only after a click while
				// active.
				if(GUI.Button(new Rect(420,ny,200,75),Text.retaliateString[1]+r.ToString()) && active && GameCore.spendDarkMatter(r,Text.RETALIATION))
				{
					UserPlayer.Record("Retaliate");

					// The new id goes to the front, so the list stays newest first. Repeats are
					// kept, because they are what check counts.
					long[] newTargets = new long[retaliatedIds.Length + 1];
					for(int nt=0;nt<retaliatedIds.Length;nt++)
					{
						newTargets[nt+1] = retaliatedIds[nt];
					}
					newTargets[0] = bestTarget_id;

					retaliatedIds = newTargets;

					PlayerPrefs.SetString("Retaliations",Packing.packLong(retaliatedIds));
					PlayerPrefs.Save();
	
					GameCore.inst.networkView.RPC("RetailiateAgainstPlayerCosted",GameCore.inst.sendMode,bestTarget_id.ToString(),steal.ToString(),r);
				}
				GUI.DrawTexture(new Rect(485,ny+75-32-10,32,32),GameCore.inst.darkMatterTex);
				ny += 95;
			}

			// Ticker items are spaced 400 pixels apart from newsPos, and each is drawn only while
			// not fully gone off the left. The vertical offset alternates between -20 and +20, and
			// the loop stops once x reaches the content width.
			foreach(NewsEventClient news in UserPlayer.NewsList)
			{
				if(x > -NEWSWIDTH-200)
				{
					float popupX = x;

					//Nawk out popup that scrolls off the side of the screen
					if(popupX < 0)
					{
						// An item with x between -200 and 0 stays pinned at 0, then slides away.
						// Example: x=-300 is drawn at -100.
						popupX = Mathf.Min(0,popupX + 200);
					}


					GameCore.inst.drawNewsReport(popupX,ny + offset,news);
				}
				offset = -offset;
				x+=NEWSWIDTH-200;
				
			
				drawnNews = true;
				if(x >= width)
					break;
			}
			
			GUI.EndGroup();
			
			// x now lies past the last item placed; once it is below -400, the whole list has
			// scrolled off, and the ticker restarts at the right edge.
			if(x < -400)
				newsPos = width;
			
			if(drawnNews)
			{
				// Together with the second add just after the block, this puts 50 pixels between
				// the ticker and the stats.
				ny += 25;
			}
		}
		GUI.skin = GameCore.inst.skin;
		GUI.skin.label.alignment = TextAnchor.UpperLeft;

		if(drawnNews)
			ny += 25;

		int x2 = 0;
		GUI.skin.label.normal.textColor = Color.white;

		// The expected points for the level, with a floor of 1000. Example: costs[LEVEL]=40000 at
		// level 4 gives 40000*25/40 = 25000.
		long maxExpectedPoints = ConfigurationClient.costs[UserPlayer.LEVEL]*25/(UserPlayer.LEVEL*10);

		if(maxExpectedPoints < 1000)
			maxExpectedPoints = 1000;

		// Rating times level, capped at half of maxExpectedPoints; it is shown only when positive.
		long ratingPoints = UserPlayer.rating*UserPlayer.LEVEL;

		if(ratingPoints > maxExpectedPoints/2)
			ratingPoints = maxExpectedPoints/2;

		GUI.Box(new Rect(x2,ny,width/8,width/8),string.Empty,GUI.skin.customStyles[3]);
		GameCore.inst.DrawCharacterImage(x2+6,ny+6,width/8-12,width/8-12,UserPlayer.ICON);
		x2+=5;
		GUI.Label(new Rect(x2+width/8,ny,width/4,30),Text.playerStats[0]);
		GUI.Label(new Rect(width*3/8,ny,width/4,30),UserPlayer.NAME);
		GUI.Label(new Rect(width*5/8,ny,width*3/8,30),Text.playerStats[1]);
		ny+=20;
		
		GUI.Label(new Rect(x2+width/8,ny,width/4,30),Text.playerStats[2]);
		GUI.Label(new Rect(width*3/8,ny,width/4,30),""+UserPlayer.LEVEL);
		GUI.Label(new Rect(width*5/8,ny,width*3/8,30),"+"+GameCore.normaliseValueLong(maxExpectedPoints));
		ny+=20;
		GUI.Label(new Rect(x2+width/8,ny,width/4,30),Text.battleCore[1]);
		GUI.Label(new Rect(width*3/8,ny,width/4,30),""+UserPlayer.points);
		ny+=20;
		
		GUI.Label(new Rect(x2+width/8,ny,width/4,30),Text.playerStats[4]);
		GUI.Label(new Rect(width*3/8,ny,width/4,30),""+UserPlayer.rating);
		if(ratingPoints > 0)
			GUI.Label(new Rect(width*5/8,ny,width*3/8,30),"+"+GameCore.normaliseValueLong(ratingPoints));
		ny+=20;
		
		GUI.Label(new Rect(x2+width/8,ny,width/4,30),Text.playerStats[5]);
		GUI.Label(new Rect(width*3/8,ny,width/2,30),GameCore.normaliseValue(UserPlayer.HireValue));

		ny+=20;
		
		// The mercenary section appears only after resource 0 passes level 1.
		if(UserPlayer.RESOURCE_LEVEL[0] > 1)
		{
			ny += 5;
			mercStart = ny;
			NewMercPage.RenderMercs(ny,out ny,active);
		}
		ny+=5;

		resStart = ny;
		DrawResourceSection(ny,out ny,width,active);


		ny+=50;
		socialStart = ny;

		GUI.skin.label.normal.textColor = Color.white;
		// The crew section needs Facebook to be allowed and the user to be signed in with
		// Facebook.
		if(GameCore.allowFacebook && UserPlayer.fbAuth)
		{
			if(suggestInvites)
			{
				bool displayed = false;
				GUI.Label(new Rect(10,ny,490,48),"Select friends who you would like to add to your crew. A bigger crew gives bigger bonuses!");
				if(selectedInvites.Count > 0 && GUI.Button(new Rect(500,ny,200,50),"Send crew application") && active)
				{
					sendInvites();
				}
				ny+=50;

				// Friends already in the crew are excluded, and friends with no loaded picture are
				// skipped.
				HashSet<string> currentIds = new HashSet<string>();
				foreach(string crewid in UserPlayer.getFacebookCrewIds())
				{
					currentIds.Add(crewid);
				}

				int x = 0;
				GameCore.setFont(16);

				foreach(FacebookFriend friend in UserPlayer.facebookFriends.Values)
				{
					bool showThisFriend = true;

					if(currentIds.Contains(friend.id))
						showThisFriend = false;

					if(showThisFriend && friend.picture != null)
					{
						displayed = true;

						// Clicking a selected friend removes them, and clicking an unselected one
						// adds them while fewer than 25 are selected.
						if(selectedInvites.Contains(friend.id))
						{
							GUI.color = Color.green;

							if(GUI.Button(new Rect(x,ny,192,64),new GUIContent(friend.name,friend.picture)) && active)
							{
								selectedInvites.Remove(friend.id);
							}
							GUI.color = Color.white;
						}
						else if(GUI.Button(new Rect(x,ny,192,64),new GUIContent(friend.name,friend.picture)) && active && selectedInvites.Count < 25)
						{
							selectedInvites.Add(friend.id);
						}

						// Entries are 192 wide and wrap once x passes 500, so rows hold three: 0,
						// 192 and 384, after which 576 wraps.
						x+=192;
						if(x>500)
						{
							x = 0;
							ny+=64;
						}
					}
				}
				GameCore.setFont(24);

				if(!displayed)
				{
					GUI.Label(new Rect(10,ny,500,50),"All your availiable friends are already part of your crew!");
				}
				// Closes a partly filled last row.
				if(x > 0)
					ny+=64;

				if(selectedInvites.Count > 0 && GUI.Button(new Rect(0,ny,200,50),"Send crew application") && active)
				{
					sendInvites();
				}
				ny+=50;
			}
			else
			{

				//Crew display
				int numCrew = UserPlayer.MaximumCrewMembers;

				string[] crews = UserPlayer.getFacebookCrewIds();

				int crewWidth = 100;
				int crewHeight = 75;
				int crewSize = 75;

				GUI.Label(new Rect(10,ny,500,64),"Increase your crew size to get addional bonuses!");
				ny+=64;

				// The slots form a 5 by 3 grid filled column by column (index cy+cx*3). Slots
				// below MaximumCrewMembers show a member picture, or an Invite button when empty;
				// the others show mainIcons[12]. Slot 0 uses drawPlayerImage.
				GUI.BeginGroup(new Rect(0,ny,crewWidth*2+10+5*crewSize,3*crewHeight));

				GUI.Box(new Rect(0,crewHeight*0,crewWidth*2,crewHeight),UserPlayer.DarkMatterPerLevel+ " Dark Matter per level",GUI.skin.customStyles[3]);
				GUI.Box(new Rect(0,crewHeight*1,crewWidth*2,crewHeight),(int)(UserPlayer.CashPerLevel*100)+ "% Credit per level",GUI.skin.customStyles[3]);
				GUI.Box(new Rect(0,crewHeight*2,crewWidth*2,crewHeight),(int)(UserPlayer.XPGainRate*100)+ "% XP Rate",GUI.skin.customStyles[3]);

				for(int cx=0;cx<5;cx++)
				{
					for(int cy=0;cy<3;cy++)
					{
						Rect r = new Rect(crewWidth*2+10 + cx * crewSize,cy*crewSize,crewSize,crewSize);

						int crewIndex = cy+cx*3;
						if(crewIndex < numCrew)
						{
							if(crewIndex < crews.Length)
							{
								if(UserPlayer.facebookImages.ContainsKey(crews[crewIndex]))
								{
									if(crewIndex == 0)
									{
										UserPlayer.drawPlayerImage(r);
									}
									else
									{
										GUI.DrawTexture(r,UserPlayer.facebookImages[crews[crewIndex]]);
									}
								}

							}
							else
							{
								if(GUI.Button(r,"Invite") && active)
								{
									// Invite starts a fresh selection and switches to the friend
									// picker.
									selectedInvites = new HashSet<string>();
									suggestInvites = true;
								}
							}
						}
						else
						{
							GUI.DrawTexture(r,GameCore.inst.mainIcons[12]);
						}
					}
				}
				GUI.EndGroup();

				ny+=crewHeight*3;
			}
		}
		GUI.skin = GameCore.inst.skin;


		viewArea.end();
		
		GameCore.setFont(24);

		// The tabs are laid out right to left from the scrollbar. Three of them scroll to the
		// recorded section starts, and homeTitles[2] opens the leaderboards instead.
		if(GUI.Button(new Rect(GameCore.originalWidth-32-mercWidth*4,0,mercWidth,75),Text.homeTitles[0]))
		{
			viewArea.scrollPosition = new Vector2(0,resStart);
			Gfx.inst.SelectMenu();
		}

		if(GUI.Button(new Rect(GameCore.originalWidth-32-mercWidth*3,0,mercWidth,75),Text.homeTitles[1]))
		{
			viewArea.scrollPosition = new Vector2(0,mercStart);
			Gfx.inst.SelectMenu();
		}

		if(UserPlayer.LEVEL >= 8)
		{
			// Shows the update badge beside the social tab when the player is level 8 or higher,
			// has no mercenaries, has at least 1000 credits and has no pending hires.
			if(UserPlayer.MERCENARIES.Count == 0)
			{
				if(UserPlayer.Credits >= 1000)
				{

					if(NewMercPage.newHires == null || NewMercPage.newHires.Count == 0)
						GUI.DrawTexture(new Rect(GameCore.originalWidth-32-mercWidth*2 -24,51,24,24),Gfx.inst.updateTex);
				}
			}
			
		}

		if(GameCore.allowFacebook)
		{
			if(GUI.Button(new Rect(GameCore.originalWidth-32-mercWidth*1,0,mercWidth,75),Text.homeTitles[2]))
			{
				GameCenterManager.instance.ShowLeaderboards();
			}
			if(GUI.Button(new Rect(GameCore.originalWidth-32-mercWidth*2,0,mercWidth,75),Text.homeTitles[3]))
			{
				viewArea.scrollPosition = new Vector2(0,socialStart);
				Gfx.inst.SelectMenu();
			}

			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.DrawTexture(new Rect(GameCore.originalWidth-32-mercWidth*2+4,39,32,32),GameCore.inst.mainIcons[10]);

		}

		// The content height here sizes the scroll view on the next frame.
		viewHeight = ny;
	}


	/// <summary>
	/// Sends the selected ids joined by commas and returns to the crew grid; the selection is kept
	/// until Invite creates a new one.
	/// </summary>
	private void sendInvites()
	{
		GameCore.inst.networkView.RPC("SendCrewApplication",GameCore.inst.sendMode,string.Join(",",selectedInvites));
		suggestInvites = false;
	}

	/// <summary>
	/// Returns false and shows a notice when the registration type is 0. Otherwise it returns
	/// whether the button was clicked.
	/// </summary>
	public bool GetFriend(Rect position, string txt)
	{

		if(GameCore.inst.playerRegistrationType == 0)
		{
			GUI.Box(position,"You need to register your account to use this.");
			return false;
		}

		return GUI.Button(position,txt);
	}

	public void Update() {

		// The vector handed to NewMercPage is the scroll position minus the view's screen origin.
		viewArea.updateScroll(Time.deltaTime);
		newsPos-=Time.deltaTime*NEWSSPEED;

		NewMercPage.Update(new Vector2(-viewArea.scrollViewRect.x + viewArea.scrollPosition.x,-viewArea.scrollViewRect.y + viewArea.scrollPosition.y));
	}
	
	/// <summary>
	/// Draws one hired mercenary and returns the action its click requested, or -1. It also returns
	/// -1 without drawing when masterid is -1.
	/// </summary>
	int drawMercenary(float x, float y, MercDataClient merc, bool active)
	{
		GameCore.setFont(20);
		
		if(merc.masterid == -1)
			return -1;
		
		int width = (GameCore.originalWidth - GameCore.navigationBarWidth()-25-32)/2;
		int height = MERC_DISPLAY_HEIGHT;

		int iconSize = 80;


		bool ready;
		
		long rehire = 24*60*60;
		
		long now = GameCore.TimeNowCLIENT;
		
		// ready is true once the merc's cooldown time has passed.
		ready = merc.lastTimeUsed - now <= 0;
		
		long diff = 0;
		
		GUI.Box(new Rect(x,y,width,height),string.Empty);
		
		int icon = merc.icon;
		GUI.Box(new Rect(x+3,y+3,iconSize,iconSize),string.Empty,GUI.skin.customStyles[3]);
		
		// The icon atlas is a 4 by 4 grid of 0.25 UV cells, with column icon/4 and row icon%4,
		// inset by 0.005 and sized 0.24. Example: icon 6 samples from (0.255, 0.505).
		GUI.DrawTextureWithTexCoords(new Rect(x+3+6,y+3+6,iconSize-12,iconSize-12),GameCore.inst.tex,new Rect(0.005f+0.25f*(icon/4),0.005f+0.25f*(icon%4),0.24f,0.24f));
		
		GUI.skin.label.normal.textColor = Color.white;
		GUI.skin.label.alignment = TextAnchor.MiddleRight;
		
		int labelWidth = 180;
		
		if(ready)
		{
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			GUI.Label(new Rect(x+iconSize+5,y+48,labelWidth-5*2,32),Text.mercText[0]);
			GameCore.drawCashCost(x + iconSize+100,y+48+4,merc.hireCost);
		}
		else
		{
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			GUI.Label(new Rect(x+iconSize+5,y+48,labelWidth-5*2,32),Text.mercText[1]);
			// diff is the remaining cooldown plus one day, and the cost is
			// hireCost*diff/(day*20)+hireCost/20. Example: hireCost 2000 with 12 h left gives
			// 2000*129600/1728000+100 = 250.
			diff = merc.lastTimeUsed - (now-rehire);
			diff = merc.hireCost*diff/(rehire*20) + merc.hireCost/20;
			
			GameCore.drawCashCost(x + iconSize+100,y+48+4,diff);
		}
		
		
		GUI.skin.label.normal.textColor = Color.white;
		GUI.Label(new Rect(x+iconSize+5,y+8,width-iconSize-10,height),merc.name);
		
		// Splits the remaining cooldown and shows only its largest nonzero unit, or the ready text
		// when none is left.
		long hours = (merc.lastTimeUsed - now)/3600;
		
		long minutes = (merc.lastTimeUsed - now - hours*60*60)/60;
		long seconds =  (merc.lastTimeUsed - now - hours*60*60 - minutes*60);

		if(hours > 0)
		{
			GUI.Label(new Rect(x+10+iconSize,y+32,width,height),Text.mercText[2]+hours + Text.mercText[4]);
		}
		else if(minutes > 0)
		{
			GUI.Label(new Rect(x+10+iconSize,y+32,width,height),Text.mercText[2]+minutes + Text.mercText[5]);
		}
		else if(seconds > 0)
		{
			GUI.Label(new Rect(x+10+iconSize,y+32,width,height),Text.mercText[2]+seconds + Text.mercText[6]);
		}
		else
		{
			GUI.Label(new Rect(x+10+iconSize,y+32,width,height),Text.mercText[3]);
		}
		// Defaults to one ship when the card has no fleet component.
		int numShips = 1;
		if(FleetComponentClient.getComponent(merc.mercCard) != null)
			numShips = FleetComponentClient.getComponent(merc.mercCard).numShips();

		if(ready)
		{
			if(GUI.Button(new Rect(x+width-150,y+height-40+10,150,40),Text.mercText[7]) && active)
			{
				return Connection.FIRE_MERCENARY;
			}
		}
		else
		{
			if(GUI.Button(new Rect(x+width-150,y+height-40+10,150,40),Text.mercText[8]) && active)
			{
				// Preparing charges diff before it returns PREP_MERCENARY; firing returns its code
				// without spending.
				if(GameCore.spendCash(diff,Text.mercText[9]))
				{
					return Connection.PREP_MERCENARY;
				}
			}
		}
		
		GameCore.setFont(12);
		GUI.Label(new Rect(x+20,y+iconSize+5,width-150-5,height-iconSize-5),ShipDesign.calculateName(merc.mercShipDesign)+" x "+numShips);
		
		return -1;
	}

	/// <summary>
	/// Below level 8, shows only an info box. Otherwise it draws the hired mercenaries in two
	/// columns, applies at most one clicked action after the loop, then shows either the search
	/// form or the offered hires, then a footer text. y returns the position below the drawn
	/// content.
	/// </summary>
	public void RenderMercs(float yIn, out float y, bool active)
	{
		y = yIn;

		int numMercs = UserPlayer.MERCENARIES.Count+1;
		if(numMercs > 8)
			numMercs = 8;
			
		float x = 0;

		float width = GameCore.originalWidth - GameCore.navigationBarWidth()-25-32;
		int height = MERC_DISPLAY_HEIGHT;
		GUI.skin.label.alignment = TextAnchor.UpperRight;

		x = 0;

		float mercWid = width/2;

		if(UserPlayer.LEVEL < 8)
		{
			GUI.skin.customStyles[3].alignment = TextAnchor.MiddleCenter;
			float heig = GUI.skin.customStyles[3].CalcHeight(new GUIContent(Text.mercText[10]),width);
			GUI.Box(new Rect(x,y,width,heig),Text.mercText[10],GUI.skin.customStyles[3]);
			y += heig;
		}
		else
		{
			//Render out mercenaries
			int action = -1;
			MercDataClient selectedM = null;

			foreach(MercDataClient m in UserPlayer.MERCENARIES)
			{

				int result = drawMercenary(x,y,m,active);
				if(result != -1)
				{
					action = result;
					selectedM = m;
				}
				
				// Two columns, with a 130-pixel row step: the 120-pixel card plus a 10-pixel gap.
				if(x == 0)
				{
					x += mercWid;
				}
				else
				{
					x = 0;
					y+=130;
				}
			}

			// Removal waits until after the loop because changing the list inside foreach would
			// throw. The last clicked mercenary wins.
			if(selectedM != null)
			{
				if(action == Connection.FIRE_MERCENARY)
				{
					UserPlayer.MERCENARIES.Remove(selectedM);
				}
				GameCore.inst.networkView.RPC("UpdatePlayer",GameCore.inst.sendMode,action,selectedM.id.ToString());
			}

			if(x > 0)
			{
				x = 0;
				y+=130;
			}


			y+=5;

			//Render show hire mercenaries
			if(UserPlayer.MERCENARIES.Count < 8)
			{
				if(NewMercPage.newHires == null)
				{
					GameCore.setFont(20);

					// Example of the clamping on click: credits 500, min 1000, max 0 become max
					// 500, min 500, then min 1000 and max 1000.
					if(max == 0)
					{
						max = UserPlayer.Credits;
					}
					
					if( RequestManager.B(new Rect(x,y,mercWid,height),Text.mercText[11])&& active)
					{

						RequestManager.waiting = true;
						// Clamping order: max is capped at credits, min is pulled down to max,
						// then both are raised to at least 1000.
						if(max > UserPlayer.Credits)
							max = UserPlayer.Credits;
						
						if(min > max)
							min = max;
						
						if(min < 1000)
							min = 1000;
						
						if(max < 1000)
							max = 1000;

							GameCore.inst.networkView.RPC("GetMercenaries",GameCore.inst.sendMode,min.ToString(),max.ToString());
					}
					GUI.skin.customStyles[3].alignment = TextAnchor.MiddleCenter;
					GUI.Box(new Rect(x+mercWid,y,100,height/2),Text.MinMerc,GUI.skin.customStyles[3]);
					// The fields write min and max back every frame they parse; unparsable text
					// keeps the old value.
					string thresh = GUI.TextField(new Rect(x+mercWid + 100,y,mercWid-100,height/2),""+min);
					long parsed = 0;
					if(long.TryParse(thresh,out parsed))
					{
						min = parsed;
					}
					GUI.Box(new Rect(x+mercWid,y+height/2,100,height/2),Text.MaxMerc,GUI.skin.customStyles[3]);
					thresh = GUI.TextField(new Rect(x+mercWid + 100,y+height/2,mercWid-100,height/2),""+max);
					
					if(long.TryParse(thresh,out parsed))
					{
						max = parsed;
					}
					y+=height*2;
				}
				else
				{
					foreach(MercDataClient m in NewMercPage.newHires)
					{
						GameCore.setFont(20);
						
						
						Color col = new Color(0.25f,1,0.25f,1);
						GUI.color = col;
						GUI.Box(new Rect(x,y,mercWid,height),string.Empty);
						int icon = m.icon;
						GUI.Box(new Rect(x+2.5f,y+2.5f,70,70),string.Empty,GUI.skin.customStyles[3]);
						GUI.color = Color.white;
						GUI.DrawTextureWithTexCoords(new Rect(x+2.5f+6,y+2.5f+6,70-12,70-12),GameCore.inst.tex,new Rect(0.005f+0.25f*(icon/4),0.005f+0.25f*(icon%4),0.24f,0.24f));
						
						if(GUI.Button(new Rect(x+mercWid-150,y+50,150,height/2),Text.HIRE)&& active)
						{
							if(GameCore.spendCash(m.hireCost,Text.mercText[12]))
							{
								// Returns right after removing from the list being iterated, so
								// nothing more is drawn this frame and y stays where this card
								// began.
								NewMercPage.newHires.Remove(m);
								GameCore.inst.networkView.RPC("UpdatePlayer",GameCore.inst.sendMode,Connection.HIRE_PLAYER,m.id.ToString());
								return;
							}
						}

						GUI.skin.label.normal.textColor = Color.white;
						GUI.skin.label.alignment = TextAnchor.MiddleLeft;
						GUI.Label(new Rect(x+80,y+20,200,48),Text.mercText[13]);
						GUI.skin.label.alignment = TextAnchor.UpperLeft;
						GameCore.drawCashCost(x + 170,y+32,m.hireCost);
						
						GUI.color = Color.white;
						GUI.skin.label.normal.textColor = Color.white;
						GUI.Label(new Rect(x+75,y+8,mercWid,height),m.name);
						
						int cnt = FleetComponentClient.getComponent(m.mercCard).numShips();
						
						GameCore.setFont(10);
						GUI.Label(new Rect(x+10+70,y+52,138,height),ShipDesign.calculateName(m.mercShipDesign)+" x "+cnt);
					
						if(x == 0)
						{
							x += mercWid;
						}
						else
						{
							x = 0;
							// Rows of offered hires step by height/2+50, which is 110 pixels.
							y+=(height/2+50);
						}
					}		
				}
			}
			
			// Closes a partly filled last row before the footer.
			if(x > 0)
			{
				x = 0;
				y+=(height/2+50);
			}
			y+=5;

			GameCore.setFont(20);
			GUI.skin.label.alignment = TextAnchor.UpperLeft;

			float heig = GUI.skin.label.CalcHeight(new GUIContent(Text.mercText[14]),width-20);
			GUI.Label(new Rect(x+10,y,width-20,heig),Text.mercText[14]);
			y+=heig;
		}

	}
}
