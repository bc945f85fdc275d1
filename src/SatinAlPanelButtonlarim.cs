/*
 * Only holds one button object, moneyButton, for other scripts.
 */
using UnityEngine;

public class SatinAlPanelButtonlarim : MonoBehaviour {

	public GameObject moneyButton;
}
