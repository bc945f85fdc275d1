/*
 * On Awake publishes its object and rootObj's transform in statics, so rootObj must be set before
 * then.
 */
using UnityEngine;

public class CanvasPosSifirla : MonoBehaviour {

	public static Transform rootObjePlayer;
	public static GameObject mySelf;

	public GameObject rootObj;
	public GameObject inventory;

	void Awake () {
		mySelf = gameObject;
		rootObjePlayer = rootObj.transform;
	}
}
