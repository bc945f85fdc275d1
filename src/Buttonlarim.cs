/*
 * Only holds two button objects, ucaktanAtla and parasutButton, for other scripts.
 */
using UnityEngine;

public class Buttonlarim : MonoBehaviour {

	public GameObject ucaktanAtla;
	public GameObject parasutButton;
}
