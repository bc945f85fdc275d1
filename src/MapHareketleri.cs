/*
 * Shows, hides or flips the BigMap object's active state, one method for each of these actions.
 */
using UnityEngine;

public class MapHareketleri : MonoBehaviour {

public GameObject BigMap;
	public void BigMapAc()
	{
   BigMap.SetActive(true);
	}
	public void BigMapKapa()
	{
	BigMap.SetActive(false);
	}
	
	public void BigMapToggle()
	{
	if(BigMap.activeSelf)
	{
	BigMap.SetActive(false);
	}
	else
	{
	BigMap.SetActive(true);
	}
	}

}
