/*
 * On Awake stores its object in static mySelf, so others reach timer and timeyazi.
 */
using UnityEngine;

public class Canvas2PosSifirla : MonoBehaviour {

	public static GameObject mySelf;

	public GameObject timer;
	public GameObject timeyazi;
	public string TIMELEFT;

	void Awake () {
		mySelf = gameObject;
	}
}
