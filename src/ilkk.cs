using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ilkk : MonoBehaviour {

	// Use this for initialization
	void Start () {

        StartCoroutine(Gec());
	}
	/// <summary>
	/// Waits one second, then loads the scene at build index 1.
	/// </summary>
	IEnumerator Gec()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(1);
    }
	// Update is called once per frame
	void  Update () {
	
	}
}
