/*
 * For five seconds after each enable, casts a ray straight down from this object every frame. When
 * the ray hits an object tagged Player, this object's vp_FPController is moved two units along
 * world x.
 */
using UnityEngine;
using System.Collections;

public class SpawnKaydir : MonoBehaviour
{
    Vector3 fwd = Vector3.down;

    void OnEnable()
    {
        StartCoroutine(RaycastCiz());
    }

    IEnumerator RaycastCiz()
    {
        float time = 0;
        while (time <= 5f)
        {
            time += Time.deltaTime;

            RaycastHit hit;
            if (Physics.Raycast(transform.position, fwd, out hit))
            {
                if (hit.transform.tag == "Player")
                {
                    GetComponent<vp_FPController>().SetPosition(new Vector3(transform.position.x + 2f, transform.position.y, transform.position.z));
                    Debug.DrawLine(transform.position, hit.point);
                }
                else
                {
                    // A hit on anything else only logs the name of the hit object.
                    Debug.Log(hit.transform.name);
                }
            }
            yield return null;
        }

    }
}
