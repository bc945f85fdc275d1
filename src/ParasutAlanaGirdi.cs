/*
 * Shows alanaGirdiString on the parent panel of alanaGirdiYazi, then hides the panel after five
 * seconds or earlier when alanaGirdiYAziKapat is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ParasutAlanaGirdi : MonoBehaviour {

    public Text alanaGirdiYazi;
    public string alanaGirdiString;
	public void parasutGirdiYazi()
    {
        alanaGirdiYazi.text = alanaGirdiString;
        alanaGirdiYazi.transform.parent.gameObject.SetActive(true);
        StartCoroutine(yaziKapat());
    }
    IEnumerator yaziKapat()
    {
        yield return new WaitForSeconds(5);
        alanaGirdiYAziKapat();
    }
    
    public void alanaGirdiYAziKapat()
    {
        alanaGirdiYazi.transform.parent.gameObject.SetActive(false);
    }
}
