/*
 * Fills a loading bar by 0.005 per frame, full after about 200 frames, showing the truncated
 * percentage, e.g. 0.337 as 33 %.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingDoldur : MonoBehaviour {

    public Image loadingBar;
    public Text percentage;
	// Use this for initialization
	void Start () {
        StartCoroutine(BarDoldur());
    }

    IEnumerator BarDoldur()
    {
        while (gameObject != null && gameObject.activeSelf)
        {
            loadingBar.fillAmount += 0.005f;
            percentage.text = ((int)(loadingBar.fillAmount * 100)).ToString() + " %";
            // Yielding a float waits one frame, so the fill speed depends on frame rate.
            yield return Time.deltaTime;
        }
    }
}
