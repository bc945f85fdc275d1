/*
 * Drops one inventory entry, chosen by hangiSilah, as a networked pickup in front of the local
 * player, then rebuilds the inventory UI. _silahCikart computes a spawn point from
 * CanvasPosSifirla.rootObjePlayer and instantiates the matching Photon prefab there. It carries
 * the held amount into the pickup's vp_ItemPickup and removes the entry from vp_PlayerInventory.
 * Wearables also hide their worn model, free bag space and notify other clients by RPC. Finally,
 * ItemleriBul and SilahlariDiz further up the UI hierarchy clear, reopen, reposition and reorder
 * the list.
 */
using UnityEngine;
using UnityEngine.UI;

public class silahCikart : Photon.MonoBehaviour
{
    /// <summary>
    /// Local player's vp_PlayerInventory, looked up in Start from the static
    /// CanvasPosSifirla.rootObjePlayer, so that static must be set before this button starts.
    /// </summary>
    private vp_PlayerInventory canta;

    /// <summary>
    /// Selects the switch case. Cases 1 to 21 each spawn a different prefab; any other value spawns
    /// nothing but the list is still refreshed.
    /// </summary>
    public int hangiSilah;
    private int cocuk;

    private Vector3 cikartNokta;

    private void Start()
    {
        cocuk = transform.parent.parent.parent.childCount;
        canta = CanvasPosSifirla.rootObjePlayer.GetComponent<vp_PlayerInventory>();
    }

