// Stand-in for the game server (not rebuilt): in process, with sample data in data/*.json. On connect it
// sends the player record, the configuration and a few chat lines and awards; it answers only what the
// client waits on or shows, and applies no game rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

namespace Server
{
	public class GameServer : uLink.IServerHandler
	{
		public static JsonNode Load(string file)
		{
			using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(file))
				return JsonNode.Parse(s);
		}

		public JsonNode player = Load("player.json");
		public JsonNode config = Load("configuration.json");
		public JsonNode world = Load("world.json");
		System.Random draw = new System.Random(7);

		static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

		public void Listen(int port) { uLink.Network.InitializeServer(port, this); }

		public void OnPlayerConnected()
		{
			// Times in the data are seconds from now.
			JsonNode record = player.DeepClone();
			record["LevelUpTime"] = Now + (long)record["LevelUpTime"];
			foreach (JsonNode merc in record["MERCENARIES"].AsArray())
				merc["lastTimeUsed"] = Now + (long)merc["lastTimeUsed"];
			uLink.Network.SendToClient("ReceivePlayer", record.ToJsonString());
			uLink.Network.SendToClient("ReceiveConfiguration", config["weapons"].ToJsonString(), config["chassis"].ToJsonString(),
				config["costs"].ToJsonString(), config["resourceLevels"].ToJsonString(), config["cards"].ToJsonString());
			foreach (JsonNode c in world["chat"].AsArray())
				uLink.Network.SendToClient("ReceiveChat", (string)c["sender"], (int)c["rank"], (string)c["message"]);
			foreach (JsonNode a in world["awards"].AsArray())
				uLink.Network.SendToClient("ReceiveAward", (int)a["id"], (string)a["name"], (string)a["val"]);
		}

		public void OnRPC(string name, object[] args)
		{
			switch (name)
			{
				case "GetMercenaries":
					// The sample hires whose price lies in the asked range.
					long min = long.Parse((string)args[0]), max = long.Parse((string)args[1]);
					JsonArray hires = new JsonArray();
					foreach (JsonNode h in world["hires"].AsArray())
						if ((long)h["hireCost"] >= min && (long)h["hireCost"] <= max)
							hires.Add(h.DeepClone());
					uLink.Network.SendToClient("ReceiveMercenaries", hires.ToJsonString());
					break;
				case "GetMoreCards":
					// Cards drawn from the configured cards the player's level allows; packs 1-4 add a bonus card.
					List<int> cards = new List<int>();
					for (int i = 0; i < 3 + (int)args[0]; i++)
						cards.Add(DrawCard() * 32 + draw.Next(0, 2));
					uLink.Network.SendToClient("ReceiveNewCards", JsonSerializer.Serialize(cards), (int)args[0] > 0 ? DrawCard() * 32 + 2 : -1);
					break;
				case "BuyBonusCard":
					uLink.Network.SendToClient("ReceiveNewCards", JsonSerializer.Serialize(new int[] { (int)args[0] }), -1);
					break;
				case "StartNPCBattle":
				case "RetailiateAgainstPlayerCosted":
					uLink.Network.SendToClient("ReceiveBattle", world["opponent"].ToJsonString());
					break;
				case "UpgradeItem":
				case "UpgradeItemWithDM":
				case "UpgradeLevel":
				case "UpdatePlayer":
					// The client may ask again once this arrives.
					uLink.Network.SendToClient("RequestDone");
					break;
			}
		}

		int DrawCard()
		{
			List<int> allowed = new List<int>();
			foreach (JsonNode c in config["cards"].AsArray())
				if ((int)c["componentLevel"] <= (int)player["LEVEL"])
					allowed.Add((int)c["id"]);
			return allowed[draw.Next(allowed.Count)];
		}
	}
}
