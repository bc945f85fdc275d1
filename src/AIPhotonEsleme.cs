/*
 * Keeps a networked tactical AI character in step across Photon clients. The owning client runs
 * the AI: each LateUpdate it re-enables the AI scripts, and OnPhotonSerializeView streams
 * position, rotation, firing, name index, placement and armor index to the others. Non-owning
 * clients read that stream in the same order. Each LateUpdate they switch their local AI scripts
 * off, ease the transforms toward the received pose, replay shots and copy the name and placement.
 * Start registers the character with the Oyuniciskor scoreboard and schedules armor selection,
 * while Oldu and the vuranKim RPC report the kill once per client.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AIPhotonEsleme : Photon.MonoBehaviour
{
    #region enteger

    [Header("Eslenmesi Gereken Transformlar")]
    public Transform spine2;
    public Transform bulletSpawn;

    [Header("Eslenmesi Gereken boollar")]
    public bool aiOldu;
    public bool originAtesEtti;
    public bool yerlestirildi;

    /// <summary>
    /// Start replaces a value of 0 with 1.
    /// </summary>
    [Header("Zirh carpani belirle Yoksa 1")]
    public float zirhEtkisi;

    [Header("Ismmi")]
    public string ai_isim;

    #endregion

    #region stringler

    public string[] isimDizisi;
    /// <summary>
    /// Index into isimDizisi, picked on the owner and sent as stream item 8; non-owners overwrite
    /// it each LateUpdate from recieved_isimno.
    /// </summary>
    public int isimno;
    public int recieved_isimno;

    public string aiVuranIsmi;
    public string recievedVuranismi;
    #endregion

    #region nonspecificvectorsdots

    private Vector3 recievedPosition;
    public Transform recievedSpine2;
    public Transform recievedBulletPos;

    public bool recievedisfiring;
    public bool recievediswaiting;
    public bool recievedAtesEtti;
    public bool recievedaioldu;
    public bool recieved_yerlestirildi;

    public GameObject rootObje;
    public GameObject animatorluobje;
    public Vector3 animatorluobjevector;
    public Quaternion animatorluobjeRot;
    public Quaternion recievedRot;


    #endregion

    #region Scripts
    private TacticalAI.GunScript myGunScript;
    private TacticalAI.HealthScript healthscript;

    #endregion

    #region GameObjects

    public GameObject ragdoll;
    #endregion

    #region Floatlar

    #endregion

    #region Intler

    /// <summary>
    /// Index into armorlar: the owner picks it at random, non-owners take the last received value,
    /// and InventorySpawnla drops a matching armor only when it is above 0.
    /// </summary>
    private int zirhnumarasi;
    private int recievedzirhnumarasi;

    #endregion

    #region Stringler

    private string myName;

    #endregion

    #region Vectorler

    #endregion

    #region Dotlar

    #endregion

    #region Gameobjectsarray

    public GameObject[] armorlar;
    #endregion

    #region Stringarray

    public string[] spwanarmorisim;
    #endregion

    #region Bool
    private bool photonviewwasmine;
    /// <summary>
    /// Downward direction for RaycastCiz; Physics.Raycast normalizes the direction, so the -20 only
    /// means straight down.
    /// </summary>
    Vector3 fwd = new Vector3(0, -20, 0);
    /// <summary>
    /// Position at the end of the previous LateUpdate (or at OnEnable); NavigasyonAcKapa snaps back
    /// to it before navigation is turned on.
    /// </summary>
    Vector3 lastPos;
    /// <summary>
    /// Lets NavigasyonAcKapa start bekle once; KapatilacakScriptleriKapat sets it back to true.
    /// </summary>
    private bool onceNav = true;
    private bool onceSpawn = true;
    private bool oldu;
    /// <summary>
    /// True after KapananScriptleriAc and false after KapatilacakScriptleriKapat; NavigasyonAcKapa
    /// acts only while it is true.
    /// </summary>
    private bool mineornot;
    private bool once = true;
    private bool yazdironce = true;
    /// <summary>
    /// Set when bekle finishes enabling navigation; from then on NavigasyonAcKapa does nothing.
    /// </summary>
    private bool _bekle;
    #endregion

    #region Arrayler + Kutu
    [Header("Spawnlanacak Objelerin isimleri")]
    public string[] spawnlanacakObjeisimleri;
    /// <summary>
    /// Keeps Oldu to a single send; vuranKim also sets it.
    /// </summary>
    bool kendineDonme;
    #endregion

    #region Coroutine
    #endregion

    #region Diger
    #endregion

    #region Shader
    #endregion

    #region Avalibledegerler
    #endregion

    #region View
    #endregion

    #region Wwww

    #endregion



    #region PhotonFonksiyonu

    /// <summary>
    /// Writes and reads eleven values. The read order must match the write order item for item,
    /// because each ReceiveNext is cast to the type written at that position, and a mismatch throws
    /// an InvalidCastException.
    /// </summary>
    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {

        if (stream.isWriting)
        {
            stream.SendNext(rootObje.transform.position); //0
            stream.SendNext(aiOldu); //1
            stream.SendNext(rootObje.GetComponent<TacticalAI.GunScript>().isFiring);//2
            stream.SendNext(rootObje.GetComponent<TacticalAI.GunScript>().isWaiting);//3
            stream.SendNext(originAtesEtti);//4
            stream.SendNext(animatorluobje.transform.position);//5
            stream.SendNext(animatorluobje.transform.rotation);//6
            stream.SendNext(rootObje.transform.rotation);//7
            stream.SendNext(isimno);//8
            stream.SendNext(yerlestirildi);//9
            stream.SendNext(zirhnumarasi);//10

        }
        else
        {
            // Item 0. The reader only stores values here, and LateUpdate applies them, so received
            // state takes effect at the next LateUpdate.
            recievedPosition = (Vector3)stream.ReceiveNext();
            recievedaioldu = (bool)stream.ReceiveNext(); //1
            recievedisfiring = (bool)stream.ReceiveNext();//2
            recievediswaiting = (bool)stream.ReceiveNext();//3
            recievedAtesEtti = (bool)stream.ReceiveNext();//4
            animatorluobjevector = (Vector3)stream.ReceiveNext();//5
            animatorluobjeRot = (Quaternion)stream.ReceiveNext();//6
            recievedRot = (Quaternion)stream.ReceiveNext();//7
            recieved_isimno = (int)stream.ReceiveNext();//8
            recieved_yerlestirildi = (bool)stream.ReceiveNext();// 9
            recievedzirhnumarasi = (int)stream.ReceiveNext();//10
        }
    }
    #endregion

    #region StartEnableAwake

    private void Start()
    {
        #region photonview

        if (photonView.isMine) //bu istemci sahip ise
        {
            // Integer Random.Range excludes the upper bound, so the index falls in 0..Length-1;
            // with an empty isimDizisi the next line would throw.
            isimno = Random.Range(0, isimDizisi.Length);
            ai_isim = isimDizisi[isimno];
            // Both branches count the AI and add it to the player list, so each client tallies
            // every instance once in Start.
            CanvasPosSifirla.mySelf.GetComponent<Oyuniciskor>().yapayzekasayisi++;
            CanvasPosSifirla.mySelf.GetComponent<Oyuniciskor>().YapayVeOriginalPlayerlar.Add(this.gameObject);
            myName = transform.name;
            // ZirhAl runs 80 seconds later on every client; on non-owners it uses whatever armor
            // index has arrived through the stream by then.
            Invoke("ZirhAl", 80f);
        }
        else//sahiphenz degil
        {
            CanvasPosSifirla.mySelf.GetComponent<Oyuniciskor>().yapayzekasayisi++;
            CanvasPosSifirla.mySelf.GetComponent<Oyuniciskor>().YapayVeOriginalPlayerlar.Add(this.gameObject);
            myName = transform.name;
            Invoke("ZirhAl", 80f);
        }

        #endregion
        if (zirhEtkisi == 0)
            zirhEtkisi = 1;
    }

    #endregion

    /// <summary>
    /// For about one second, snaps the object each frame to the first hit straight below its
    /// current position. It then turns the AI scripts on and leaves this object's GunScript off;
    /// only the owner starts it, from OnEnable.
    /// </summary>
    IEnumerator RaycastCiz()
    {
        float time = 0;
        // time grows by frame time, so the loop covers the frames within roughly 1 second, for
        // example about 60 frames at 60 fps.
        while (time <= 1)
        {
            time += Time.deltaTime;
            RaycastHit hit;
            if (Physics.Raycast(transform.position, fwd, out hit))
            {
                transform.position = hit.point;
            }
            yield return null;
        }

        KapananScriptleriAc();
        GetComponent<TacticalAI.GunScript>().enabled = false;
    }

    /// <summary>
    /// The owner draws a random index and non-owners use received item 10. With three armors the
    /// owner draws 0, 1 or 2, and the chosen armorlar entry is activated.
    /// </summary>
    private void ZirhAl()
    {
        if (photonView.isMine)
        {
            zirhnumarasi = Random.Range(0, armorlar.Length);
        }
        else
        {
            zirhnumarasi = recievedzirhnumarasi;
        }

        armorlar[zirhnumarasi].SetActive(true);
    }

    /// <summary>
    /// Turns the gun off and records the start position; the owner then settles the body onto the
    /// ground through RaycastCiz.
    /// </summary>
    void OnEnable()
    {
        myGunScript = rootObje.GetComponent<TacticalAI.GunScript>();
        myGunScript.enabled = false;
        lastPos = transform.position;
        if (photonView.isMine)
        {
            StartCoroutine(RaycastCiz());
        }
    }

    #region UpdateVeImDoInActive

    private void LateUpdate()
    {

        if (photonView.isMine) //burs benim kontrolumde
        {
            // Runs every frame on the owner. silahsizKal comes after it, so the unarmed clone's
            // gun and aiming stay off even though KapananScriptleriAc turns RotateToAimGunScript
            // back on.
            KapananScriptleriAc();
            silahsizKal();
            if (aiOldu)
            {
                // KillAI is called on every LateUpdate while aiOldu stays true.
                GetComponent<TacticalAI.BaseScript>().KillAI();
            }
            photonviewwasmine = true;
        }
        else
        {
            // Non-owners replay the received state, and KapatilacakScriptleriKapat keeps the local
            // AI from driving the body itself.
            AIAtesEt();
            TransformEsle();
            OlumEsle();
            KapatilacakScriptleriKapat();
            isimEsle();
            YerlestirmeEsle();
            silahsizKal();
            photonviewwasmine = false;
        }
        // Recorded last, so on the next frame NavigasyonAcKapa sees the position from the end of
        // this one.
        lastPos = transform.position;
    }

    #endregion

    #region FonksiyonAlanı1

    private void SpineVeBulletPosEsle()
    {
        spine2 = recievedSpine2;
        bulletSpawn = recievedBulletPos;
    }

    #endregion

    #region FonksiyonAlanı2

    /// <summary>
    /// Calls FireOneShot on every LateUpdate in which received item 4 is true.
    /// </summary>
    private void AIAtesEt()
    {
        if (recievedAtesEtti)
        {
            myGunScript.FireOneShot();
        }
    }

    #endregion

    #region FonksiyonAlanı3

    /// <summary>
    /// Lerp with Time.deltaTime as the factor closes that fraction of the remaining gap each frame.
    /// At 60 fps that is about 1/60, so a 6-unit gap shrinks by 0.1 on the first frame and the pose
    /// only approaches the target, never jumping to it.
    /// </summary>
    private void TransformEsle()
    {
        rootObje.transform.position = Vector3.Lerp(rootObje.transform.position, recievedPosition, Time.deltaTime);
        animatorluobje.transform.position = Vector3.Lerp(animatorluobje.transform.position, animatorluobjevector, Time.deltaTime);
        rootObje.transform.rotation = Quaternion.Lerp(rootObje.transform.rotation, recievedRot, Time.deltaTime);
        animatorluobje.transform.rotation = Quaternion.Lerp(animatorluobje.transform.rotation, animatorluobjeRot, Time.deltaTime);

    }

    #endregion

    #region FonksiyonAlanı4

    private void OlumEsle()
    {

    }

    #endregion

    #region KapatılacakScriptleri

    /// <summary>
    /// Disables the local AI, gun, animation and navigation on non-owners each frame, and leaves
    /// BaseScript as it is once aiOldu is true. Clearing mineornot and resetting onceNav re-arms
    /// the once-only branch of NavigasyonAcKapa.
    /// </summary>
    private void KapatilacakScriptleriKapat()
    {
        if (!aiOldu)
        {
            rootObje.GetComponent<TacticalAI.BaseScript>().enabled = false;
        }
        rootObje.GetComponent<TacticalAI.RotateToAimGunScript>().enabled = false;
        rootObje.GetComponent<TacticalAI.CoverFinderScript>().enabled = false;
        rootObje.GetComponent<TacticalAI.GunScript>().enabled = false;
        rootObje.GetComponent<TacticalAI.AnimationScript>().enabled = false;
        mineornot = false;
        GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
        rootObje.GetComponent<TacticalAI.NavmeshInterface>().enabled = false;
        onceNav = true;
    }

    #endregion

    #region KapanacakScriptleriAc

    /// <summary>
    /// Re-enables every AI script except GunScript, marks this client as driving the AI and asks
    /// NavigasyonAcKapa to bring navigation back.
    /// </summary>
    public void KapananScriptleriAc()
    {
        rootObje.GetComponent<TacticalAI.BaseScript>().enabled = true;
        rootObje.GetComponent<TacticalAI.RotateToAimGunScript>().enabled = true;
        rootObje.GetComponent<TacticalAI.CoverFinderScript>().enabled = true;
        rootObje.GetComponent<TacticalAI.AnimationScript>().enabled = true;
        mineornot = true;
        NavigasyonAcKapa(true);
    }

    /// <summary>
    /// Only the first call after onceNav is set, and only before bekle has finished, moves the
    /// object back to lastPos and starts bekle.
    /// </summary>
    private void NavigasyonAcKapa(bool io)
    {
        if (!_bekle && mineornot)
        {
            if (onceNav)
            {
                onceNav = false;
                transform.position = lastPos;
                StartCoroutine(bekle());
            }
        }
    }

    /// <summary>
    /// Waits 3 seconds before enabling NavMeshAgent and NavmeshInterface, then sets _bekle so no
    /// further bekle starts.
    /// </summary>
    IEnumerator bekle()
    {
        yield return new WaitForSeconds(3f);
        GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
        rootObje.GetComponent<TacticalAI.NavmeshInterface>().enabled = true;

        _bekle = true;
    }
    #endregion

    #region FonksiyonAlanı5
    /// <summary>
    /// Re-enables GunScript on rootObje unless the name captured in Start is the unarmed clone's.
    /// </summary>
    public void masterDegisinceAc()
    {
        if (myName != "Photon1Silahsiz(Clone)")
        {
            rootObje.GetComponent<TacticalAI.GunScript>().enabled = true;
        }
    }
    #endregion

    #region FonksiyonAlanı6
    /// <summary>
    /// Drops a loot box once. It loads OluInvent from Resources one unit up and one unit forward,
    /// then creates every item named in spawnlanacakObjeisimleri plus the armor matching
    /// zirhnumarasi, fitting each one to the box.
    /// </summary>
    public void InventorySpawnla()
    {
        if (onceSpawn)
        {

            Vector3 cikartNokta;
            cikartNokta = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z) + transform.forward;
            GameObject EmptyInventory = Instantiate(Resources.Load("OluInvent")) as GameObject;
            EmptyInventory.transform.position = cikartNokta;
            for (int x = 0; x < spawnlanacakObjeisimleri.Length; x++)
            {
                var instantiatedobj = Instantiate(Resources.Load(spawnlanacakObjeisimleri[x])) as GameObject;
                SilahiKutuyaSigdir(instantiatedobj, EmptyInventory);
            }
            for (int i = 0; i < spwanarmorisim.Length; i++)
            {
                // Only the armor whose index equals zirhnumarasi is created, and index 0 creates
                // none; with zirhnumarasi 2, only spwanarmorisim[2] is spawned.
                if (zirhnumarasi == i && zirhnumarasi > 0)
                {
                    var instantiatedobj = Instantiate(Resources.Load(spwanarmorisim[i])) as GameObject;
                    SilahiKutuyaSigdir(instantiatedobj, EmptyInventory);
                }

            }
            onceSpawn = false;
        }
    }

    /// <summary>
    /// Expects the prefab to carry Rigidbody, SphereCollider and isimyaz. It is made kinematic,
    /// linked to the box and scaled to a tenth, so as an unparented object its collider's world
    /// radius comes to 16 × 0.1 = 1.6.
    /// </summary>
    void SilahiKutuyaSigdir(GameObject instantiatedobj, GameObject kutu)
    {
        instantiatedobj.GetComponent<Rigidbody>().isKinematic = true;
        instantiatedobj.GetComponent<SphereCollider>().radius = 16;
        instantiatedobj.GetComponent<isimyaz>().inventory = kutu.transform;
        instantiatedobj.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
    }

    #endregion

    #region FonksiyonAlanı7

    /// <summary>
    /// Copies received item 8; before the first update it is 0, so isimDizisi must hold at least
    /// one name.
    /// </summary>
    private void isimEsle()
    {
        isimno = recieved_isimno;
        ai_isim = isimDizisi[isimno];
    }
    #endregion

    #region FonksiyonAlanı8

    /// <summary>
    /// Mirrors the received placement flag and runs Yerlestir at most once, the first time the flag
    /// arrives as true.
    /// </summary>
    private void YerlestirmeEsle()
    {
        yerlestirildi = recieved_yerlestirildi;
        if (yerlestirildi && once)
        {
            once = false;
            Yerlestir();
        }
    }

    #endregion

    #region FonksiyonAlanı9

    /// <summary>
    /// Zeroes every child's local position, and the owner also enables navigation. Any object other
    /// than the unarmed clone gets its gun, its weapon model and the OyunBasladi and Engaging
    /// animator flags.
    /// </summary>
    private void Yerlestir()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).localPosition = new Vector3(0, 0, 0);
        }
        if (photonView.isMine)
        {
            GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
            GetComponent<TacticalAI.NavmeshInterface>().enabled = true;
        }
        if (myName != "Photon1Silahsiz(Clone)")
        {
            GetComponent<TacticalAI.GunScript>().enabled = true;
            animatorluobje.GetComponent<AnimatorOwnerShipTasi>().silah.SetActive(true);
            animatorluobje.GetComponent<Animator>().SetBool("OyunBasladi", true);
            animatorluobje.GetComponent<Animator>().SetBool("Engaging", true);
        }
    }

    #endregion

    #region FonksiyonAlanı10
    /// <summary>
    /// Runs every LateUpdate on all clients and, for the unarmed clone only, forces gun, aiming,
    /// weapon model and both animator flags off.
    /// </summary>
    void silahsizKal()
    {
        if (myName == "Photon1Silahsiz(Clone)")
        {
            GetComponent<TacticalAI.GunScript>().enabled = false;
            GetComponent<TacticalAI.RotateToAimGunScript>().enabled = false;
            animatorluobje.GetComponent<AnimatorOwnerShipTasi>().silah.SetActive(false);
            animatorluobje.GetComponent<Animator>().SetBool("OyunBasladi", false);
            animatorluobje.GetComponent<Animator>().SetBool("Engaging", false);
        }
    }
    #endregion

    #region FonksiyonAlanı11
    /// <summary>
    /// Sends vuranKim to the other clients and also runs it locally, so every client processes the
    /// kill.
    /// </summary>
    public void Oldu()
    {
        if (!kendineDonme)
        {
            GetComponent<PhotonView>().RPC("vuranKim", PhotonTargets.Others, aiVuranIsmi, photonView.viewID);
            vuranKim(aiVuranIsmi, photonView.viewID);
            kendineDonme = true;
        }
    }

    [PunRPC]
    public void vuranKim(string isim, int ID)
    {
        // A call carrying another view's ID does nothing here.
        if (ID == photonView.viewID)
        {
            // yazdironce lets the kill message, DeathCheck and the AI count decrement happen once
            // per client even if the call repeats.
            if (yazdironce)
            {
                GameObject.FindGameObjectWithTag("KimKimiVurdu").GetComponent<OldurduYazi>().YaziYazdir(isim, ai_isim);
                GetComponent<TacticalAI.HealthScript>().DeathCheck();
                aiOldu = true;
                CanvasPosSifirla.mySelf.GetComponent<Oyuniciskor>().yapayzekasayisi--;
                yazdironce = false;
                kendineDonme = true;
            }

        }
    }

    #endregion

    #region FonskiyonAlanı12
    [PunRPC]
    public void TargetPriorityBelirle(int priority, int ID)
    {
        // The priority is applied only when ID matches this object's view.
        if (ID == photonView.viewID)
            GetComponent<TacticalAI.TargetScript>().targetPriority = priority;

    }
    #endregion

}
