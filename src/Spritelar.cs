/*
 * Only holds seventeen object references; it has no behaviour.
 */
using UnityEngine;

public class Spritelar : MonoBehaviour {

	public GameObject Shotgun, pistol, Grenade, AssoultRifle, Knife, Shotgunshell, kask, sniper, canta, healthKit, maske, celikMaske, kolluk, eldiven, omuzluk, celikYelek, atlet;
}
