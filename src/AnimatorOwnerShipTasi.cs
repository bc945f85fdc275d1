/*
 * Only holds one object reference, silah; it has no behaviour.
 */
using UnityEngine;

public class AnimatorOwnerShipTasi : MonoBehaviour {

	public GameObject silah;
}
