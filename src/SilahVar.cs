/*
 * For a slot number above 0, asks the root player's weapon handler to switch to silahNumaram, then
 * has SilahlariDiz update its current weapon; otherwise does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class SilahVar : MonoBehaviour {
    
    public bool silahVar;
    public int silahNumaram;

    public GameObject karakterKanvas;
	
	public void silahSec()
    {
        if(silahNumaram > 0)
        {
            CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().FPPlayer.SetWeapon.TryStart(silahNumaram);
            karakterKanvas.GetComponent<SilahlariDiz>().currentWeaponbelirle();
        }
    }
}
