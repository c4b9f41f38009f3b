using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The client's core: design resolution and scaling, number and time formatting, spending, name
/// packing, the connection to the server and the receivers for what the server sends.
/// </summary>
public class GameCore : uLink.MonoBehaviour
{
	public static GameCore inst;

	public static int originalWidth = 1024;
	public static int originalHeight = 768;

	public static uLink.RPCMode SendMode = uLink.RPCMode.Server;

	public static bool canRateApp = true;
	public static bool canViewChat = true;
	public static bool allowFacebook = true;
	public static Color primaryColour = new Color(0.48f, 0.78f, 0.94f);
	public static Color secondaryColour = new Color(0.97f, 0.53f, 0.27f);

	public GUISkin skin;
	public Texture[] mainIcons;
	public Texture darkMatterTex;
	public Texture cashTex;
	public Texture tex;
	public int playerRegistrationType = 1;

	// Where the game server answers; set per machine.
	public string serverHost = "localhost";
	public int serverPort = 7100;

	List<int> newCards;
	int bonusCard = -1;
	List<int> newsIds = new List<int>();

	public uLink.RPCMode sendMode { get { return SendMode; } }

	/// <summary>
	/// Screen size over design size.
	/// </summary>
	public static Vector3 guiScaling { get { return new Vector3(Screen.width/(float)originalWidth, Screen.height/(float)originalHeight, 1); } }

