/*
 * Handles picking up wearable items and listing them in the local player's pickup panel. The
 * pickup's object name decides which inventory slot silahiAl fills. On success it activates that
 * slot, adds 15 to the root inventory's UsedSpace and destroys the pickup; otherwise it asks the
 * canvas to show an already-owned message. When the local player enters the trigger, this object
 * is added to the panel's silahlar list and the panel is refreshed; leaving, or this object being
 * disabled, removes it again through CikisYap.
 */
using UnityEngine;
using UnityEngine.UI;

public class kaskAlma : MonoBehaviour
{

    /// <summary>
    /// Collider of the local player currently inside the trigger; null when there is none.
    /// </summary>
    public Collider playerC;
    public float space = 15;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// myCol must carry a vp_PlayerInventory, and so must its root, because the slot checks use the
    /// collider and UsedSpace uses the root. A name that matches no branch does nothing.
    /// </summary>
    public void silahiAl(Collider myCol)
    {
        if (transform.name == "kask")
        {
            // The two helmet levels exclude each other: if either one is active, both pickups are
            // refused.
            if (!myCol.GetComponent<vp_PlayerInventory>().kask.activeSelf && !myCol.GetComponent<vp_PlayerInventory>().kasklv2.activeSelf)
            {
                myCol.GetComponent<vp_PlayerInventory>().kask.SetActive(true);

              
                    // Each successful pickup adds 15, whatever the item.
                    myCol.transform.root.GetComponent<vp_PlayerInventory>().UsedSpace += 15; 
                
                Destroy(gameObject);
            }

            else
            {
                ZatenItemVarMesageGonder(myCol);
            }
        }

        else if (transform.name == "kasklv2")
        {
            if (!myCol.GetComponent<vp_PlayerInventory>().kasklv2.activeSelf && !myCol.GetComponent<vp_PlayerInventory>().kask.activeSelf)
            {
                myCol.GetComponent<vp_PlayerInventory>().kasklv2.SetActive(true);
              
                    myCol.transform.root.GetComponent<vp_PlayerInventory>().UsedSpace += 15; 
                
                Destroy(gameObject);
            }

            else
            {
                ZatenItemVarMesageGonder(myCol);
            }
        }

        else if (transform.name == "maske")
        {
            if (!myCol.GetComponent<vp_PlayerInventory>().maske.activeSelf)
            {
                myCol.GetComponent<vp_PlayerInventory>().maske.SetActive(true);
              
                    myCol.transform.root.GetComponent<vp_PlayerInventory>().UsedSpace += 15; 
                
                Destroy(gameObject);
            }

            else
            {
                ZatenItemVarMesageGonder(myCol);
            }

        }

        else if (transform.name == "celikmaske")
        {
            if (!myCol.GetComponent<vp_PlayerInventory>().celikmaske.activeSelf)
            {
                myCol.GetComponent<vp_PlayerInventory>().celikmaske.SetActive(true);
              
                    myCol.transform.root.GetComponent<vp_PlayerInventory>().UsedSpace += 15; 
                
                Destroy(gameObject);
            }

            else
            {
                ZatenItemVarMesageGonder(myCol);
            }

        }

        else if (transform.name == "kolluk")
        {
            if (!myCol.GetComponent<vp_PlayerInventory>().kolluk.activeSelf)
            {
                myCol.GetComponent<vp_PlayerInventory>().kolluk.SetActive(true);
              
                    myCol.transform.root.GetComponent<vp_PlayerInventory>().UsedSpace += 15; 
               
                Destroy(gameObject);
            }

            else
            {
                ZatenItemVarMesageGonder(myCol);
            }

        }
        else if (transform.name == "eldiven")
        {
            if (!myCol.GetComponent<vp_PlayerInventory>().eldiven.activeSelf)
            {
                myCol.GetComponent<vp_PlayerInventory>().eldiven.SetActive(true);
             
                    myCol.transform.root.GetComponent<vp_PlayerInventory>().UsedSpace += 15; 
            
                Destroy(gameObject);
            }

            else
            {
                ZatenItemVarMesageGonder(myCol);
            }


        }
        else if (transform.name == "omuzluk")
        {
            if (!myCol.GetComponent<vp_PlayerInventory>().omuzluk.activeSelf)
            {
                myCol.GetComponent<vp_PlayerInventory>().omuzluk.SetActive(true);
          
                    myCol.transform.root.GetComponent<vp_PlayerInventory>().UsedSpace += 15; 
               
                Destroy(gameObject);
            }

            else
            {
                ZatenItemVarMesageGonder(myCol);
            }


        }
        else if(transform.name=="celikyelek")
        {
            if (!myCol.GetComponent<vp_PlayerInventory>().celikyelek.activeSelf)
            {
                myCol.GetComponent<vp_PlayerInventory>().celikyelek.SetActive(true);
           
                    myCol.transform.root.GetComponent<vp_PlayerInventory>().UsedSpace += 15; 
                
                Destroy(gameObject);


                // This still runs after Destroy because Destroy only takes effect at the end of
                // the frame, so transform.name still reads celikyelek.
                VucutAtletCelikYelekDuzenle(transform.name, myCol.GetComponent<vp_PlayerInventory>());




            }

            else
            {
                ZatenItemVarMesageGonder(myCol);
            }

        }
        else if (transform.name == "atlet")
        {
            if (!myCol.GetComponent<vp_PlayerInventory>().atlet.activeSelf)
            {
                myCol.GetComponent<vp_PlayerInventory>().atlet.SetActive(true);
                 
                    myCol.transform.root.GetComponent<vp_PlayerInventory>().UsedSpace += 15; 
               
                Destroy(gameObject);


                VucutAtletCelikYelekDuzenle(transform.name, myCol.GetComponent<vp_PlayerInventory>());
            }

            else
            {
                ZatenItemVarMesageGonder(myCol);
            }

        }
    }

