/*
 * Button handler that makes the root object's OlunceSilahBirak drop the inventory.
 */
using UnityEngine;
using UnityEngine.UI;

public class silahCikarDeneme : MonoBehaviour
{
    private void Start()
    {
    }

    public void silahatiisdeneme()
    {
        transform.root.GetComponent<OlunceSilahBirak>().InventoryBirak();
    }
}
