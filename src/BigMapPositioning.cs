/*
 * Moves its object over oyunAlani on x and z while keeping its own height.
 */
using UnityEngine;

public class BigMapPositioning : MonoBehaviour {

	public GameObject oyunAlani;

	public void OyunAlaniGecir()
	{
		transform.position = new Vector3(oyunAlani.transform.position.x, transform.position.y, oyunAlani.transform.position.z);
	}
}
