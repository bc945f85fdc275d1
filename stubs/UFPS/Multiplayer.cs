// Replacement for the first-person controller kit's multiplayer players: the scene's player list and the AI holder spawn.
using System.Collections.Generic;
using UnityEngine;

public class vp_MPNetworkPlayer : Photon.MonoBehaviour
{
	public static List<vp_MPNetworkPlayer> Players = new List<vp_MPNetworkPlayer>();

	static vp_MPNetworkPlayer() { Host.OnReset += () => Players.Clear(); }

	public static void RefreshPlayers() { Players = new List<vp_MPNetworkPlayer>(FindObjectsOfType<vp_MPNetworkPlayer>()); }
}

public class vp_MPRemotePlayer : vp_MPNetworkPlayer { }

public class vp_MPLocalPlayer : vp_MPNetworkPlayer
{
	public void YapayZekaHolderSpawnla()
	{
		if (PhotonNetwork.isMasterClient) PhotonNetwork.Instantiate("YapayZekaHolder", Vector3.zero, Quaternion.identity, 0);
	}
}
