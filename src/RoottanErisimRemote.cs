/*
 * Only holds three object references and a material array; no behaviour.
 */
using UnityEngine;

public class RoottanErisimRemote : MonoBehaviour {

	public GameObject vucut, atlet, celikyelek;
	public Material[] vucutmateriyalleri;
}
