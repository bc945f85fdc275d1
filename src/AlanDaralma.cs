using UnityEngine;

public class AlanDaralma : MonoBehaviour {

	public float hiz;
	public float minimum;

	void Update () {
		float kucul = hiz * Time.deltaTime;
		transform.localScale = new Vector3(Mathf.Max(transform.localScale.x - kucul, minimum), transform.localScale.y, Mathf.Max(transform.localScale.z - kucul, minimum));
	}
}
