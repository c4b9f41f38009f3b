// Stand-in for the uLink networking library (not rebuilt): one in-process connection. An RPC sent by
// the client prints `RPC name(args)` and is handed to the server stand-in; calls from the server are
// delivered after `latency` frames to the client object that has a method of that name, as uLink delivers RPCs.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace uLink
{
	public enum RPCMode { Server, Others, All }

	// What a server answering on this machine implements.
	public interface IServerHandler
	{
		void OnPlayerConnected();
		void OnRPC(string name, object[] args);
	}

	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		NetworkView view;

		public NetworkView networkView
		{
			get
			{
				if (view == null)
					view = new NetworkView();
				return view;
			}
		}
	}

	public class NetworkView
	{
		public void RPC(string name, RPCMode mode, params object[] args)
		{
			List<string> shown = new List<string>();
			foreach (object a in args)
				shown.Add(Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture));
			Engine.Print("RPC " + name + "(" + string.Join(", ", shown) + ")");
			if (Network.connected)
				Network.handler.OnRPC(name, args);
		}
	}

	public static class Network
	{
		static Dictionary<int, IServerHandler> servers = new Dictionary<int, IServerHandler>();
		static List<KeyValuePair<string, object[]>> inbox = new List<KeyValuePair<string, object[]>>();
		static List<int> due = new List<int>();
		// Frames a call from the server takes to arrive.
		public static int latency = 2;
		internal static IServerHandler handler;
		public static bool connected;

		static Network() { Engine.beforeFrame += Deliver; }

		public static void InitializeServer(int port, IServerHandler server) { servers[port] = server; }

		public static bool Connect(string host, int port)
		{
			connected = false;
			inbox.Clear();
			due.Clear();
			bool local = host == "localhost" || host.StartsWith("127.") || host == "::1";
			if (!local || !servers.TryGetValue(port, out handler))
			{
				Engine.Print("uLink: no server at " + host + ":" + port);
				return false;
			}
			connected = true;
			handler.OnPlayerConnected();
			return true;
		}

		// Called by the server stand-in: the call reaches the client `latency` frames later.
		public static void SendToClient(string name, params object[] args)
		{
			inbox.Add(new KeyValuePair<string, object[]>(name, args));
			due.Add(latency);
		}

		static void Deliver()
		{
			if (!connected)
				return;
			List<KeyValuePair<string, object[]>> batch = new List<KeyValuePair<string, object[]>>();
			for (int i = 0; i < inbox.Count; i++)
				if (--due[i] <= 0)
				{
					batch.Add(inbox[i]);
					inbox.RemoveAt(i);
					due.RemoveAt(i--);
				}
			foreach (KeyValuePair<string, object[]> call in batch)
			{
				bool delivered = false;
				foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.MonoBehaviour)))
				{
					MethodInfo m = o.GetType().GetMethod(call.Key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if (m != null)
					{
						m.Invoke(o, call.Value);
						delivered = true;
					}
				}
				if (!delivered)
					Engine.Print("uLink: nobody receives " + call.Key);
			}
		}
	}
}
