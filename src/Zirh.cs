/*
 * Holds one public float, zirhEtkisi, for other components to read.
 */
using UnityEngine;

public class Zirh : MonoBehaviour {

    public float zirhEtkisi;

}
