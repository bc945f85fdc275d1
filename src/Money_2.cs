using UnityEngine;

public class Money_2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
	
		transform.GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("Money").ToString();
	
	}
}
