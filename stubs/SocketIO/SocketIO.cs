// Replacement for the Socket.IO client asset: SocketIOComponent, SocketIOEvent and JSONObject, talking to the in-process ChatServer.
using System;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine;

namespace SocketIO
{
	public class SocketIOComponent : MonoBehaviour
	{
		readonly Dictionary<string, List<Action<SocketIOEvent>>> handlers = new();
		readonly Queue<SocketIOEvent> inbox = new();

		void OnEnable() => ChatServer.Connect(this);
		void OnDisable() => ChatServer.Disconnect(this);

		public void On(string ev, Action<SocketIOEvent> callback)
		{
			if (!handlers.TryGetValue(ev, out var list)) handlers[ev] = list = new();
			list.Add(callback);
		}

		// The data goes to the server as JSON text.
		public void Emit(string ev, JSONObject data) =>
			ChatServer.Receive(this, ev, JsonSerializer.Deserialize<Dictionary<string, string>>(data.ToString()));

		internal void Deliver(string ev, Dictionary<string, string> data) => inbox.Enqueue(new SocketIOEvent(ev, new JSONObject(data)));

		// Received events reach the handlers here, on the main thread.
		void Update()
		{
			while (inbox.Count > 0)
			{
				var e = inbox.Dequeue();
				if (handlers.TryGetValue(e.name, out var list))
					foreach (var h in list.ToArray()) h(e);
			}
		}
	}

	public class SocketIOEvent
	{
		public string name;
		public JSONObject data;
		public SocketIOEvent(string name, JSONObject data) { this.name = name; this.data = data; }
	}

	/// <summary>
	/// This stub's JSONObject holds only a flat map of string fields or one string, unlike the
	/// JSONObject library, which also holds numbers, booleans, arrays and nested objects.
	/// </summary>
	public class JSONObject
	{
		static readonly JsonSerializerOptions json = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		readonly Dictionary<string, string> fields;
		readonly string str;

		public JSONObject(Dictionary<string, string> fields) => this.fields = new(fields);
		JSONObject(string str) => this.str = str;

		public JSONObject GetField(string name) => fields.TryGetValue(name, out var v) ? new JSONObject(v) : null;

		public override string ToString() => fields != null ? JsonSerializer.Serialize(fields, json) : JsonSerializer.Serialize(str, json);
	}
}
