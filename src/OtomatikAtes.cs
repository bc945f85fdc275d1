/*
 * Presses the attack input every LateUpdate while the camera's ray hits an object tagged
 * DenemeTarget. On any other hit, or no hit, it releases the attack.
 */
using UnityEngine;

public class OtomatikAtes : MonoBehaviour {
    /// <summary>
    /// sadece debug icin kullanilan bir scirpt
    /// </summary>
    public Camera fpsCam;
    public KarakterKontrol karakterKontrol;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void LateUpdate () {
        RaycastHit hit;
        if(Physics.Raycast(fpsCam.ScreenToWorldPoint(new Vector3(0.5f,0.5f,0)),fpsCam.transform.forward,out hit))
        {
            if(hit.transform.tag == "DenemeTarget")
            {
                GetComponent<vp_FPInput>().InputAttack(true);
            }
            else
            {
                // The release is skipped while KarakterKontrol reports fire held, so manual firing
                // is not cancelled on every frame.
                if(!karakterKontrol.atesEtBasildi)
                {
                    GetComponent<vp_FPInput>().InputAttack(false);
                }
                
            }
        }
        else
        {
            if (!karakterKontrol.atesEtBasildi)
            {
                GetComponent<vp_FPInput>().InputAttack(false);
            }

        }
	}
}