    void ZatenItemVarMesageGonder(Collider col)
    {
        // Only colliders that have RoottanErisim get the message; others are ignored silently.
        if (col.GetComponent<RoottanErisim>())
        {
            col.GetComponent<RoottanErisim>().kanvas.GetComponent<KarakterKontrol>().ZatenITemVar();
        }
    }
    /// <summary>
    /// Only the local player (rootObjePlayer) is remembered and gets this item added to the
    /// pickup list and its icons refreshed; another player entering changes nothing here.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {


        if (col.GetComponent<RoottanErisim>())
        {



           
            if (CanvasPosSifirla.rootObjePlayer)
            {
                Debug.Log(CanvasPosSifirla.rootObjePlayer);
            }
            // The match is by GameObject, so the item is listed only for the local player, and
            // only while KarakterCanvas has a KarakterKontrol.
            if (CanvasPosSifirla.rootObjePlayer.gameObject == col.gameObject && GameObject.Find("KarakterCanvas").transform.GetComponent<KarakterKontrol>() != null)
            {
                Debug.Log("ikinci asamada");
                playerC = col;
                GameObject karakterCanvas = GameObject.Find("KarakterCanvas");

                // Order matters: the item joins silahlar before the panel is shown and its icons
                // and positions are rebuilt.
                karakterCanvas.GetComponent<KarakterKontrol>().silahResimleri.GetComponent<PosisyonAyarla>().silahlar.Add(gameObject);

              

                karakterCanvas.GetComponent<KarakterKontrol>().silahResimleri.SetActive(true);

                karakterCanvas.GetComponent<KarakterKontrol>().silahResimleri.GetComponent<PosisyonAyarla>().SilahlariAc();

                karakterCanvas.GetComponent<KarakterKontrol>().silahResimleri.GetComponent<PosisyonAyarla>().posizyonYenile();
            }



        }
    }

    void OnTriggerExit(Collider col)
    {
        // Only the collider remembered on entry clears the entry; other players leaving are
        // ignored.
        if (col.GetComponent<RoottanErisim>() && col == playerC)
        {
            CikisYap();
           

        }
    }

    void OnDisable()
    {
        // Disabling or destroying the pickup also takes it off the panel.
        CikisYap();
    }

    void CikisYap()
    {
        // The removal runs only for the local player; playerC is cleared afterwards in every case.
        if (playerC && CanvasPosSifirla.rootObjePlayer.gameObject == playerC.gameObject && playerC.GetComponent<RoottanErisim>().kanvas.transform.GetComponent<KarakterKontrol>() != null)
        {
            GameObject karakterCanvas = playerC.GetComponent<RoottanErisim>().kanvas;



            for (int i = 0; i < karakterCanvas.GetComponent<KarakterKontrol>().silahResimleri.GetComponent<PosisyonAyarla>().silahlar.Count; i++)
            {
                // silahlar and silahresimleri are matched by index, so the icon at the same
                // position is hidden before the entry is removed.
                if (karakterCanvas.GetComponent<KarakterKontrol>().silahResimleri.GetComponent<PosisyonAyarla>().silahlar[i] == gameObject)
                {
                    karakterCanvas.GetComponent<KarakterKontrol>().silahResimleri.GetComponent<PosisyonAyarla>().silahresimleri[i].SetActive(false);

                    karakterCanvas.GetComponent<KarakterKontrol>().silahResimleri.GetComponent<PosisyonAyarla>().silahlar.RemoveAt(i);

                    karakterCanvas.GetComponent<KarakterKontrol>().silahResimleri.GetComponent<PosisyonAyarla>().posizyonYenile();


                }
            }





        }
        playerC = null;
    }
    

    /// <summary>
    /// Removes the pickup; OnDisable then clears it from the panel.
    /// </summary>
    public void itemYoket()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Decides which body meshes show after a vest or an undershirt is put on.
    /// </summary>
    void VucutAtletCelikYelekDuzenle(string AlinanObje, vp_PlayerInventory inventory)
    {

        if (AlinanObje == "atlet")
        {
            inventory.atletvar = true;

            // If the steel vest is already on, the new undershirt is hidden again so the vest
            // shows; either way the bare body is hidden.
            if (inventory.celikyelek.activeSelf)
            {
                inventory.atlet.SetActive(false);
                inventory.vucut.SetActive(false);
            }
            else
            {
                inventory.vucut.SetActive(false);
            }

        }

      else if (AlinanObje == "celikyelek")
        {

            // The steel vest hides both the bare body and any undershirt.
            inventory.celikyelekvar = true;

            inventory.vucut.SetActive(false);
            inventory.atlet.SetActive(false);

        }

    }

}
