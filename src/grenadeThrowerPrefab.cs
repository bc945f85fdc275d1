/*
 * Once this object sits under a root that has a vp_PlayerInventory, gives that inventory the
 * grenadeTrow unit bank a single time.
 */
using UnityEngine;

public class grenadeThrowerPrefab : MonoBehaviour {

    public vp_UnitBankType grenadeTrow;

    bool once = true;

    void OnEnable()
    {
     
    }
    void LateUpdate()
    {
        if (transform.root.GetComponent<vp_PlayerInventory>() && once)
        {
            once = false;
         

            transform.root.GetComponent<vp_PlayerInventory>().TryGiveUnitBank(grenadeTrow, 0, 0);
        }
    }


}
