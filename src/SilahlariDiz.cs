/*
 * Lays out the weapon slot icons under its object. Awake records each SilahVar slot's starting
 * position. SilahSirala then shows only the slots whose weapon the player carries and packs them
 * into the first positions in order. currentWeaponbelirle moves the isaretci marker onto the slot
 * of the current weapon. Both read the player that CanvasPosSifirla publishes.
 */
using System.Collections;
using UnityEngine;

public class SilahlariDiz : MonoBehaviour {

	// silah numarasi = bu listedeki sira (0 bos slot); 3 bomba, bombaUnit ile bakilir
	static string[] silahAdlari = { "", "Shotgun01", "Pistol01", "Grenade01", "AssaultRifle01", "Knife01", "Sniper" };

	public GameObject isaretci;
	SilahVar[] slotlar;
	Vector3[] yerler;

	void Awake () {
		slotlar = GetComponentsInChildren<SilahVar>(true);
		yerler = new Vector3[slotlar.Length];
		for (int i = 0; i < slotlar.Length; i++)
		{
			yerler[i] = slotlar[i].transform.localPosition;
		}
	}

	public void currentWeaponbelirle()
	{
		int suanki = CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().FPPlayer.SetWeapon.Argument;
		isaretci.SetActive(false);
		foreach (SilahVar slot in slotlar)
		{
			// A current weapon of 0 matches no slot, so the marker stays hidden.
			if (suanki > 0 && slot.silahNumaram == suanki)
			{
				isaretci.transform.parent = slot.transform;
				isaretci.transform.localPosition = Vector3.zero;
				isaretci.SetActive(true);
			}
		}
	}

	public void SilahSiralamaGecikmeli()
	{
		StartCoroutine(SilahSirala());
	}

	IEnumerator SilahSirala()
	{
		yield return null;
		vp_PlayerInventory canta = CanvasPosSifirla.rootObjePlayer.GetComponent<vp_PlayerInventory>();
		int k = 0;
		foreach (SilahVar slot in slotlar)
		{
			int n = slot.silahNumaram;
			slot.silahVar = n == 3 ? canta.bombaUnit() : n > 0 && n < silahAdlari.Length && canta.GetItem(silahAdlari[n]) != null;
			slot.gameObject.SetActive(slot.silahVar);
			if (slot.silahVar)
			{
				// Shown slots are packed in order: if only the second and fifth slots show, they
				// move to yerler[0] and yerler[1].
				slot.transform.localPosition = yerler[k++];
			}
		}
	}
}
