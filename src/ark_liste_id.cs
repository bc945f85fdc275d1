/*
 * Only holds an id list and one object reference; no behaviour.
 */
using UnityEngine;

public class ark_liste_id : MonoBehaviour {

	public string[] ids;
	public GameObject arkadas_listesi;
}
