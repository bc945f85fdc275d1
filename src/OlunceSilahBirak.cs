/*
 * Spawns a loot container in front of this player and fills it with pickup copies of what the
 * player's vp_PlayerInventory holds. InventoryBirak, run as a Photon RPC, places the container
 * half a unit up and one unit forward. It then checks each weapon, ammo pool, worn item and health
 * kit in turn and instantiates the matching prefab from Resources. Each pickup goes through
 * SilahiKutuyaSigdir, which freezes its physics, widens its trigger radius, points its isimyaz
 * component at the container and shrinks it. The onceSpawn flag makes every later call on the same
 * component do nothing.
 */
using UnityEngine;

public class OlunceSilahBirak : Photon.MonoBehaviour {

    /// <summary>
    /// World position where the container is placed; it is also printed in the debug log line of
    /// each pickup.
    /// </summary>
    Vector3 cikartNokta;
    /// <summary>
    /// Container created at the start of the first InventoryBirak run. SilahiKutuyaSigdir reads it,
    /// so it must be assigned before any pickup is processed.
    /// </summary>
    GameObject oluinventory;
    /// <summary>
    /// Scale given to every pickup: a tenth of unit size on each axis.
    /// </summary>
    Vector3 kucultucuVector = new Vector3(.1f, .1f, .1f);
    /// <summary>
    /// Cleared at the end of the first InventoryBirak run, so the drop happens at most once per
    /// component.
    /// </summary>
    bool onceSpawn = true;
    /// <summary>
    /// Marked for Photon so other clients can invoke it on this object. Each client that runs it
    /// creates its own copies with Unity's local Instantiate, not with network instantiation.
    /// </summary>
    [PunRPC]
    public void InventoryBirak()
    {
        // Once this flag is false, the whole body is skipped.
        if (onceSpawn)
        {
            // Example: a player at (0,0,0) facing +Z gives (0, 0.5, 1), half a unit above the
            // pivot plus one unit along forward.
            cikartNokta = new Vector3(transform.position.x, transform.position.y + .5f, transform.position.z) + transform.forward;
           
            // The container has to exist before any pickup, because each SilahiKutuyaSigdir call
            // assigns the container's transform.
            oluinventory = Instantiate(Resources.Load("OluInvent")) as GameObject;
            oluinventory.transform.position = cikartNokta;

            // Every check below reads this component, so the player object must carry
            // vp_PlayerInventory.
            vp_PlayerInventory playerInventory = transform.GetComponent<vp_PlayerInventory>();
            // bu if bloklarinin hepsi ayni mimarideedir
            if (playerInventory.GetItem("Shotgun01") != null)
            {
                // Amount is copied from the inventory's loaded shotgun round count, so the pickup
                // carries that number.
                GameObject shotgunPickup = Instantiate(Resources.Load("PickupShotgun01")) as GameObject;
                SilahiKutuyaSigdir(shotgunPickup);
                // degerver is cleared only on the shotgun, pistol and grenade pickups; the other
                // pickups keep the value set in their prefab.
                shotgunPickup.GetComponent<isimyaz>().degerver = false;
                shotgunPickup.GetComponent<vp_ItemPickup>().Amount = playerInventory.shotgunMermi();
            }

            if (playerInventory.GetItem("Pistol01") != null)
            {
                GameObject pistolPickup = Instantiate(Resources.Load("PickupPistol01")) as GameObject;
                SilahiKutuyaSigdir(pistolPickup);
                pistolPickup.GetComponent<isimyaz>().degerver = false;
                pistolPickup.GetComponent<vp_ItemPickup>().Amount = playerInventory.pistolmermi();
            }

            // Grenades are checked through bombaUnit rather than GetItem. A single pickup with
            // Amount 1 is dropped, whatever the grenade count is.
            if (playerInventory.bombaUnit())
            {
                GameObject grenadePickup = Instantiate(Resources.Load("PickupGrenade01")) as GameObject;
                SilahiKutuyaSigdir(grenadePickup);
                grenadePickup.GetComponent<isimyaz>().degerver = false;
                grenadePickup.GetComponent<vp_ItemPickup>().Amount = 1;
            }
            if (playerInventory.GetItem("AssaultRifle01") != null)
            {
                GameObject asulRifPickup = Instantiate(Resources.Load("PickupAssaultRifle01")) as GameObject;
                SilahiKutuyaSigdir(asulRifPickup);
                asulRifPickup.GetComponent<vp_ItemPickup>().Amount = playerInventory.assaultgunMermi();
            }

            if (playerInventory.GetItem("Knife01") != null)
            {
                GameObject knifePickup = Instantiate(Resources.Load("PickupKnife01")) as GameObject;
                SilahiKutuyaSigdir(knifePickup);
                knifePickup.GetComponent<vp_ItemPickup>().Amount = 1;
            }

            // Spare ammo is dropped as separate pickups whose Amount is the reserve count returned
            // by the matching inventory method.
            if (playerInventory.shotgunUnit())
            {
                GameObject shotgunShellpickup = Instantiate(Resources.Load("PickupShotgunShell")) as GameObject;
                SilahiKutuyaSigdir(shotgunShellpickup);
                shotgunShellpickup.GetComponent<vp_ItemPickup>().Amount = playerInventory.shotgunYedekMermi();
            }
            if (playerInventory.pistolUnit())
            {
                GameObject pistolClipPickup = Instantiate(Resources.Load("PickupPistol01Clip")) as GameObject;
                SilahiKutuyaSigdir(pistolClipPickup);
                pistolClipPickup.GetComponent<vp_ItemPickup>().Amount = playerInventory.PistolYedekMermi();
            }
            if (playerInventory.asultUnit())
            {
                GameObject assaultgunClipPikcup = Instantiate(Resources.Load("PickupAssaultRifle01Clip")) as GameObject;
                SilahiKutuyaSigdir(assaultgunClipPikcup);
                assaultgunClipPikcup.GetComponent<vp_ItemPickup>().Amount = playerInventory.asultYedekMermi();
            }
            if (playerInventory.GetItem("Sniper") != null)
            {
                GameObject sniperPickup = Instantiate(Resources.Load("SniperPickup")) as GameObject;
                SilahiKutuyaSigdir(sniperPickup);
                sniperPickup.GetComponent<vp_ItemPickup>().Amount = playerInventory.sniperMermi();
            }           

            // Worn gear is detected by whether its model object on the player is active. These
            // pickups keep their prefab's Amount.
            if (playerInventory.kask.activeSelf)
            {
                GameObject kask = Instantiate(Resources.Load("kask")) as GameObject;
                SilahiKutuyaSigdir(kask);
            }
            if (playerInventory.cantalv1.activeSelf)
            {
                GameObject cantalv1 = Instantiate(Resources.Load("cantalv1")) as GameObject;
                SilahiKutuyaSigdir(cantalv1);
            }
            if (playerInventory.kasklv2.activeSelf)
            {
                GameObject kasklv2 = Instantiate(Resources.Load("kasklv2")) as GameObject;
                SilahiKutuyaSigdir(kasklv2);
            }
            if (playerInventory.cantalv2.activeSelf)
            {
                GameObject cantalv2 = Instantiate(Resources.Load("cantalv2")) as GameObject;
                SilahiKutuyaSigdir(cantalv2);
            }
            // One pickup per health kit: a count of 3 spawns three HealthKit objects, all tied to
            // the same container.
            if(playerInventory.HealthKitSayisi > 0)
            {
                for (int i = 0; i < playerInventory.HealthKitSayisi; i++)
                {
                    GameObject healthKit = Instantiate(Resources.Load("HealthKit")) as GameObject;
                    SilahiKutuyaSigdir(healthKit);
                }
                
            }
            if (playerInventory.maske.activeSelf)
            {
                GameObject maske = Instantiate(Resources.Load("maske")) as GameObject;
                SilahiKutuyaSigdir(maske);
            }
            if (playerInventory.celikmaske.activeSelf)
            {
                GameObject celikmaske = Instantiate(Resources.Load("celikmaske")) as GameObject;
                SilahiKutuyaSigdir(celikmaske);
            }
            if (playerInventory.kolluk.activeSelf)
            {
                GameObject kolluk = Instantiate(Resources.Load("kolluk")) as GameObject;
                SilahiKutuyaSigdir(kolluk);
            }
            if (playerInventory.eldiven.activeSelf)
            {
                GameObject eldiven = Instantiate(Resources.Load("eldiven")) as GameObject;
                SilahiKutuyaSigdir(eldiven);
            }
            if (playerInventory.omuzluk.activeSelf)
            {
                GameObject omuzluk = Instantiate(Resources.Load("omuzluk")) as GameObject;
                SilahiKutuyaSigdir(omuzluk);
            }
            if (playerInventory.celikyelek.activeSelf)
            {
                GameObject celikyelek = Instantiate(Resources.Load("celikyelek")) as GameObject;
                SilahiKutuyaSigdir(celikyelek);
            }
            if (playerInventory.atlet.activeSelf)
            {
                GameObject atlet = Instantiate(Resources.Load("atlet")) as GameObject;
                SilahiKutuyaSigdir(atlet);
            }
            // Set only after all drops, so the whole list is produced in a single call.
            onceSpawn = false;
        }
        
    }

    /// <summary>
    /// Expects the prefab to have a Rigidbody, a SphereCollider and an isimyaz component, and
    /// expects oluinventory to be assigned already.
    /// </summary>
    private void SilahiKutuyaSigdir(GameObject instantiatedobj)
    {
        /// <summary>
        /// silahi kutuya soket ettirmek icin oyun sirasinda ufalt buyut yaparak sigdirma
        /// </summary>
        instantiatedobj.GetComponent<Rigidbody>().isKinematic = true; // velocity i deactive et
        // Radius is in local units. With the 0.1 scale applied below and no parent, the world
        // radius is 16 × 0.1 = 1.6 units.
        instantiatedobj.GetComponent<SphereCollider>().radius = 16;
        // The pickup is not parented to the container; it only holds a reference to it through
        // this field.
        instantiatedobj.GetComponent<isimyaz>().inventory = oluinventory.transform;
        Debug.Log(transform.name + "   " + cikartNokta.ToString());
        // Replaces whatever scale the prefab had.
        instantiatedobj.transform.localScale = kucultucuVector;
    }
}
