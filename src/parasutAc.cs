/*
 * Forwards ParasutAc to the parasutBody on ilgiliAdam, then hides this object.
 */
using UnityEngine;

public class parasutAc : MonoBehaviour {

    public GameObject ilgiliAdam;
    // Use this for initialization
    void Start () {
        
    }

    public void ParasutAc()
    {
        ilgiliAdam.GetComponent<parasutBody>().ParasutAc();
        gameObject.SetActive(false);
    }

}
