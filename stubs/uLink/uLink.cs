// Stand-in for the uLink networking library (not rebuilt): one in-process connection. An RPC sent by
// the client prints `RPC name(args)` and is handed to the server stand-in; calls from the server are
// delivered on the next frame to the client object that has a method of that name, as uLink delivers RPCs.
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
		internal static IServerHandler handler;
		public static bool connected;

		static Network() { Engine.beforeFrame += Deliver; }

		public static void InitializeServer(int port, IServerHandler server) { servers[port] = server; }

		public static bool Connect(string host, int port)
		{
			connected = false;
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

		// Called by the server stand-in: the call reaches the client on the next frame.
		public static void SendToClient(string name, params object[] args) { inbox.Add(new KeyValuePair<string, object[]>(name, args)); }

		static void Deliver()
		{
			List<KeyValuePair<string, object[]>> batch = inbox;
			inbox = new List<KeyValuePair<string, object[]>>();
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
