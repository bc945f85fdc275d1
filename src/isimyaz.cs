/*
 * Sets up a networked item pickup when enabled and keeps its amount in step across clients for a
 * short time. On enable, the object is renamed to ismi, its respawner is turned off and its sphere
 * collider is widened. It is also pushed 100 units forward and put back after 0.1 s. While the
 * component is enabled, LateUpdate has the owner copy the pickup Amount into ammo, which is
 * streamed, and other clients write the received value back. After 2 s the PhotonView is
 * destroyed, the object moves to inventory if one is set, and the component disables itself, which
 * ends the sync.
 */
using UnityEngine;
using System.Collections;

public class isimyaz : Photon.MonoBehaviour {

    public string ismi;
    int ammo;

    public int minAmmo;
    public int maxAmmo;

    int ammorecieved;

    public bool degerver;

    Vector3 ilkPos;

    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
      
      
            if (stream.isWriting)
            {

                     stream.SendNext(ammo);


            }
            else
            {
             
                    ammorecieved = (int)stream.ReceiveNext();

            }


       
       

    }
    void OnEnable()
    {
        ilkPos = transform.position;

        transform.position += transform.forward * 100;



        StartCoroutine(ilkYereGel());

      
        transform.name = ismi;


        if (transform.GetComponent<vp_Respawner>())
        {
            transform.GetComponent<vp_Respawner>().enabled = false;
        }

        StartCoroutine(PhotonKapa());

        if (GetComponent<SphereCollider>())
        {
            GetComponent<SphereCollider>().radius = 3;
        }
   

    }
    void Start () 
    {

 
	}

    IEnumerator ilkYereGel()
    {
        yield return new WaitForSeconds(0.1f);
        transform.position = ilkPos;
    }
  
	// Update is called once per frame
	void LateUpdate ()
    {
        // Skips the sync once PhotonKapa has destroyed the view.
        if (GetComponent<PhotonView>())
        {
            if (photonView.isMine)
            {
                if (GetComponent<vp_ItemPickup>())
                {
                    ammo = GetComponent<vp_ItemPickup>().Amount;
                }
            }
            else
            {
                if (GetComponent<vp_ItemPickup>())
                {
                    GetComponent<vp_ItemPickup>().Amount = ammorecieved;
                }
            }


        }
	}

    public Transform inventory;


    IEnumerator PhotonKapa()
    {
        yield return new WaitForSeconds(2);

      

            Destroy(transform.GetComponent<PhotonView>());

            if (inventory)
            {
                transform.position = inventory.transform.position;
            }

            this.enabled = false;
        


        
    }

    void OnCollisionEnter(Collision other)
    {
        if (GetComponent<Rigidbody>())
        {
            // The body freezes unless the other object carries both damage handlers.
            if (!other.transform.GetComponent<vp_FPPlayerDamageHandler>() || !other.transform.GetComponent<vp_PlayerDamageHandler>())
            {
                GetComponent<Rigidbody>().isKinematic = true;
            }
        }
    }
   

}
