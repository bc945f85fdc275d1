/*
 * Holds an ordered array of waypoint transforms, which GetRoute returns as-is. In the editor it
 * draws the route as cyan segments while showPath is set.
 */
using UnityEngine;

public class FlankingRoute : MonoBehaviour {

	public Transform[] route = new Transform[0];
	public bool showPath = true;

	void Start () 
	{
	
	}

	public Transform[] GetRoute ()
	{
		return route;
	}

	void OnDrawGizmos()
	{
		if (showPath) 
		{
			if (route.Length > 1) 
			{
				for (int i = 1; i < route.Length; i++)
				{
					if (route[i] != null)
					{
						Gizmos.color = Color.cyan;
						Gizmos.DrawLine(route[i].position, route[i - 1].position);
					}
					else
					{
						// Drawing stops at the first null waypoint, so waypoints after it are not
						// connected.
						break;
					}
				}
			}
		}
	}
}
