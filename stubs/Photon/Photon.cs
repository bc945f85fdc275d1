// Stand-in for the Photon networking library: the view, stream, RPC and player types the game uses.
using System;
using UnityEngine;

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView => GetComponent<PhotonView>();
	}

	public class PunBehaviour : MonoBehaviour { }
}

public class PhotonView : MonoBehaviour
{
	public int viewID;
	public int ownerId;
	// Scene views (ownerId 0) belong to the master client, as in Photon.
	public bool isMine => ownerId == PhotonNetwork.player.ID || ownerId == 0 && PhotonNetwork.isMasterClient;

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		PhotonHost.Rpcs.Add((viewID, methodName, target, parameters));
		foreach (var v in PhotonNetwork.Views(viewID))
			if (v != this || target == PhotonTargets.All) PhotonNetwork.Run(v, methodName, parameters);
	}
}

public class PhotonStream
{
	readonly System.Collections.Generic.List<object> data;
	int read;
	public PhotonStream(bool write, object[] values) { isWriting = write; data = new(values); }
	public bool isWriting { get; }
	public void SendNext(object value) => data.Add(value);
	public object ReceiveNext() => data[read++];
	public object[] ToArray() => data.ToArray();
}

public struct PhotonMessageInfo { }

public class PunRPC : Attribute { }

public enum PhotonTargets { All, Others }

public class PhotonPlayer
{
	public readonly int ID;
	public PhotonPlayer(int id) => ID = id;
}
