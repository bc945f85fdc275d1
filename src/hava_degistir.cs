/*
 * Declares no fields or methods; it is an empty component.
 */
using UnityEngine;

public class hava_degistir : MonoBehaviour {
}
