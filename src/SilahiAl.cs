/*
 * Tikla gives ilgiliSilah to the player in CanvasPosSifirla.rootObjePlayer, through vp_ItemPickup
 * when it has one and otherwise through kaskAlma; _tiklandi marks the click until disabled.
 */
using UnityEngine;

public class SilahiAl : MonoBehaviour {

	public GameObject ilgiliSilah;
	public bool _tiklandi;

	public void Tikla()
	{
		_tiklandi = true;
		if (ilgiliSilah.GetComponent<vp_ItemPickup>())
		{
			ilgiliSilah.GetComponent<vp_ItemPickup>().TryGiveTo(CanvasPosSifirla.rootObjePlayer.gameObject);
		}
		else
		{
			ilgiliSilah.GetComponent<kaskAlma>().silahiAl(CanvasPosSifirla.rootObjePlayer.GetComponent<Collider>());
		}
	}

	void OnDisable()
	{
		_tiklandi = false;
	}
}
