/*
 * Marks a spawn point, drawn in the editor as a yellow sphere of radius 1.
 */
using UnityEngine;

public class SpawnPointAIAli : MonoBehaviour
{
    public bool isSpawnable;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawSphere(transform.position, 1f);
    }
}
