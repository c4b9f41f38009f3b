// Stand-in for the game server (not rebuilt): in process, with sample data in data/*.json. On connect it
// sends the player record, the configuration and a few chat lines and awards; it answers only what the
// client waits on or shows. A change the client leaves to the server is made in its own copy of the
// record and the changed field is sent back; it checks nothing, charges nothing and keeps no timers.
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
		// The record as sent on connect, kept up to date with the changes made here.
		public JsonNode record;
		System.Random draw = new System.Random(7);

		static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

		public void Listen(int port) { uLink.Network.InitializeServer(port, this); }

		public void OnPlayerConnected()
		{
			// Times in the data are seconds from now.
			record = player.DeepClone();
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
					// The free cards are three; packs 1-4 are five, packs 2-4 of level 20, 30 and 40 or more,
					// and add a bonus card.
					int pack = (int)args[0], minLevel = pack >= 2 ? pack * 10 : 0;
					List<int> cards = new List<int>();
					for (int i = 0; i < (pack == 0 ? 3 : 5); i++)
						cards.Add(DrawCard(minLevel) * 32 + draw.Next(0, 2));
					Deal(cards);
					uLink.Network.SendToClient("ReceiveNewCards", JsonSerializer.Serialize(cards), pack > 0 ? DrawCard(minLevel) * 32 + 2 : -1);
					break;
				case "BuyBonusCard":
					Deal(new List<int> { (int)args[0] });
					uLink.Network.SendToClient("ReceiveNewCards", JsonSerializer.Serialize(new int[] { (int)args[0] }), -1);
					break;
				case "UseUpgradeToken":
					// The card takes the style the fleet screen previews: two up, and 5 or more is the top style 7.
					int card = (int)args[0], style = card % 8 + 2 >= 5 ? 7 : card % 8 + 2;
					JsonArray library = record["cards"].AsArray();
					for (int i = 0; i < library.Count; i++)
						if (((int)library[i] & ~(3 << 3)) == (card & ~(3 << 3)))
						{
							library[i] = (int)library[i] - card % 8 + style;
							break;
						}
					record["HasUpgradeToken"] = false;
					Send("cards");
					Send("HasUpgradeToken");
					break;
				case "StartNPCBattle":
				case "RetailiateAgainstPlayerCosted":
					uLink.Network.SendToClient("ReceiveBattle", world["opponent"].ToJsonString());
					break;
				case "UpgradeItem":
				case "UpgradeItemWithDM":
				case "UpgradeLevel":
					Change(args);
					// The client may ask again once this arrives.
					uLink.Network.SendToClient("RequestDone");
					break;
				case "UpdatePlayer":
					ChangeMercenaries((int)args[0], long.Parse((string)args[1]));
					uLink.Network.SendToClient("RequestDone");
					break;
			}
		}

		// Exactly the change an upgrade request names: (kind, index) or (kind, id, field, level).
		void Change(object[] args)
		{
			int kind = (int)args[0], index = (int)args[1];
			if (kind == ServerUpgradeHandler.FLEET_SIZE || kind == ServerUpgradeHandler.LIBRARY_SIZE)
			{
				string field = kind == ServerUpgradeHandler.FLEET_SIZE ? "FleetSizeRaw" : "MaxCardsRaw";
				record[field] = index + 1;
				Send(field);
			}
			else if (kind == ServerUpgradeHandler.UNLOCK_DESIGN || kind == ServerUpgradeHandler.UNLOCK_WEAPON)
			{
				string field = kind == ServerUpgradeHandler.UNLOCK_DESIGN ? "CHASSIS" : "WEAPONS";
				record[field][index] = true;
				Send(field);
			}
			else if (kind == ServerUpgradeHandler.UPGRADE_CHASSIS || kind == ServerUpgradeHandler.UPGRADE_WEAPON)
			{
				string field = kind == ServerUpgradeHandler.UPGRADE_CHASSIS ? "chassisLevels" : "weaponLevels";
				if (record[field][index] == null)
					record[field][index] = kind == ServerUpgradeHandler.UPGRADE_CHASSIS ? new JsonArray(0, 0, 0, 0) : new JsonArray(0, 0);
				record[field][index][(int)args[2]] = (int)args[3] + 1;
				Send(field);
			}
			else if (kind == ServerUpgradeHandler.DELETE_FROM_LIB)
			{
				record["cards"].AsArray().RemoveAt(index);
				Send("cards");
			}
		}

		void ChangeMercenaries(int action, long id)
		{
			JsonArray mercs = record["MERCENARIES"].AsArray();
			if (action == Connection.HIRE_PLAYER)
			{
				foreach (JsonNode h in world["hires"].AsArray())
					if ((long)h["id"] == id)
						mercs.Add(h.DeepClone());
			}
			else
				foreach (JsonNode m in mercs)
					if ((long)m["id"] == id)
					{
						if (action == Connection.PREP_MERCENARY)
							m["lastTimeUsed"] = Now;
						else
							mercs.Remove(m);
						break;
					}
			Send("MERCENARIES");
		}

		void Deal(List<int> cards)
		{
			foreach (int c in cards)
				record["cards"].AsArray().Add(c);
		}

		// One changed field of the record, to the client.
		void Send(string field)
		{
			uLink.Network.SendToClient("ReceivePlayerField", field, record[field].ToJsonString());
		}

		int DrawCard(int minLevel)
		{
			List<int> allowed = new List<int>();
			foreach (JsonNode c in config["cards"].AsArray())
				if ((int)c["componentLevel"] >= minLevel && (int)c["componentLevel"] <= (int)record["LEVEL"])
					allowed.Add((int)c["id"]);
			return allowed[draw.Next(allowed.Count)];
		}
	}
}
