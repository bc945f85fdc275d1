/*
 * Holds canvas object references, assigned in the inspector, for other scripts to read.
 */
using UnityEngine;

public class KanvasObjeler : MonoBehaviour
{
    public GameObject yonlendirme2;
    public GameObject KapiAcButton;
    public GameObject KapiKapatButton;
}
