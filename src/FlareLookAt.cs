using UnityEngine;

public class FlareLookAt : MonoBehaviour
{
    bool canCompute;
    Transform cam;
    /// <summary>
    /// Sent only if this object has a renderer; any camera, including the scene view, counts.
    /// </summary>
    void OnBecameVisible()
    {
        canCompute = true;
    }

    // Use this for initialization
    void Start()
    {
        // Needs a camera tagged MainCamera when Start runs.
        cam = Camera.main.transform;

    }

    // Update is called once per frame
    void Update()
    {
        if (canCompute)
        {
            transform.LookAt(cam.position);
        }
    }

    void OnBecameInvisible()
    {
        canCompute = false;
    }
}
