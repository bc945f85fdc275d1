// Stand-in for the camera-orbit asset: bl_CameraOrbit keeps its camera on Target at its distance; TouchControl holds the orbit it drives.
using System;
using UnityEngine;

public class bl_CameraOrbit : MonoBehaviour
{
	public Transform Target;
	public Vector2 DistanceClamp = new Vector2(1.5f, 5);
	public float Distance = 5;

	void LateUpdate()
	{
		if (!Target) return;
		Distance = Math.Clamp(Distance, DistanceClamp.x, DistanceClamp.y);
		transform.position = Target.position - transform.forward * Distance;
	}
}

public class TouchControl : MonoBehaviour
{
	public bl_CameraOrbit CameraOrbit;
}
