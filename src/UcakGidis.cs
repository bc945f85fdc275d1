/*
 * Flies the plane straight along its forward axis at speed units per second, renamed so lookups by
 * "Ucak" find it.
 */
using UnityEngine;

public class UcakGidis : Photon.MonoBehaviour {
	private Vector3 myPos;
	public float speed =10;

	void OnEnable(){
		transform.name="Ucak";
		Destroy(GetComponent<PhotonView>());
	}

	[PunRPC]public void GiyilebilirCikar(int hangikiyafet){


	}

	void Update () {
		transform.position += transform.forward * Time.deltaTime * speed;
	}
}