    /// <summary>
    /// PhotonNetwork.Instantiate makes this client the owner of the new pickup, so this must run on
    /// the local player's client.
    /// </summary>
    public void _silahCikart()
    {
        // The spawn point is 0.2 units up and one unit forward. Example: a player at (10, 0, 5)
        // facing +z drops at (10, 0.2, 6).
        cikartNokta = new Vector3(CanvasPosSifirla.rootObjePlayer.position.x, CanvasPosSifirla.rootObjePlayer.position.y + .2f, CanvasPosSifirla.rootObjePlayer.position.z) + CanvasPosSifirla.rootObjePlayer.forward;
        CanvasPosSifirla.mySelf.GetComponent<CanvasPosSifirla>().inventory.GetComponent<ItemleriBul>().tekrardanAc();
        switch (hangiSilah)
        {
            case (1):

                // The ammo count is read before ShotgunCikar removes the weapon; this order is
                // what carries the loaded rounds into the pickup.
                GameObject shotgunObje = PhotonNetwork.Instantiate("PickupShotgun01", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                // The pickup takes the name of the matching prefab on the ItemPrefablari three
                // levels up.
                shotgunObje.name = transform.parent.parent.parent.GetComponent<ItemPrefablari>().shotgun.name;
                shotgunObje.GetComponent<isimyaz>().degerver = false;
                shotgunObje.GetComponent<vp_ItemPickup>().Amount = canta.shotgunMermi();
                Debug.Log(canta.shotgunMermi());
                canta.ShotgunCikar();
                // Every pickup is then set to yaw 90, overriding the player rotation passed to
                // Instantiate.
                shotgunObje.transform.eulerAngles = new Vector3(0, 90, 0);
                break;

            case (2):
                GameObject pistol = PhotonNetwork.Instantiate("PickupPistol01", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                pistol.name = transform.parent.parent.parent.GetComponent<ItemPrefablari>().pistol.name;
                pistol.GetComponent<isimyaz>().degerver = false;
                pistol.GetComponent<vp_ItemPickup>().Amount = canta.pistolmermi();
                canta.PistolCikar();
                pistol.transform.eulerAngles = new Vector3(0, 90, 0);
                break;

            case (3):
                GameObject bomba = PhotonNetwork.Instantiate("PickupGrenade01", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                bomba.name = transform.parent.parent.parent.GetComponent<ItemPrefablari>().grenade.name;
                bomba.GetComponent<isimyaz>().degerver = false;
                // The amount is fixed at 1, and bombaMermiCikar takes one from the inventory.
                bomba.GetComponent<vp_ItemPickup>().Amount = 1;
                canta.bombaMermiCikar();
                bomba.transform.eulerAngles = new Vector3(0, 90, 0);
                break;

            case (4):
                GameObject riffle = PhotonNetwork.Instantiate("PickupAssaultRifle01", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                riffle.name = transform.parent.parent.parent.GetComponent<ItemPrefablari>().assultRifle.name;
                riffle.GetComponent<isimyaz>().degerver = false;
                riffle.GetComponent<vp_ItemPickup>().Amount = canta.assaultgunMermi();
                canta.AssaultRifle01Cikar();
                riffle.transform.eulerAngles = new Vector3(0, 90, 0);
                break;

            case (5):
                GameObject shotgunMermi = PhotonNetwork.Instantiate("PickupShotgunShell", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                shotgunMermi.name = transform.parent.parent.parent.GetComponent<ItemPrefablari>().shotgunmermi.name;
                shotgunMermi.GetComponent<isimyaz>().degerver = false;
                shotgunMermi.GetComponent<vp_ItemPickup>().Amount = canta.shotgunYedekMermi();
                canta.shotgunMermiCikar();
                shotgunMermi.transform.eulerAngles = new Vector3(0, 90, 0);
                break;

            case (6):
                GameObject pistolMermi = PhotonNetwork.Instantiate("PickupPistol01Clip", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                pistolMermi.name = transform.parent.parent.parent.GetComponent<ItemPrefablari>().pistolmermi.name;
                pistolMermi.GetComponent<isimyaz>().degerver = false;
                pistolMermi.GetComponent<vp_ItemPickup>().Amount = canta.PistolYedekMermi();
                canta.PistolMermiCikar();
                pistolMermi.transform.eulerAngles = new Vector3(0, 90, 0);
                break;

            case (7):
                GameObject asultMermi = PhotonNetwork.Instantiate("PickupAssaultRifle01Clip", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                asultMermi.name = transform.parent.parent.parent.GetComponent<ItemPrefablari>().assultmermi.name;
                asultMermi.GetComponent<isimyaz>().degerver = false;
                asultMermi.GetComponent<vp_ItemPickup>().Amount = canta.asultYedekMermi();
                canta.asultMermiCikar();
                asultMermi.transform.eulerAngles = new Vector3(0, 90, 0);
                break;

            case (8):

                GameObject sniper = PhotonNetwork.Instantiate("SniperPickup", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                sniper.GetComponent<isimyaz>().degerver = false;
                sniper.GetComponent<vp_ItemPickup>().Amount = canta.sniperMermi();
                canta.SniperCikar();
                sniper.transform.eulerAngles = new Vector3(0, 90, 0);

                break;

            case (9):
                GameObject bicak = PhotonNetwork.Instantiate("PickupKnife01", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                canta.BicakCikar();
                bicak.transform.eulerAngles = new Vector3(0, 90, 0);
                break;

            case (10):
                // Each wearable case hides the worn copy and, where the case subtracts it, frees
                // 15 units of UsedSpace. It also sends GiyilebilirCikar with the item code to
                // other clients through the root player's PhotonView.
                GameObject kask = PhotonNetwork.Instantiate("kask", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                canta.kask.SetActive(false);
                canta.UsedSpace -= 15f;
                
                CanvasPosSifirla.rootObjePlayer.GetComponent<PhotonView>().RPC("GiyilebilirCikar", PhotonTargets.Others, hangiSilah);
                kask.transform.eulerAngles = new Vector3(0, 90, 0);
                break;
            case (11):
                GameObject cantalv1 = PhotonNetwork.Instantiate("cantalv1", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                canta.cantalv1.SetActive(false);
                CanvasPosSifirla.rootObjePlayer.GetComponent<PhotonView>().RPC("GiyilebilirCikar", PhotonTargets.Others, hangiSilah);
                // Scales capacity by 100/125, for example 125 becomes 100; UsedSpace is left
                // unchanged.
                canta.SetTotalSpace(canta.TotalSpace * 100f / 125f);
                cantalv1.transform.eulerAngles = new Vector3(0, 90, 0);
                break;
            case (12):
                GameObject healthKit = PhotonNetwork.Instantiate("HealthKit", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                // Frees 10 units and removes one kit; the health button is hidden once the count
                // reaches zero or below.
                canta.UsedSpace -= 10f;
                canta.HealthKitSayisi -= 1;
                if (canta.HealthKitSayisi <= 0)
                {
                    canta.healthButton.SetActive(false);
                }
                healthKit.transform.eulerAngles = new Vector3(0, 90, 0);
                break;
            case (13):
                GameObject cantalv2 = PhotonNetwork.Instantiate("cantalv2", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                canta.cantalv2.SetActive(false);
                CanvasPosSifirla.rootObjePlayer.GetComponent<PhotonView>().RPC("GiyilebilirCikar", PhotonTargets.Others, hangiSilah);
                // Scales capacity by 100/150, for example 150 becomes 100.
                canta.SetTotalSpace(canta.TotalSpace * 100f / 150f);
                cantalv2.transform.eulerAngles = new Vector3(0, 90, 0);
                break;

            case (14):
                GameObject kasklv2 = PhotonNetwork.Instantiate("kasklv2", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                canta.kasklv2.SetActive(false);
                CanvasPosSifirla.rootObjePlayer.GetComponent<PhotonView>().RPC("GiyilebilirCikar", PhotonTargets.Others, hangiSilah);
                canta.UsedSpace -= 15f;
                kasklv2.transform.eulerAngles = new Vector3(0, 90, 0);
                break;

            case (15):
                GameObject maske = PhotonNetwork.Instantiate("maske", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                canta.maske.SetActive(false);
                CanvasPosSifirla.rootObjePlayer.GetComponent<PhotonView>().RPC("GiyilebilirCikar", PhotonTargets.Others, hangiSilah);
                canta.UsedSpace -= 15f;
                maske.transform.eulerAngles = new Vector3(0, 90, 0);
                break;

            case (16):
                GameObject celikmaske = PhotonNetwork.Instantiate("celikmaske", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                canta.celikmaske.SetActive(false);
                CanvasPosSifirla.rootObjePlayer.GetComponent<PhotonView>().RPC("GiyilebilirCikar", PhotonTargets.Others, hangiSilah);
                canta.UsedSpace -= 15f;
                celikmaske.transform.eulerAngles = new Vector3(0, 90, 0);
                break;

            case (17):
                GameObject kolluk = PhotonNetwork.Instantiate("kolluk", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                canta.kolluk.SetActive(false);
                CanvasPosSifirla.rootObjePlayer.GetComponent<PhotonView>().RPC("GiyilebilirCikar", PhotonTargets.Others, hangiSilah);
                canta.UsedSpace -= 15f;
                kolluk.transform.eulerAngles = new Vector3(0, 90, 0);
                break;

            case (18):
                GameObject eldiven = PhotonNetwork.Instantiate("eldiven", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                canta.eldiven.SetActive(false);
                CanvasPosSifirla.rootObjePlayer.GetComponent<PhotonView>().RPC("GiyilebilirCikar", PhotonTargets.Others, hangiSilah);
                canta.UsedSpace -= 15f;
                eldiven.transform.eulerAngles = new Vector3(0, 90, 0);
                break;

            case (19):
                GameObject omuzluk = PhotonNetwork.Instantiate("omuzluk", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                canta.omuzluk.SetActive(false);
                CanvasPosSifirla.rootObjePlayer.GetComponent<PhotonView>().RPC("GiyilebilirCikar", PhotonTargets.Others, hangiSilah);
                canta.UsedSpace -= 15f;
                omuzluk.transform.eulerAngles = new Vector3(0, 90, 0);
                break;

            case (20):
                GameObject celikyelek = PhotonNetwork.Instantiate("celikyelek", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                canta.celikyelek.SetActive(false);
                CanvasPosSifirla.rootObjePlayer.GetComponent<PhotonView>().RPC("GiyilebilirCikar", PhotonTargets.Others, hangiSilah);
                canta.UsedSpace -= 15f;
                celikyelek.transform.eulerAngles = new Vector3(0, 90, 0);
                // Works out which torso model shows now that the vest is gone.
                VucutAtletCelikYelekDuzenle("celikyelek");
                break;

            case (21):
                GameObject atlet = PhotonNetwork.Instantiate("atlet", cikartNokta, CanvasPosSifirla.rootObjePlayer.rotation, 0);
                canta.atlet.SetActive(false);
                CanvasPosSifirla.rootObjePlayer.GetComponent<PhotonView>().RPC("GiyilebilirCikar", PhotonTargets.Others, hangiSilah);
                canta.UsedSpace -= 15f;
                Debug.Log("atlet cikardi --------------------------------------------------");
                atlet.transform.eulerAngles = new Vector3(0, 90, 0);
                VucutAtletCelikYelekDuzenle("atlet");
                break;
        }

        // Refresh order: clear the list, reopen it, reposition the entries, then ask SilahlariDiz,
        // five levels up, for a delayed reorder.
        transform.parent.parent.parent.parent.GetComponent<ItemleriBul>().clearAll();
        transform.parent.parent.parent.parent.GetComponent<ItemleriBul>().tekrardanAc();
        transform.parent.parent.parent.parent.GetComponent<ItemleriBul>().poszisyonAyarla();
        transform.parent.parent.parent.parent.parent.GetComponent<SilahlariDiz>().SilahSiralamaGecikmeli();
    }
    /// <summary>
    /// Keeps one torso model visible. Removing atlet shows vucut unless celikyelek is still worn.
    /// Removing celikyelek shows atlet if it is worn, otherwise vucut. Any other string changes
    /// nothing.
    /// </summary>
    private void VucutAtletCelikYelekDuzenle(string CikarilanObje)
    {
        if (CikarilanObje == "atlet")
        {
            canta.atletvar = false;
            if (!canta.celikyelekvar)
            {
                canta.vucut.SetActive(true);
            }
        }
        else if (CikarilanObje == "celikyelek")
        {
            canta.celikyelekvar = false;
            if (canta.atletvar)
            {
                canta.atlet.SetActive(true);
            }
            else
            {
                canta.vucut.SetActive(true);
            }
        }
    }
}
