/*
 * Shows or hides the slots of an inventory menu according to what the player's vp_PlayerInventory
 * holds, then stacks the visible slots vertically. On each enable, clearAll resets the slot list
 * and flags, tekrardanAc refills the list from the first child's children, and poszisyonAyarla
 * lays them out. Each shown slot tells its silahCikart component which item it stands for through
 * a numeric hangiSilah code.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemleriBul : MonoBehaviour
{

	/// <summary>
	/// Slots in sibling order under the first child; the hard-coded indices 0 to 20 below address
	/// them in this order.
	/// </summary>
	List<Transform> menuItemler = new List<Transform>();

	/// <summary>
	/// once1 to once9 each stop their slot from being activated a second time until clearAll sets
	/// them back to true.
	/// </summary>
	bool once1 = true;
	bool once2 = true;
	bool once3 = true;
	bool once4 = true;
	bool once5 = true;
	bool once6 = true;
	bool once7 = true;
	bool once8 = true;
	bool once9 = true;
	bool once10 = true;
	bool once11 = true;
	bool once12 = true;
	bool once13 = true;
	bool once14 = true;
	bool once15 = true;
	bool once16 = true;
	bool once17 = true;
	bool once18 = true;
	bool once19 = true;
	bool once20 = true;
	bool once21 = true;

	// Use this for initialization
	void OnEnable()
	{
		clearAll();
		tekrardanAc();
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void clearAll()
	{
		menuItemler.Clear();
		once1 = true;
		once2 = true;
		once3 = true;
		once4 = true;
		once5 = true;
		once6 = true;
		once7 = true;
		once8 = true;
		once9 = true;
		once10 = true;
		once11 = true;
		once12 = true;
		once13 = true;
		once14 = true;
		once15 = true;
		once16 = true;
		once17 = true;
		once18 = true;
		once19 = true;
		once20 = true;
		once21 = true;
}
	/// <summary>
	/// Resetting here lets the next enable start from an empty list with all flags true.
	/// </summary>
	void OnDisable()
	{
		clearAll();
	}
	public void tekrardanAc()
	{
		// Reads the inventory from the player root object held in the static
		// CanvasPosSifirla.rootObjePlayer, so that object must already be set.
		vp_PlayerInventory pInventory = CanvasPosSifirla.rootObjePlayer.GetComponent<vp_PlayerInventory>();
		// The slot indices used below reach 20, so the container needs at least 21 children.
		for (int i = 0; i < this.transform.GetChild(0).childCount; i++)
		{
			menuItemler.Add(this.transform.GetChild(0).GetChild(i));
		}

		// A slot is shown only if the item is held and its flag is still true; otherwise it is
		// hidden. The codes do not always follow the index: slot 4 (knife) gets 9, and slot 8 gets
		// 8.
		if (pInventory.GetItem("Shotgun01") != null && once1)
		{
			menuItemler[0].gameObject.SetActive(true);
			menuItemler[0].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 1;
			once1 = false;
			Debug.Log("shotgun");

		}
		else
		{
			menuItemler[0].gameObject.SetActive(false);
		}
		if (pInventory.GetItem("Pistol01") != null && once2)
		{
			menuItemler[1].gameObject.SetActive(true);
			menuItemler[1].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 2;
			Debug.Log("pistol");
			once2 = false;
		}
		else
		{
			menuItemler[1].gameObject.SetActive(false);
		}
		// The grenade and ammo slots use the inventory's unit checks rather than GetItem by name.
		if (pInventory.bombaUnit() && once3)
		{
			menuItemler[2].gameObject.SetActive(true);
			Debug.Log("Gren");
			menuItemler[2].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 3;
			once3 = false;
		}
		else
		{
			menuItemler[2].gameObject.SetActive(false);
		}
		if (pInventory.GetItem("AssaultRifle01") != null && once4)
		{
			menuItemler[3].gameObject.SetActive(true);
			once4 = false;
			menuItemler[3].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 4;
		}
		else
		{
			menuItemler[3].gameObject.SetActive(false);
		}
		if (pInventory.GetItem("Knife01") != null && once5)
		{
			Debug.Log("knif");
			menuItemler[4].gameObject.SetActive(true);
			once5 = false;
			menuItemler[4].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 9;
		}
		else
		{
			menuItemler[4].gameObject.SetActive(false);
		}
		if (pInventory.shotgunUnit() && once6)
		{
			Debug.Log("--------awdawdawd--------------------");
			menuItemler[5].gameObject.SetActive(true);
			once6 = false;
			menuItemler[5].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 5;
		}
		else
		{
			menuItemler[5].gameObject.SetActive(false);
		}
		if (pInventory.pistolUnit() && once7)
		{
			menuItemler[6].gameObject.SetActive(true);
			once7 = false;
			menuItemler[6].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 6;
		}
		else
		{
			menuItemler[6].gameObject.SetActive(false);
		}
		if (pInventory.asultUnit() && once8)
		{
			Debug.Log("asultmermi");
			menuItemler[7].gameObject.SetActive(true);
			once8 = false;
			menuItemler[7].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 7;
		}
		else
		{
			menuItemler[7].gameObject.SetActive(false);
		}

		if (pInventory.GetItem("Sniper") != null && once9)
		{
			Debug.Log("sniperbuldu");
			menuItemler[8].gameObject.SetActive(true);
			once9 = false;
			menuItemler[8].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 8;
		}
		else
		{
			menuItemler[8].gameObject.SetActive(false);
		}

		// From here on, the gear slots follow whether the matching object on the player is active
		// and ignore the once flags.
		if (pInventory.kask.activeSelf)
		{
			menuItemler[9].gameObject.SetActive(true);
			once10 = false;
			menuItemler[9].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 10;
		}
		else
		{
			menuItemler[9].gameObject.SetActive(false);
		}
		// Slot 10 ends up hidden whichever branch runs.
		if (pInventory.cantalv1.activeSelf)
		{
			menuItemler[10].gameObject.SetActive(false);
		}
		else
		{
			menuItemler[10].gameObject.SetActive(false);
		}
		// Slots 12 and 13 are not touched, so they keep whatever active state they already had.
		if (pInventory.HealthKitSayisi > 0)
		{
			menuItemler[11].gameObject.SetActive(true);
			once11 = false;
			menuItemler[11].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 12;
		}
		else
		{
			menuItemler[11].gameObject.SetActive(false);
		}
		// Note that the mask item uses slot 14 with code 15, not slot 12.
		if (pInventory.maske.activeSelf)
		{
			menuItemler[14].gameObject.SetActive(true);
			once13 = false;
			menuItemler[14].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 15;
		}
		else
		{
			menuItemler[14].gameObject.SetActive(false);
		}
		if (pInventory.celikmaske.activeSelf)
		{
			menuItemler[15].gameObject.SetActive(true);
			once14 = false;
			menuItemler[15].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 16;
		}
		else
		{
			menuItemler[15].gameObject.SetActive(false);
		}


		if (pInventory.kolluk.activeSelf)
		{
			menuItemler[16].gameObject.SetActive(true);
			once15 = false;
			menuItemler[16].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 17;
		}
		else
		{
			menuItemler[16].gameObject.SetActive(false);
		}
		if (pInventory.eldiven.activeSelf)
		{
			menuItemler[17].gameObject.SetActive(true);
			once16 = false;
			menuItemler[17].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 18;
		}
		else
		{
			menuItemler[17].gameObject.SetActive(false);
		}


		if (pInventory.omuzluk.activeSelf)
		{
			menuItemler[18].gameObject.SetActive(true);
			once17 = false;
			menuItemler[18].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 19;
		}
		else
		{
			menuItemler[18].gameObject.SetActive(false);
		}
		// The vest and undershirt slots also show when their bool flag is set, even if their
		// object is inactive.
		if (pInventory.celikyelek.activeSelf || pInventory.celikyelekvar)
		{
			menuItemler[19].gameObject.SetActive(true);
			once18 = false;
			menuItemler[19].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 20;
		}
		else
		{
			menuItemler[19].gameObject.SetActive(false);
		}
		if (pInventory.atlet.activeSelf || pInventory.atletvar)
		{
			menuItemler[20].gameObject.SetActive(true);
			once19 = false;
			menuItemler[20].GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah = 21;
		}
		else
		{
			menuItemler[20].gameObject.SetActive(false);
		}

		// Layout runs last so that it sees the final visibility of every slot.
		poszisyonAyarla();
	}
	/// <summary>
	/// Places each active slot one slot height below the previous one, anchored at slot 0's y. For
	/// example, with slot 0 at y 0 and a height of 50, the active slots land at 0, -50, -100 and so
	/// on.
	/// </summary>
	public void poszisyonAyarla()
	{
		int sayac = 0;
		for (int i = 0; i < this.transform.GetChild(0).childCount; i++)
		{
			if (menuItemler[i].gameObject.activeSelf)
			{
				sayac++;
				Transform menuItem = menuItemler[i].GetComponent<Transform>();
				// y = anchor + height − height × count. The first active slot therefore sits
				// exactly at the anchor, and slot 0 does not move if it is active.
				menuItem.localPosition = new Vector3(menuItem.localPosition.x, (menuItemler[0].GetComponent<RectTransform>().localPosition.y + menuItem.GetComponent<RectTransform>().rect.height) - ((menuItem.GetComponent<RectTransform>().rect.height) * sayac), menuItem.localPosition.z);
			}
		}
	}
}
