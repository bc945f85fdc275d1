/*
 * Only holds an array of materials for others to read.
 */
using UnityEngine;

public class Dovmemateryalleri : MonoBehaviour {

	public Material[] materiyaller;
}
