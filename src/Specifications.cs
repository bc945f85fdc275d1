/*
 * Only holds three values: money, gold and the onlyGold flag.
 */
using UnityEngine;

public class Specifications : MonoBehaviour {

	public int money;
	public int gold;
	public bool onlyGold;
}
