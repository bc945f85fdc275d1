/*
 * Holds weapon and ammo prefab references that are assigned in the inspector.
 */
using UnityEngine;

public class ItemPrefablari : MonoBehaviour
{

	public GameObject shotgun;
	public GameObject pistol;
	public GameObject grenade;
	public GameObject knife;
	public GameObject assultRifle;

	public GameObject shotgunmermi;
	public GameObject pistolmermi;
	public GameObject assultmermi;
}
