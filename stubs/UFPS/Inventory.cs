// Replacement for the first-person controller kit's inventory, item pickups and unit bank types.
using System.Collections.Generic;
using UnityEngine;

public class vp_UnitBankType : Object { }

public class vp_PlayerInventory : MonoBehaviour
{
	// Item name -> units: loaded rounds of a weapon (Shotgun01, Pistol01, AssaultRifle01, Knife01, Sniper),
	// spare ammo (ShotgunShell, Pistol01Clip, AssaultRifle01Clip), grenades in their bank (Grenade01).
	public Dictionary<string, int> Items = new Dictionary<string, int>();

	public GameObject kask, kasklv2, cantalv1, cantalv2, maske, celikmaske, kolluk, eldiven, omuzluk, celikyelek, atlet, vucut, healthButton;
	public bool celikyelekvar, atletvar;
	public int HealthKitSayisi;
	public float UsedSpace, TotalSpace;

	public void SetTotalSpace(float space) { TotalSpace = space; }

	public int? GetItem(string item) => Items.TryGetValue(item, out int units) ? units : null;
	int Units(string item) => GetItem(item) ?? 0;

	internal void GiveItem(string item, int units)
	{
		if (item == "HealthKit")
		{
			HealthKitSayisi++;
			UsedSpace += 10;
			healthButton.SetActive(true);
		}
		else Items[item] = Units(item) + units;
	}

	public void TryGiveUnitBank(vp_UnitBankType unitBank, int units, int id) { GiveItem(unitBank.name, units); }

	public void TumItemYokEt()
	{
		Items.Clear();
		UsedSpace -= 10 * HealthKitSayisi;
		HealthKitSayisi = 0;
		healthButton.SetActive(false);
	}

	public int shotgunMermi() => Units("Shotgun01");
	public int shotgunYedekMermi() => Units("ShotgunShell");
	public int pistolmermi() => Units("Pistol01");
	public int PistolYedekMermi() => Units("Pistol01Clip");
	public int assaultgunMermi() => Units("AssaultRifle01");
	public int asultYedekMermi() => Units("AssaultRifle01Clip");
	public int sniperMermi() => Units("Sniper");

	public bool bombaUnit() => Units("Grenade01") > 0;
	public bool shotgunUnit() => shotgunYedekMermi() > 0;
	public bool pistolUnit() => PistolYedekMermi() > 0;
	public bool asultUnit() => asultYedekMermi() > 0;

	public void ShotgunCikar() { Items.Remove("Shotgun01"); }
	public void PistolCikar() { Items.Remove("Pistol01"); }
	public void AssaultRifle01Cikar() { Items.Remove("AssaultRifle01"); }
	public void SniperCikar() { Items.Remove("Sniper"); }
	public void BicakCikar() { Items.Remove("Knife01"); }
	public void shotgunMermiCikar() { Items.Remove("ShotgunShell"); }
	public void PistolMermiCikar() { Items.Remove("Pistol01Clip"); }
	public void asultMermiCikar() { Items.Remove("AssaultRifle01Clip"); }
	// One grenade leaves the bank; the bank itself stays.
	public void bombaMermiCikar() { if (bombaUnit()) Items["Grenade01"]--; }
}

public class vp_ItemPickup : MonoBehaviour
{
	public int Amount;

	// The item is named by the pickup object: "PickupShotgun01" holds Shotgun01, "SniperPickup" Sniper, "HealthKit" a health kit.
	public string Item => name.Replace("(Clone)", "").Replace("Pickup", "");

	public void TryGiveTo(GameObject player)
	{
		player.GetComponent<vp_PlayerInventory>().GiveItem(Item, Amount);
		Destroy(gameObject);
	}
}
