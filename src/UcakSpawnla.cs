/*
 * On the master client only, network-spawns the plane prefab at this object's position and
 * rotation.
 */
using UnityEngine;

public class UcakSpawnla : Photon.MonoBehaviour {

	public void ucakSpawnla()
	{if(PhotonNetwork.isMasterClient){
			PhotonNetwork.Instantiate("Ucak",transform.position,transform.rotation,0);
		}

	}
}
