/*
 * Shrinks the zone's x and z scale by hiz per second, never below minimum, and shows the seconds
 * until the larger side reaches it as mm:ss on Canvas2PosSifirla's timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlanDaralma : MonoBehaviour {

	public float hiz;
	public float minimum;

	void Update () {
		float kucul = hiz * Time.deltaTime;
		transform.localScale = new Vector3(Mathf.Max(transform.localScale.x - kucul, minimum), transform.localScale.y, Mathf.Max(transform.localScale.z - kucul, minimum));
		// Scale 1000, minimum 50 and hiz 2 give 475 seconds, shown as 07:55.
		int kalan = (int)((Mathf.Max(transform.localScale.x, transform.localScale.z) - minimum) / hiz);
		Canvas2PosSifirla.mySelf.GetComponent<Canvas2PosSifirla>().timer.GetComponent<Text>().text = (kalan / 60).ToString("00") + ":" + (kalan % 60).ToString("00");
	}
}
