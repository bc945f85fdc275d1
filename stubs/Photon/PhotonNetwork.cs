// Stand-in for Photon's PhotonNetwork and its cloud room: this process is one client; PhotonHost plays the others.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class PhotonNetwork
{
	internal static List<PhotonPlayer> players;
	static int lastView;
	public static PhotonPlayer player { get; private set; }
	internal static PhotonPlayer masterClient;
	public static bool inRoom { get; private set; }
	public static bool isMasterClient => inRoom && masterClient == player;
	public static PhotonPlayer[] playerList => players.ToArray();

	// Runs when this library is first used, so the frame hook is in place before any view serializes.
#pragma warning disable CA2255
	[ModuleInitializer]
#pragma warning restore CA2255
	internal static void Init()
	{
		Host.OnReset += Clear;
		Host.AfterLateUpdate += Serialize;
		Clear();
	}

	static void Clear()
	{
		player = masterClient = new PhotonPlayer(1);
		players = new List<PhotonPlayer> { player };
		inRoom = true;
		lastView = 0;
		PhotonHost.Streams.Clear();
		PhotonHost.Rpcs.Clear();
	}

	// As Photon allocates: the next id of this player that no view in the scene holds.
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
	{
		while (Views(player.ID * 1000 + ++lastView).Any()) { }
		return PhotonHost.Spawn(prefabName, player.ID * 1000 + lastView, player, position, rotation);
	}

	public static void Disconnect() => LeaveRoom();

	public static void LeaveRoom() { inRoom = false; players.Clear(); masterClient = null; }

	internal static IEnumerable<PhotonView> Views(int viewID) => Object.FindObjectsOfType<PhotonView>().Where(v => v.viewID == viewID);

	// Runs the [PunRPC] method of that name on every component of the view's object that has it.
	internal static void Run(PhotonView v, string name, object[] args)
	{
		foreach (var c in v.GetComponents<MonoBehaviour>())
			foreach (var m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (m.Name == name && m.IsDefined(typeof(PunRPC), true)) m.Invoke(c, args);
	}

	// The components of a view that have OnPhotonSerializeView share one stream, in component order.
	// An exception is logged and the frame goes on, as in Unity.
	internal static void Stream(PhotonView v, PhotonStream s)
	{
		try { foreach (var c in v.GetComponents<MonoBehaviour>()) Host.Send(c, "OnPhotonSerializeView", s, new PhotonMessageInfo()); }
		catch (System.Exception x) { Debug.LogException(x); }
	}

	// Once a frame each owned view writes its stream; every copy with that viewID reads it.
	static void Serialize()
	{
		if (!inRoom) return;
		foreach (var v in Object.FindObjectsOfType<PhotonView>().Where(v => v.isMine))
		{
			var s = new PhotonStream(true, []);
			Stream(v, s);
			var values = s.ToArray();
			if (values.Length == 0) continue;
			PhotonHost.Send(v.viewID, PhotonHost.Streams[v.viewID] = values);
		}
	}
}

// The host's side of the room: it plays the other clients.
public static class PhotonHost
{
	// The last stream each owned view wrote, by viewID, and every RPC this client sent.
	public static readonly Dictionary<int, object[]> Streams = new();
	public static readonly List<(int viewID, string method, PhotonTargets target, object[] args)> Rpcs = new();

	public static PhotonPlayer AddPlayer()
	{
		var p = new PhotonPlayer(PhotonNetwork.players.Concat([PhotonNetwork.player]).Max(q => q.ID) + 1);
		PhotonNetwork.players.Add(p);
		return p;
	}

	// As in Photon, when the master leaves the player with the lowest ID becomes master.
	public static void RemovePlayer(PhotonPlayer p)
	{
		PhotonNetwork.players.Remove(p);
		if (PhotonNetwork.masterClient == p) PhotonNetwork.masterClient = PhotonNetwork.players.OrderBy(q => q.ID).FirstOrDefault();
	}

	public static void SetMaster(PhotonPlayer p) => PhotonNetwork.masterClient = p;

	// Another client's object as this client sees it: a copy of the prefab with that client's viewID.
	// The prefab's view carries the id and owner while it is copied, so the copy has them before its Awake.
	public static GameObject Spawn(string prefabName, int viewID, PhotonPlayer owner, Vector3 position, Quaternion rotation)
	{
		var prefab = (GameObject)Resources.Load(prefabName);
		var view = prefab.GetComponent<PhotonView>();
		(int id, int ownerId) = (view.viewID, view.ownerId);
		(view.viewID, view.ownerId) = (viewID, owner.ID);
		var copy = Object.Instantiate(prefab, position, rotation);
		(view.viewID, view.ownerId) = (id, ownerId);
		return copy;
	}

	// Stream values as the owner's OnPhotonSerializeView wrote them; the copies with that viewID read them now.
	public static void Send(int viewID, params object[] values)
	{
		foreach (var v in PhotonNetwork.Views(viewID).Where(v => !v.isMine)) PhotonNetwork.Stream(v, new PhotonStream(false, values));
	}

	// An RPC from the view's owner, run on this client's views with that viewID.
	public static void RPC(int viewID, string method, params object[] args)
	{
		foreach (var v in PhotonNetwork.Views(viewID)) PhotonNetwork.Run(v, method, args);
	}
}
