using UnityEngine;

public class YouKilledPanel : MonoBehaviour {
	public GameObject oldunText;
	public string oldunstring;
	// Use this for initialization
	void OnEnable () {
	
		oldunText.GetComponent<UnityEngine.UI.Text>().text=oldunstring;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
