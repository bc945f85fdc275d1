/*
 * Runs a networked pre-match countdown over Photon and, when it reaches zero, starts the match for
 * this player object. Each frame, Update first syncs the body material and then takes one of two
 * timer paths. OnEnable picks the path from the YapayzekaYok preference: one path waits for more
 * than one remaining player, and the other starts at once and also schedules an AI holder spawn.
 * The owner counts time down in a coroutine and streams it along with the material index. Copies
 * on other clients show the received time on the shared "zaman" label, and the start block fires
 * once when time reaches zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Zamanlayici : Photon.MonoBehaviour
{

    /// <summary>
    /// Set once the countdown has reached zero and the start block has run.
    /// </summary>
    public bool oyunbasladi;

    /// <summary>
    /// Body material index that the owner streams; -1 means no value has been read yet.
    /// </summary>
    public int suankiMaterial = -1;

    public Text _text;
    /// <summary>
    /// Countdown length in seconds; the owner lowers it by one each second, and other clients
    /// overwrite it from the stream.
    /// </summary>
    public float time=70;
    /// <summary>
    /// Guards the one-time match start block.
    /// </summary>
    bool once = true;
    bool deneme = true;
    /// <summary>
    /// Guards starting the countdown coroutine so it starts only once.
    /// </summary>
    bool once_coroutine = true;

    public string dieyazi;
    public string yazioldurdu;
    public string recievedstring;
    public Text kimvurdu;

    /// <summary>
    /// Material index received from the owner; it stays -1 until the first stream arrives, which
    /// keeps VucutMaterialAyarla from applying it.
    /// </summary>
    int recievedMaterial = -1;

    bool oncemat = true;

    /// <summary>
    /// Value of time when the component was enabled, used as the reference point for the AI spawn
    /// delay.
    /// </summary>
    private float startTime;

    bool yapayzekayok;
    /// <summary>
    /// Seconds of countdown that must pass before the AI holder spawns, drawn once per enable.
    /// </summary>
    float ilkyapayzekaspawnzamani;
    /// <summary>
    /// Limits the AI holder spawn to a single call.
    /// </summary>
    bool tekcalis_1 = true;

    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        
            if (GetComponent<PhotonView>())
            {
                // The reads below must stay in the same order as these writes: time first, then
                // the material index.
                if (stream.isWriting)
                {
                    stream.SendNext(time);
                    stream.SendNext(suankiMaterial);
                    

                }
                else
                {
                    time = (float)stream.ReceiveNext();
                    recievedMaterial = (int)stream.ReceiveNext();
                 

                }
            }



    }

	// Use this for initialization
	void OnEnable () {
        
        // Only 1 and 0 are handled; any other stored value leaves yapayzekayok as it was (false on
        // first enable), so the AI path runs.
        if (PlayerPrefs.GetInt("YapayzekaYok") == 1)
        {
            yapayzekayok = true;
        }
        else if (PlayerPrefs.GetInt("YapayzekaYok") == 0)
        {
            yapayzekayok = false;
        }
        startTime = time;
        // Drawn between 30 and 40; with time at 70, the spawn happens once time has dropped
        // somewhere between 40 and 30.
        ilkyapayzekaspawnzamani = Random.Range(30f, 40f);
        
	
	}
	
	// Update is called once per frame
	void Update () {

        // Runs before either timer path on every client, owner or not.
        VucutMaterialAyarla();
        if (yapayzekayok == true)
        {

            ZamanlayiciCalismasiOyuncuGirince();

        }

        else if (yapayzekayok == false)
        {
            ZamanlayiciCalismasiYapayZekalı();
            YapayZekaHolderSpawnla();
        }

	}

    string ZamanaCevrimi(float deger)
    {
        int dakika;
        int saniye;

        // The cast applies to deger before the division, so the fraction is dropped first: 70.6
        // becomes 70, which gives 1 minute and 10 seconds, shown as 01:10.
        dakika = (int) deger / 60;

        saniye = (int) deger % 60;

        return dakika.ToString("00") + ":" + saniye.ToString("00");
    }
    void VucutMaterialAyarla()
    {
                if (photonView.isMine)
                {

                    // The owner re-reads the VucutMateryal preference each frame until it sees a
                    // value above -1; GetInt returns 0 when the key is missing, so this normally
                    // latches on the first frame.
                    if (oncemat == true)
                    {
                        suankiMaterial = PlayerPrefs.GetInt("VucutMateryal");

                    }

                    if (suankiMaterial > -1 && oncemat)
                    {
                        oncemat = false;
                    }


                }
                else
                {

                    // Applied once, when a streamed index first arrives; the index must be valid
                    // for vucutmateriyalleri.
                    if (recievedMaterial > -1 && oncemat == true)
                    {
                       

                        oncemat = false;
                        GetComponent<RoottanErisimRemote>().vucut.GetComponent<SkinnedMeshRenderer>().material = GetComponent<RoottanErisimRemote>().vucutmateriyalleri[recievedMaterial];

                        // When atlet is assigned, celikyelek is dereferenced too, since both get
                        // the same material.
                        if (GetComponent<RoottanErisimRemote>().atlet)
                        {
                            GetComponent<RoottanErisimRemote>().atlet.GetComponent<SkinnedMeshRenderer>().material = GetComponent<RoottanErisimRemote>().vucutmateriyalleri[recievedMaterial];
                            GetComponent<RoottanErisimRemote>().celikyelek.GetComponent<SkinnedMeshRenderer>().material = GetComponent<RoottanErisimRemote>().vucutmateriyalleri[recievedMaterial];
                        }

                    }

                }
    }

    void YapayZekaHolderSpawnla()
    {
        // Fires once, on the master's own copy, after time has fallen ilkyapayzekaspawnzamani
        // below startTime while more than 2 seconds remain. For example, startTime 70 with a delay
        // of 35 fires at time 35; with startTime 30 the threshold is below zero, so it never
        // fires.
        if (photonView.isMine && PhotonNetwork.isMasterClient && time <= startTime - ilkyapayzekaspawnzamani && time>2 && tekcalis_1==true && GetComponent<vp_MPLocalPlayer>())
        {
            GetComponent<vp_MPLocalPlayer>().YapayZekaHolderSpawnla();
            tekcalis_1 = false;
        }
    }
      
   
    
    IEnumerator OyunBaslamaZamani()
    {
        if (!PhotonNetwork.isMasterClient)
        {
            // Both branches tick the same way: wait one second, then subtract one, until time is
            // no longer positive.
            while (time > 0)
            {
                yield return new WaitForSeconds(1);
                time--;
            }
        }

        else
        {

            while (time > 0)
            {
                yield return new WaitForSeconds(1);
                time--;
            }

        }
    }


    void ZamanlayiciCalismasiOyuncuGirince()
    {
        // The countdown starts only on the owner, and only once the remaining-player count on its
        // canvas is above one.
        if (photonView.isMine && GetComponent<RoottanErisim>().kanvas.GetComponent<Oyuniciskor>().geriKalanOyuncuSayisi > 1 && once_coroutine==true)
        {
            StartCoroutine(OyunBaslamaZamani());
            once_coroutine = false;
        }
        // The label is looked up by tag until one exists; until then no label is written or read.
        if (_text == null && GameObject.FindGameObjectWithTag("zaman"))
        {
            _text = GameObject.FindGameObjectWithTag("zaman").GetComponent<Text>();
        }
        // The master owner writes the label from its own count, remote copies on other clients
        // write it from the streamed time, and a non-master owner reads it back.
        if (!PhotonNetwork.isMasterClient)
        {
            if (!photonView.isMine)
            {
                if (_text)
                {
                    _text.text = ZamanaCevrimi(time);
                }
            }
            else
            {
                // On a non-master client, the owned view takes its time from the shared label
                // ("mm:ss", as the other copy writes it) instead of its own count.
                if (_text && System.TimeSpan.TryParseExact(_text.text, "mm\\:ss", null, out System.TimeSpan etiket))
                {
                    time = (float)etiket.TotalSeconds;
                }
            }
        }
        else if (photonView.isMine)
        {
            if (_text)
            {
                _text.text = ZamanaCevrimi(time); 
            }
        }
        // One-time match start that hands off to the damage handlers, plane boarding and the
        // shrinking area. An object named DaralmaAlan must exist in the scene, or the Find result
        // is null here.
        if (time <= 0 && once == true)
        {

            oyunbasladi = true;

            once = false;

            if (transform.GetComponent<vp_FPPlayerDamageHandler>())
            {
                transform.GetComponent<vp_FPPlayerDamageHandler>().OyunaBasla();
            }

            if (transform.GetComponent<vp_PlayerDamageHandler>())
            {
                transform.GetComponent<vp_PlayerDamageHandler>().OyunaBaslaRemote();
            }


            if (GetComponent<UcakBinis>())
            {
                GetComponent<UcakBinis>().UcagaBin();
            }

      

            if(GameObject.Find("DaralmaAlan").GetComponent<AlanDaralma>())
            {
                GameObject.Find("DaralmaAlan").GetComponent<AlanDaralma>().enabled=true;
            }
        }

        // The owner keeps the second timer display in step only while the countdown runs; at zero
        // that display keeps its last text.
        if (time > 0 && photonView.isMine)
        {
           
                Canvas2PosSifirla.mySelf.GetComponent<Canvas2PosSifirla>().timer.GetComponent<Text>().text=ZamanaCevrimi(time);
        }
        
    }


    void ZamanlayiciCalismasiYapayZekalı()
    {
        // In this mode the owner starts the countdown right away, with no player-count condition.
        if (photonView.isMine && once_coroutine == true)
        {
            StartCoroutine(OyunBaslamaZamani());
            once_coroutine = false;
        }

        if (_text == null && GameObject.FindGameObjectWithTag("zaman"))
        {
            _text = GameObject.FindGameObjectWithTag("zaman").GetComponent<Text>();
        }
        if (!PhotonNetwork.isMasterClient)
        {
            if (!photonView.isMine)
            {
                if (_text)
                {

                    // In this path the label shows raw seconds, not mm:ss.
                    _text.text = time + "";
                }
            }
            else
            {
                if (_text)
                {
                    // The non-master owner takes whole-number seconds from the label, so it
                    // follows the count that other copies write there.
                    time = int.Parse(_text.text);
                }
            }
        }
        else if (photonView.isMine)
        {
            if (_text)
            {
                _text.text = time + "";
            }
        }
        if (time <= 0 && once == true)
        {

            oyunbasladi = true;

            once = false;

            if (transform.GetComponent<vp_FPPlayerDamageHandler>())
            {
                transform.GetComponent<vp_FPPlayerDamageHandler>().OyunaBasla();
            }

            if (transform.GetComponent<vp_PlayerDamageHandler>())
            {
                transform.GetComponent<vp_PlayerDamageHandler>().OyunaBaslaRemote();
            }

            if (GetComponent<UcakBinis>())
            {
                GetComponent<UcakBinis>().UcagaBin();
            }



            if (GameObject.Find("DaralmaAlan").GetComponent<AlanDaralma>())
            {
                GameObject.Find("DaralmaAlan").GetComponent<AlanDaralma>().enabled = true;
            }
        }

        // Unlike the other path, this also checks that Canvas2PosSifirla is present before writing
        // its timer.
        if (time > 0 && photonView.isMine && Canvas2PosSifirla.mySelf.GetComponent<Canvas2PosSifirla>())
        {

            Canvas2PosSifirla.mySelf.GetComponent<Canvas2PosSifirla>().timer.GetComponent<Text>().text = ZamanaCevrimi(time);
        }
    }

}
