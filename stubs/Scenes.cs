// Stand-in for the Unity scenes and prefabs (not written as Unity files): the objects each scene
// holds, their inspector fields, blank placeholder art, one placeholder prefab per chassis (with its
// slots) and per weapon (with its bolt). Shared by the host and the tests.
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public static class Scenes
{
	public static readonly string[] Names = { "Intro", "Home", "Fleet", "Armoury", "LevelUp", "Battle", "NamePacker" };
	public static Server.GameServer server;
	static JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };

	static Texture Tex(string name) { return new Texture(name, 64, 64); }

	static Texture[] Texes(string name, int count)
	{
		Texture[] t = new Texture[count];
		for (int i = 0; i < count; i++)
			t[i] = Tex(name + i);
		return t;
	}

	static GUISkin Skin(int customStyles) { return new GUISkin(customStyles); }

	/// <summary>Clears every object and the state a previous run left, as a fresh start of the game does.</summary>
	public static void Reset()
	{
		foreach (GameObject go in new List<GameObject>(GameObject.live))
			Object.Destroy(go);
		GameCore.inst = null;
		Gfx.inst = null;
		BattleArena.inst = null;
		UserPlayer.playerData = null;
		TutorialRenderer.tutorialState = 0;
		BuyPopup.open = false;
		BuyPopup.message = null;
		RequestManager.waiting = false;
		ChatHandler.chatOpen = false;
		ShipDesign.currentDesign = 0;
		ShipDesign.selectedWep = null;
		NewMercPage.newHires = null;
		Time.timeSinceLevelLoad = 0;
		uLink.Network.connected = false;
		Engine.log.Clear();
		Application.sceneBuilder = Build;
		server = new Server.GameServer();
		server.Listen(7100);
	}

	/// <summary>Starts the game on a scene: the core connects and receives the player, then the scene is built.</summary>
	/// <param name="sets">"FIELD=JSON" changes to the server's sample player record before it is sent.</param>
	public static void Start(string scene, params string[] sets)
	{
		Reset();
		foreach (string set in sets)
			server.player[set.Substring(0, set.IndexOf('='))] = JsonNode.Parse(set.Substring(set.IndexOf('=') + 1));
		BuildCore();
		for (int i = 0; i < 10 && (UserPlayer.playerData == null || ConfigurationClient.weaponDat == null); i++)
			Engine.Frame();
		if (scene == "Battle")
		{
			// As the intro's last step does: the server's answer loads the battle scene.
			GameCore.inst.networkView.RPC("StartNPCBattle", GameCore.inst.sendMode, 0);
			for (int i = 0; i < uLink.Network.latency; i++)
				Engine.Frame();
		}
		else
			Build(scene);
	}

	// A press at a point in GUI (design) coordinates, on the next frame.
	public static void Click(float x, float y)
	{
		Vector3 s = GameCore.guiScaling;
		Engine.Press(new Vector3(x * s.x, Screen.height - y * s.y, 0));
	}

	public static void Hold(float x, float y)
	{
		Vector3 s = GameCore.guiScaling;
		Engine.Hold(new Vector3(x * s.x, Screen.height - y * s.y, 0));
	}

	static void BuildCore()
	{
		GameObject core = new GameObject("Core");
		GameCore gc = core.AddComponent<GameCore>();
		gc.skin = Skin(16);
		gc.mainIcons = Texes("icon", 30);
		gc.darkMatterTex = Tex("darkMatter");
		gc.cashTex = Tex("cash");
		gc.tex = Tex("characters");
		Gfx gfx = core.AddComponent<Gfx>();
		gfx.cardTextures = Texes("card", 68);
		gfx.extraCardTex = Texes("extra", 6);
		gfx.pigs = Texes("pig", 14);
		gfx.weaponTex = Tex("weapons");
		gfx.healthBarsTex = Tex("healthBars");
		gfx.updateTex = Tex("update");
		gfx.rankStar = Tex("star");
		gfx.audioSource = core.AddComponent<AudioSource>();
		gfx.speedUp = new AudioClip("SpeedUp");
		gfx.speedDown = new AudioClip("SpeedDown");
		gfx.selectMenu = new AudioClip("SelectMenu");
		gfx.selectCard = new AudioClip("SelectCard");
		gfx.selectHex = new AudioClip("SelectHex");
		gfx.equipWeapon = new AudioClip("EquipWeapon");
		gfx.unequipModule = new AudioClip("UnequipModule");
		core.AddComponent<BuyPopup>();
		core.AddComponent<TutorialRenderer>();
		JsonNode config = server.config;
		gfx.weapons = WeaponPrefabs(config["weapons"].AsArray());
		gfx.chassies = ChassisPrefabs(JsonSerializer.Deserialize<ChassisDataClient[]>(config["chassis"].ToJsonString(), json));
	}

	static Weapon[] WeaponPrefabs(JsonArray data)
	{
		Weapon[] prefabs = new Weapon[data.Count];
		foreach (JsonNode node in data)
		{
			WeaponDataClient d = JsonSerializer.Deserialize<WeaponDataClient>(node.ToJsonString(), json);
			GameObject shot = new GameObject("Bolt-" + d.weaponName);
			Bolt bolt = shot.AddComponent<Bolt>();
			if ((bool)node["boltShielded"])
				bolt.shielded = Tex("shieldHit");
			shot.AddComponent<MoveForwards>().speed = 60;
			shot.MakeAsset();
			GameObject go = new GameObject("Weapon-" + d.weaponName);
			Weapon w = go.AddComponent<Weapon>();
			w.id = d.id;
			w.levelRequired = d.levelRequired;
			w.prefix = d.prefix;
			w.weaponName = d.weaponName;
			w.size = d.size;
			w.ammo = d.ammo;
			w.defencive = d.defencive;
			w.fireRate = d.fireRate;
			w.bolt = bolt;
			go.MakeAsset();
			prefabs[d.id] = w;
		}
		return prefabs;
	}

	static Chassis[] ChassisPrefabs(ChassisDataClient[] data)
	{
		Chassis[] prefabs = new Chassis[data.Length];
		foreach (ChassisDataClient d in data)
		{
			GameObject go = new GameObject("Chassis-" + d.chassisName);
			Chassis c = go.AddComponent<Chassis>();
			c.id = d.id;
			c.levelRequired = d.levelRequired;
			c.chassisName = d.chassisName;
			c.isUpgrade = d.isUpgrade;
			c.footPrint = d.footPrint;
			c.speed = d.speed;
			c.shipTex = new Texture2D("ship" + d.id, 96, 48 + 8 * (d.id % 6));
			Slot[] slots = new Slot[d.slots.Length];
			int modules = 0;
			for (int i = 0; i < d.slots.Length; i++)
			{
				GameObject so = new GameObject("Slot" + i);
				so.transform.parent = go.transform;
				so.transform.localPosition = new Vector3(i % 2 == 0 ? -1 : 1, 0, i);
				slots[i] = so.AddComponent<Slot>();
				slots[i].size = d.slots[i];
				slots[i].rank = d.slotRanks[i];
				if (d.slots[i] == 5)
					slots[i].module = modules++;
			}
			for (int i = 0; i < slots.Length; i++)
				if (d.linked[i] >= 0)
					slots[i].linked = slots[d.linked[i]];
			go.MakeAsset();
			prefabs[d.id] = c;
		}
		return prefabs;
	}

	static Camera NewCamera(string name)
	{
		return new GameObject(name).AddComponent<Camera>();
	}

	static Transform Pose(string name, float x, float y, float z)
	{
		Transform t = new GameObject(name).transform;
		t.position = new Vector3(x, y, z);
		return t;
	}

	/// <summary>Builds the objects of one scene (as Unity loads a scene file).</summary>
	public static void Build(string scene)
	{
		// Unlike Unity loading a scene in single mode, building a scene here destroys none of the
		// objects that are already live. Start clears them first through Reset.
		GameObject go = new GameObject(scene);
		switch (scene)
		{
			case "Intro":
				Intro intro = go.AddComponent<Intro>();
				intro.skin = Skin(4);
				intro.cam = NewCamera("IntroCamera");
				intro.pigPosition = Pose("Pig", 0, 2, -5);
				intro.captainPosition = Pose("Captain", 4, 2, -5);
				intro.twillyPosition = Pose("Twilly", -4, 2, -5);
				intro.snailPosition = Pose("Snail", 0, 10, 40);
				intro.externPosition = Pose("Extern", 0, 30, -60);
				intro.scientistAnims = new MeshRenderer[3];
				for (int i = 0; i < 3; i++)
					intro.scientistAnims[i] = new GameObject("Scientist" + i).AddComponent<MeshRenderer>();
				break;
			case "Home":
				go.AddComponent<HomeSystem>().cam = NewCamera("HomeCamera");
				break;
			case "Fleet":
				go.AddComponent<FleetCore>().cam = NewCamera("FleetCamera");
				break;
			case "Armoury":
				ShipDesign design = go.AddComponent<ShipDesign>();
				design.cam = NewCamera("ArmouryCamera");
				Transform pivot = Pose("CameraPivot", 0, 0, 0);
				design.camPos = Pose("CameraPosition", 0, 5, -20);
				design.camPos.parent = pivot;
				design.cam.transform.parent = design.camPos;
				design.shipCenter = Pose("ShipCenter", 0, 0, 0);
				design.ranges = new int[17];
				for (int i = 0; i < 17; i++)
					design.ranges[i] = 15 + i * 2;
				break;
			case "LevelUp":
				LevelupPopup popup = go.AddComponent<LevelupPopup>();
				popup.glow = Tex("glow");
				popup.isNewLevel = true;
				popup.debug = true;
				break;
			case "Battle":
				BattleArena arena = go.AddComponent<BattleArena>();
				arena.cam = NewCamera("BattleCamera");
				arena.myFleet = Pose("MyFleet", 0, 0, 0);
				arena.theirFleet = Pose("TheirFleet", 150, 0, 0);
				arena.arenaCamera = arena.cam.gameObject.AddComponent<BattleArenaCamera>();
				arena.arenaCamera.myFleet = arena.myFleet;
				arena.arenaCamera.theirFleet = arena.theirFleet;
				arena.arenaCamera.enabled = false;
				break;
			case "NamePacker":
				go.AddComponent<NamePacker>().font = new Font();
				break;
			default:
				Debug.Log("No scene named " + scene);
				break;
		}
	}
}
