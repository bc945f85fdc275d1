using UnityEngine;
using UnityEngine.UI;

public class ParasutGosterge : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
}
