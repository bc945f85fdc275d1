/*
 * Appends "vuran oldurdustring vurulan" lines to a shared text and shows it. The first append
 * starts a two-second clear; the corooutineBekle flag keeps later appends from starting another
 * one, so all lines added in that window clear together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class OldurduYazi : Photon.MonoBehaviour {
	
	public Text oldurduYazi;
	public string oldurdustring;
	string _benimAdim;
	
	public string yazi;
	string tumyazi = string.Empty;

	
	bool corooutineBekle;
	
	
	void OnEnable () {
	
	}
	
	
	public void YaziYazdir(string vuran , string vurulan)
	{

		tumyazi += vuran +" "+oldurdustring +" "+ vurulan + "\n";
		oldurduYazi.text = tumyazi;
		if(!corooutineBekle)
		{
			StartCoroutine(YaziReset());
			
		}
		
	}
	
	IEnumerator YaziReset()
	{
		corooutineBekle = true;
		yield return new WaitForSeconds(2);
		oldurduYazi.text = string.Empty;
		tumyazi = string.Empty;
		corooutineBekle = false;
	}
	
	void Update () {
   
	}
	
}
