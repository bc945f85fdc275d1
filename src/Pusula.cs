/*
 * Slides a compass strip sideways each frame to follow the yaw of the root object, mapping a full
 * turn to the screen width.
 */
using UnityEngine;
using UnityEngine.UI;
public class Pusula : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 rotation = this.transform.root.eulerAngles;
        // Example at yaw 90 on a 1920 wide screen with a 400 wide parent: 90 × 5.33 − 200 = 280.
        // Above 180, the offset is computed from yaw − 180 and then negated.
        if (rotation.y <= 180f)
        {
            GetComponent<RectTransform>().localPosition = new Vector3(this.transform.root.localEulerAngles.y * (Screen.width / 360f) - transform.parent.GetComponent<RectTransform>().rect.width / 2, 0, 0);
        }
        else
        {
            GetComponent<RectTransform>().localPosition = -new Vector3((this.transform.root.localEulerAngles.y - 180f) * (Screen.width / 360f) - transform.parent.GetComponent<RectTransform>().rect.width / 2, 0, 0);
        }

    }
}
