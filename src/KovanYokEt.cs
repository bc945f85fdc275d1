/*
 * Destroys this GameObject two seconds after each time it is enabled.
 */
using UnityEngine;

public class KovanYokEt : MonoBehaviour
{
    void OnEnable()
    {
        Invoke("YokEt", 2f);
    }

    void YokEt()
    {
        Destroy(gameObject);
    }
}
