/*
 * Holds references to player parts and body materials for other scripts to read.
 */
using UnityEngine;

public class RoottanErisim : MonoBehaviour {

    public GameObject kanvas, yonlendirme1, parasutGosterge, oldunPanel, minimapCam, vucut, atlet, celikyelek;
    public Material[] vucutmateriyalleri;
    public bool isBilgisayar;
}
