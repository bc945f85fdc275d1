/*
 * Turns on depth-texture rendering for the required camera at Start, changing only a None mode to
 * Depth.
 */
#pragma warning disable 
using UnityEngine;


[AddComponentMenu("AQUAS/AQUAS Camera")]
[RequireComponent(typeof(Camera))]

public class AQUAS_Camera : MonoBehaviour {

	void Start () {
        Set();
    }

	private void Set() {
		if( GetComponent<Camera>().depthTextureMode == DepthTextureMode.None ) {
            GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
        }
	}
}
