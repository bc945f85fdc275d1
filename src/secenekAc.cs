using UnityEngine;
using UnityEngine.UI;

public class secenekAc : MonoBehaviour
{
    int cocuk;
    public bool bitti;
    // Start is called before the first frame update
    void Start()
    {
        cocuk = transform.parent.childCount;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void acKapa()
    {
        if (transform.GetChild(0).gameObject.activeSelf)
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (!transform.GetChild(0).gameObject.activeSelf)
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
