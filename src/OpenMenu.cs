using UnityEngine;
using UnityEngine.UI;

public class OpenMenu : MonoBehaviour {

	public GameObject menuArkaPlan;
	// Use this for initialization
	void Start () {
		
	}
	
    public void OyunMenuAcKapa()
    {/// <summary>
     /// oyun sirasindaki menu aciklarini padlerini yonetiyo
     /// </summary>
        if (!menuArkaPlan.activeSelf) menuArkaPlan.SetActive(true);
        else menuArkaPlan.SetActive(false);
    }
}