	public static long TimeNowCLIENT { get { return System.DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

	public static int navigationBarWidth()
	{
		return 100;
	}

	public static int baseBarHeight()
	{
		return 50;
	}

	void Awake()
	{
		inst = this;
		DontDestroyOnLoad(gameObject);
		Text.Apply(Application.systemLanguage);
	}

	void Start()
	{
		uLink.Network.Connect(serverHost, serverPort);
	}

	public static void setFont(int size)
	{
		GUISkin s = GUI.skin;
		s.label.fontSize = size;
		s.button.fontSize = size;
		s.box.fontSize = size;
		s.textField.fontSize = size;
		foreach(GUIStyle style in s.customStyles)
			style.fontSize = size;
	}

	/// <summary>
	/// Shortens a number with the largest unit of Text.numberUnits (thousand, ten thousand, million,
	/// hundred million) that fits: 25000 gives "2.5" and the ten-thousand unit.
	/// </summary>
	public static string normaliseValue(long value)
	{
		long[] steps = new long[] { 1000L, 10000L, 1000000L, 100000000L };
		for(int i=steps.Length-1;i>=0;i--)
		{
			if(System.Math.Abs(value) >= steps[i])
				return (value/(double)steps[i]).ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + Text.numberUnits[i];
		}
		return value.ToString();
	}

	public static string normaliseValueLong(long value)
	{
		return normaliseValue(value);
	}

	/// <summary>
	/// A duration as one of Text.timeStrings 4-13 (under five minutes up to seven hours), or entry 3
	/// (about eight hours) beyond that.
	/// </summary>
	public static string GetTimeString(float seconds)
	{
		float[] limits = new float[] { 300, 600, 1800, 3600, 7200, 10800, 14400, 18000, 21600, 25200 };
		for(int i=0;i<limits.Length;i++)
		{
			if(seconds <= limits[i])
				return Text.timeStrings[4 + i];
		}
		return Text.timeStrings[3];
	}

	public static string getResourceName(int i)
	{
		return Text.resourceNames[i];
	}

	/// <summary>
	/// The game's name words; a packed name holds each as one character.
	/// </summary>
	static List<string> NameWords()
	{
		List<string> words = new List<string>();
		words.AddRange(Text.cNames);
		words.AddRange(Text.eNames);
		words.Add(Text.ofThe);
		words.Add(Text.LEGENDARY);
		words.Add(Text.ELITE);
		words.Add(Text.ARMOURED);
		return words;
	}

	const char WORD = '\uE000';
	const char ESCAPE = '\uE0FF';

	/// <summary>
	/// Replaces each name word with one private-use character (the longest word first); a
	/// private-use character typed by the player is escaped, so UnpackName always gives the name back.
	/// </summary>
	public static string PackName(string name)
	{
		List<string> words = NameWords();
		StringBuilder packed = new StringBuilder();
		int i = 0;
		while(i < name.Length)
		{
			if(name[i] >= WORD && name[i] <= ESCAPE)
			{
				packed.Append(ESCAPE).Append(name[i]);
				i++;
				continue;
			}
			int best = -1;
			for(int w=0;w<words.Count;w++)
			{
				if(words[w].Length > 1 && string.CompareOrdinal(name, i, words[w], 0, words[w].Length) == 0 && (best == -1 || words[w].Length > words[best].Length))
					best = w;
			}
			if(best == -1)
			{
				packed.Append(name[i]);
				i++;
			}
			else
			{
				packed.Append((char)(WORD + best));
				i += words[best].Length;
			}
		}
		return packed.ToString();
	}

	public static string UnpackName(string packed)
	{
		List<string> words = NameWords();
		StringBuilder name = new StringBuilder();
		for(int i=0;i<packed.Length;i++)
		{
			char c = packed[i];
			if(c == ESCAPE && i+1 < packed.Length)
				name.Append(packed[++i]);
			else if(c >= WORD && c < WORD + words.Count)
				name.Append(words[c - WORD]);
			else
				name.Append(c);
		}
		return name.ToString();
	}

	public static bool spendCash(long amount, string what)
	{
		return spendCashAndDarkMatter(amount, 0, what);
	}

	public static bool spendDarkMatter(int amount, string what)
	{
		return spendCashAndDarkMatter(0, amount, what);
	}

	/// <summary>
	/// Takes both amounts when the player holds both; otherwise takes nothing and opens the buy
	/// popup naming what was wanted and how much is missing.
	/// </summary>
	public static bool spendCashAndDarkMatter(long cash, int darkMatter, string what)
	{
		PlayerDataClient player = UserPlayer.getInstance();
		if(player.Credits >= cash && player.DarkMatter >= darkMatter)
		{
			player.Credits -= cash;
			player.DarkMatter -= darkMatter;
			return true;
		}
		string message = what;
		if(player.Credits < cash)
			message += Text.shopWords[1] + normaliseValue(cash - player.Credits) + Text.shopWords[3];
		if(player.DarkMatter < darkMatter)
			message += Text.shopWords[2] + (darkMatter - player.DarkMatter) + Text.shopWords[4];
		BuyPopup.Show(message);
		return false;
	}

	public static void getSpecialPurchase()
	{
		BuyPopup.Show(Text.shopWords[0]);
	}

	public static void drawCashCost(float x, float y, long cost)
	{
		GUI.DrawTexture(new Rect(x - 28, y, 24, 24), inst.cashTex);
		GUI.Label(new Rect(x, y, 120, 28), normaliseValue(cost));
	}

	public void drawCashCostSmall(float x, float y, long cost)
	{
		GUI.DrawTexture(new Rect(x, y + 4, 16, 16), cashTex);
		GUI.Label(new Rect(x + 18, y, 80, 24), normaliseValue(cost));
	}

	public void drawDarkMatterCost(float x, float y, int cost)
	{
		GUI.DrawTexture(new Rect(x, y, 32, 32), darkMatterTex);
		GUI.Label(new Rect(x + 34, y, 40, 32), "" + cost);
	}

	public void clearNewsIds()
	{
		newsIds.Clear();
	}

	/// <summary>
	/// One news tile: types 0-2 (raid, challenge, retreat) use the pairs of Text.newsText starting at
	/// type*2, the first of each pair when the news names a player.
	/// </summary>
	public void drawNewsReport(float x, float y, NewsEventClient news)
	{
		newsIds.Add(news.id);
		bool named = news.playerName != null && news.playerName.Length > 0;
		string text = named ? UnpackName(news.playerName) + Text.newsText[news.type*2] : Text.newsText[news.type*2 + 1];
		if(news.val > 0)
			text += normaliseValue(news.val);
		GUI.Box(new Rect(x, y, 380, 60), text, skin.customStyles[3]);
	}

	/// <summary>
	/// A portrait from the 4x4 atlas tex: column icon/4, row icon%4.
	/// </summary>
	public void DrawCharacterImage(int x, float y, int w, int h, int icon)
	{
		GUI.DrawTextureWithTexCoords(new Rect(x, y, w, h), tex, new Rect(0.005f+0.25f*(icon/4), 0.005f+0.25f*(icon%4), 0.24f, 0.24f));
	}

	public List<int> getNewCards()
	{
		return newCards;
	}

	public int getBonusCard()
	{
		return bonusCard;
	}

	public void ClearNewCards()
	{
		newCards = null;
		bonusCard = -1;
	}

	static JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };

	// Receivers for what the server sends.

	void ReceivePlayer(string record)
	{
		UserPlayer.playerData = JsonSerializer.Deserialize<PlayerDataClient>(record, json);
		TutorialRenderer.tutorialState = UserPlayer.playerData.tutorialState;
	}

	/// <summary>
	/// One field of the record that the server changed; the rest stays as the client holds it.
	/// </summary>
	void ReceivePlayerField(string field, string value)
	{
		System.Reflection.FieldInfo f = typeof(PlayerDataClient).GetField(field);
		f.SetValue(UserPlayer.playerData, JsonSerializer.Deserialize(value, f.FieldType, json));
		if(field == "cards" || field == "FleetSizeRaw" || field == "MaxCardsRaw")
			refreshDecks();
	}

	static void refreshDecks()
	{
		foreach(Object o in FindObjectsOfType(typeof(FleetCore)))
			((FleetCore)o).refreshDeck();
	}

	void ReceiveConfiguration(string weapons, string chassis, string costs, string resourceLevels, string cards)
	{
		ConfigurationClient.weaponDat = JsonSerializer.Deserialize<WeaponDataClient[]>(weapons, json);
		ConfigurationClient.chassisDat = JsonSerializer.Deserialize<ChassisDataClient[]>(chassis, json);
		ConfigurationClient.costs = JsonSerializer.Deserialize<long[]>(costs, json);
		ConfigurationClient.resourceLevels = JsonSerializer.Deserialize<int[][]>(resourceLevels, json);
		FleetComponentClient.components = JsonSerializer.Deserialize<List<FleetComponentClient>>(cards, json);
	}

	void ReceiveMercenaries(string hires)
	{
		NewMercPage.newHires = JsonSerializer.Deserialize<List<MercDataClient>>(hires, json);
		RequestManager.waiting = false;
	}

	/// <summary>
	/// New cards join the library at once; the fleet screen shows them until they are cleared.
	/// </summary>
	void ReceiveNewCards(string cards, int bonus)
	{
		newCards = JsonSerializer.Deserialize<List<int>>(cards, json);
		bonusCard = bonus;
		List<int> library = new List<int>(UserPlayer.playerData.cards);
		library.AddRange(newCards);
		UserPlayer.playerData.cards = library.ToArray();
		refreshDecks();
	}

	void ReceiveChat(string sender, int rank, string message)
	{
		ChatHandler.GetChatMessage(sender, rank, message);
	}

	void ReceiveAward(int awardId, string name, string val)
	{
		ChatHandler.GetAwardMessage(awardId, name, val);
	}

	void ReceiveBattle(string opponent)
	{
		BattleArena.opponent = JsonSerializer.Deserialize<TargetDataClient>(opponent, json);
		Application.LoadLevel("Battle");
	}

	void RequestDone()
	{
		RequestManager.waiting = false;
	}
}
