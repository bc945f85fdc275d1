// Replacement for the first-person controller kit's player: event handler activities, input, controller, damage handlers.
using UnityEngine;

public class vp_Activity
{
	public bool Active;
}

public class vp_Activity<V> : vp_Activity
{
	public V Argument;

	public void TryStart(V argument) { Argument = argument; Active = true; }
}

public class vp_FPPlayerEventHandler : MonoBehaviour
{
	public vp_Activity Attack, Jump, Crouch, Zoom;
	// Argument: the number of the weapon wielded last.
	public vp_Activity<int> SetWeapon;

	// Each player gets its own activities when it wakes.
	void Awake()
	{
		Attack = new vp_Activity(); Jump = new vp_Activity(); Crouch = new vp_Activity(); Zoom = new vp_Activity();
		SetWeapon = new vp_Activity<int>();
	}
}

public class vp_FPInput : MonoBehaviour
{
	public bool bilgisayar_icin_ac;
	public float vertical, horizontal;
	public Vector2 MoveVector;
	public bool atesEdiyor;

	public vp_FPPlayerEventHandler FPPlayer => GetComponent<vp_FPPlayerEventHandler>();

	public void InputAttack(bool basili) { atesEdiyor = FPPlayer.Attack.Active = basili; }
	public void InputJump(bool basili) { FPPlayer.Jump.Active = basili; }
	public void Egil() { FPPlayer.Crouch.Active = true; }
	public void Kalk() { FPPlayer.Crouch.Active = false; }
	public void KameraZoomGir() { FPPlayer.Zoom.Active = true; }
	public void KameraZoomCik() { FPPlayer.Zoom.Active = false; }
}

public class vp_FPController : MonoBehaviour
{
	public float PhysicsGravityModifier = 0.2f;

	public void SetPosition(Vector3 position) { transform.position = position; }
}

public class vp_PlayerDamageHandler : MonoBehaviour
{
	public bool AllowFallDamage = true;
	// False until the match starts: no damage is taken before it.
	public bool OyunBasladi;

	public void OyunaBaslaRemote() { OyunBasladi = true; }
}

public class vp_FPPlayerDamageHandler : vp_PlayerDamageHandler
{
	public void OyunaBasla() { OyunBasladi = true; }
}

public class vp_Respawner : MonoBehaviour { }

public class vp_Timer : MonoBehaviour { }
