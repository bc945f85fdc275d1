// Stand-in for the game's chat server: in process, every SocketIOComponent connects to it while enabled.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SocketIO
{
	public static class ChatServer
	{
		// Each connected socket and its nick (null until SETNAME).
		static readonly Dictionary<SocketIOComponent, string> nicks = new();
		public static IReadOnlyDictionary<SocketIOComponent, string> Connected => nicks;

		static ChatServer() => Host.OnReset += nicks.Clear;

		internal static void Connect(SocketIOComponent s) => nicks.TryAdd(s, null);
		internal static void Disconnect(SocketIOComponent s) => nicks.Remove(s);

		internal static void Receive(SocketIOComponent from, string ev, Dictionary<string, string> d)
		{
			if (!nicks.ContainsKey(from)) return;
			string Get(string key) => d.TryGetValue(key, out var v) ? v : "";
			SocketIOComponent named = nicks.FirstOrDefault(n => n.Value == Get("to")).Key;
			string me = nicks[from] ?? "";
			switch (ev)
			{
				case "SETNAME":
					bool taken = nicks.Any(n => n.Key != from && n.Value == Get("nick"));
					if (!taken) nicks[from] = Get("nick");
					Send(from, ev, "nick", Get("nick"), "status", taken ? "0" : "1");
					break;
				case "ONLINE":
					Send(from, ev, "nick", Get("nick"), "status", nicks.ContainsValue(Get("nick")) ? "1" : "0");
					break;
				case "INVITE":
				case "ACCEPTINVITE":
					Send(named, ev, "nick", me);
					break;
				case "MESSAGE":
					var to = Get("to") == "" ? nicks.Keys.ToList() : new List<SocketIOComponent> { named, from }.Distinct().ToList();
					foreach (var s in to) Send(s, ev, "nick", me, "to", Get("to") == "" ? "Global" : Get("to"), "msg", Get("msg"));
					break;
			}
		}

		static void Send(SocketIOComponent to, string ev, params string[] kv)
		{
			if (to == null) return;
			var d = new Dictionary<string, string>();
			for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
			to.Deliver(ev, d);
		}
	}
}
