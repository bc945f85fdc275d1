/*
 * Drives a networked falling player body. The owning client sets a Rigidbody velocity every
 * LateUpdate from KarakterKontrol input, falling at 10 units per second until ParasutAc switches
 * to a slower descent of 3 to 5. Remote copies only interpolate toward the position and rotation
 * streamed through OnPhotonSerializeView. YereYakin raycasts down each owner frame: it shows the
 * parasut button between 80 and 150 units of clearance and forces ParasutAc below 80. On landing,
 * OnCollisionEnter hands the player back to mySpawnerObject and the body destroys itself; remote
 * copies destroy themselves once the streamed yerde arrives as true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class parasutBody : Photon.MonoBehaviour
{
    /// <summary>
    /// Camera rig for this body. Its yaw turns adam, and its forward direction is added to the
    /// velocity when diving or pushing forward. Switched off on remote copies.
    /// </summary>
    public GameObject myCamera;
    public Transform mySpawnerCamera;
    public GameObject karakterKanvas;
    /// <summary>
    /// Landing flag. The owner sets it on collision and streams it; a remote copy destroys itself
    /// when it receives true. While false, YereYakin keeps raycasting.
    /// </summary>
    public bool yerde;
    /// <summary>
    /// Latest owner position received from the stream; remote copies lerp toward it in LateUpdate.
    /// </summary>
    Vector3 recievedTransform;
    Quaternion recievedRotasyon;
    /// <summary>
    /// Assigned only for the owner. Remote copies destroy their Rigidbody in Start, so any velocity
    /// code must stay behind photonView.isMine.
    /// </summary>
    private Rigidbody rigid;
    private float ilkDistance;
    /// <summary>
    /// The objects below are switched off in Start on copies this client does not own.
    /// </summary>
    [Header("LocalDegilseKapatilacaklar")]
    public GameObject haritaGostergem;
    public GameObject minimapGosterge;
    public GameObject parasutAnimObje;
    public GameObject particle;
    public GameObject snow;
    public GameObject rain;
    /// <summary>
    /// Minimap camera position captured in Start. OnCollisionEnter restores it after the camera has
    /// followed this body during the descent.
    /// </summary>
    Vector3 ilkPos;
    /// <summary>
    /// Index into vucutMateriyalleri read from PlayerPrefs on enable and streamed to others; it
    /// must be a valid index for that array.
    /// </summary>
    int suankiVucutMateriyal;
    int recievedVucutMaterial;
    bool hizKontrolBasla;
    Vector3 yukseklik;
    GameObject parasutGosterge;
    Vector3 oldPos;
    /// <summary>
    /// False during free fall. ParasutAc sets it once, and from then on LateUpdate runs
    /// ParasutluHareket instead of ParasutsuzHareket.
    /// </summary>
    bool parasutAcik;
    float oldROty;
    Vector3 oldPosBL;
    Vector3 deltaPosBL;
    float oldY;
    float deltaY;
    float TargetY;
    /// <summary>
    /// Visual model whose rotation is streamed; its forward and right axes are the steering
    /// directions.
    /// </summary>
    public GameObject adam;

    /// <summary>
    /// Each state maps to one Animator bool in SetCurrentState, but not in declaration order:
    /// parasutsuzidle S1, parasutsuzdalis S2, parasutac S3, parasutlusag S4, parasutlusol S5,
    /// parasutluduz S6, parasutluarka S7, parasutluon S8.
    /// </summary>
    enum AnimationState
    {
        parasutsuzidle,
        parasutsuzdalis,
        parasutac,
        parasutluon,
        parasutluarka,
        parasutlusag,
        parasutlusol,
        parasutluduz
    }
    /// <summary>
    /// Starts at the default value parasutsuzidle. A first request for parasutsuzidle therefore
    /// changes nothing, and S1 stays false until some other state has been entered.
    /// </summary>
    AnimationState currentAnimState;

    private float targetRot;
    public GameObject hips;

    /// <summary>
    /// Hidden until opened. ParasutAc shows it on the owner, and a remote copy shows it when it
    /// sees S3. Its first child's SkinnedMeshRenderer takes a material from parasutMateryalleri.
    /// </summary>
    [Header("Parasut Degiskenleri")]
    public GameObject parasut;
    public Material[] parasutMateryalleri;

    [Header("Vucut Degiskenleri")]
    public Material[] vucutMateriyalleri;
    public GameObject vucut;

    /// <summary>
    /// Own index into parasutMateryalleri, read from PlayerPrefs and streamed so remote copies can
    /// pick the same material.
    /// </summary>
    int suankiparasutmat;

    int recievedparasutmat;

    /// <summary>
    /// Player root the body returns to on landing. It supplies the minimap camera, the canvas,
    /// UcakBinis and vp_FPController.
    /// </summary>
    public GameObject mySpawnerObject;

    bool tekOlcum;

    /// <summary>
    /// Lets the remote-side opening in LateUpdate run only once, the first time S3 is seen true.
    /// </summary>
    bool remoteParasutAc = true;

    /// <summary>
    /// Writes and reads five values in one fixed order: position, adam rotation, yerde, parasut
    /// material, body material. A change on one side must be mirrored on the other or the casts
    /// will read mismatched values. After reading, the body material is applied at once so the copy
    /// shows the owner's choice.
    /// </summary>
    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            stream.SendNext(transform.position);
            stream.SendNext(adam.transform.rotation);
            stream.SendNext(yerde);
            stream.SendNext(suankiparasutmat);
            stream.SendNext(suankiVucutMateriyal);
        }
        else
        {
            recievedTransform = (Vector3)stream.ReceiveNext();
            recievedRotasyon = (Quaternion)stream.ReceiveNext();
            yerde = (bool)stream.ReceiveNext();
            recievedparasutmat = (int)stream.ReceiveNext();
            recievedVucutMaterial = (int)stream.ReceiveNext();
            VucutMatAyarla();
        }
    }
    void OnEnable()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, which selects the first material in each
        // array.
        suankiparasutmat = PlayerPrefs.GetInt("ParasutMat");
        suankiVucutMateriyal = PlayerPrefs.GetInt("VucutMateryal");
        StartCoroutine(hizKontrol());
    }
    /// <summary>
    /// Waits three seconds after enable, then records the start position and raises
    /// hizKontrolBasla.
    /// </summary>
    IEnumerator hizKontrol()
    {
        yield return new WaitForSeconds(3f);
        hizKontrolBasla = true;
        oldPos = transform.position;
    }

    /// <summary>
    /// RPC entry that takes a wearable number and does nothing with it here.
    /// </summary>
    [PunRPC]
    public void GiyilebilirCikar(int hangikiyafet)
    {
    }
    void Start()
    {
        // Remote copies remove physics, audio, hava_degistir and the local-only visuals, so only
        // the owner simulates and hears this body.
        if (!photonView.isMine)
        {
            Destroy(GetComponent<Rigidbody>());
            haritaGostergem.SetActive(false);
            myCamera.SetActive(false);
            minimapGosterge.SetActive(false);
            particle.SetActive(false);
            Destroy(GetComponent<AudioSource>());
            Destroy(GetComponent<hava_degistir>());
            snow.SetActive(false);
            rain.SetActive(false);
        }
        else
        {
            rigid = GetComponent<Rigidbody>();
            // Vector from the object tagged zemin to the object tagged ucakspawnla; both tags must
            // exist in the scene for this line to succeed.
            yukseklik = GameObject.FindGameObjectWithTag("ucakspawnla").transform.position - GameObject.FindGameObjectWithTag("zemin").transform.position;
            // Points the canvas TouchControl at this body's bl_CameraOrbit, so touch input orbits
            // this camera during the descent.
            mySpawnerObject.GetComponent<RoottanErisim>().kanvas.GetComponent<KanvasObjeler>().yonlendirme2.GetComponent<TouchControl>().CameraOrbit = myCamera.GetComponent<bl_CameraOrbit>();
            ilkPos = mySpawnerObject.GetComponent<RoottanErisim>().minimapCam.transform.position;
        }
        // Runs on both sides. A remote copy uses recievedVucutMaterial, which is 0 until the first
        // stream arrives.
        VucutMatAyarla();
    }

    void ResetBools()
    {
        // Clears S1 to S8, so after SetCurrentState sets its own bool exactly one of them is true.
        Animator anim = GetComponent<Animator>();
        for (int i = 0; i < 8; i++)
        {
            string prop = "S" + (i + 1);
            anim.SetBool(prop, false);
        }
    }

    void SetCurrentState(AnimationState state)
    {
        // A repeated request for the current state does nothing, so the per-frame callers do not
        // reset the Animator every frame.
        if (state != currentAnimState)
        {
            ResetBools();
            Debug.Log("StateDegis");
            Animator anim = GetComponent<Animator>();
            currentAnimState = state;
            if (currentAnimState == AnimationState.parasutsuzidle)
            {
                anim.SetBool("S1", true);
            }
            else if (currentAnimState == AnimationState.parasutsuzdalis)
            {
                anim.SetBool("S2", true);
            }
            else if (currentAnimState == AnimationState.parasutac)
            {
                anim.SetBool("S3", true);
            }
            else if (currentAnimState == AnimationState.parasutlusag)
            {
                anim.SetBool("S4", true);
            }
            else if (currentAnimState == AnimationState.parasutlusol)
            {
                anim.SetBool("S5", true);
            }
            else if (currentAnimState == AnimationState.parasutluduz)
            {
                anim.SetBool("S6", true);
            }
            else if (currentAnimState == AnimationState.parasutluarka)
            {
                anim.SetBool("S7", true);
            }
            else if (currentAnimState == AnimationState.parasutluon)
            {
                anim.SetBool("S8", true);
            }
        }
    }



    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Stays true until ParasutAc runs. This keeps the opening to a single time even though
    /// YereYakin calls ParasutAc every frame below 80 units.
    /// </summary>
    bool parasutAcaOnce = true;

    private void LateUpdate()
    {
        if (photonView.isMine)
        {
            // The minimap camera follows 30 units above the body while the owner is falling.
            mySpawnerObject.GetComponent<RoottanErisim>().minimapCam.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + 30, this.transform.position.z);
            // RotateTowards turns at most 0.5 degrees per frame, so a 90 degree difference from
            // the camera yaw takes 180 frames to close.
            adam.transform.rotation = Quaternion.RotateTowards(adam.transform.rotation, Quaternion.Euler(new Vector3(0, myCamera.transform.eulerAngles.y, 0)), 0.5f);
            if (!parasutAcik)
            {
                ParasutsuzHareket();
            }
            else
            {
                ParasutluHareket();
            }
            YereYakin();

        }
        else
        {
            // A remote copy opens its parasut the first time its own Animator shows S3 true, using
            // the streamed material index.
            if (GetComponent<Animator>().GetBool("S3") && remoteParasutAc)
            {
                Debug.Log(" ParasutActiRemote");
                parasutSec();
                remoteParasutAc = false;
                parasut.SetActive(true);
            }
            // Each frame the lerp closes a Time.deltaTime fraction of the remaining gap (about
            // 1/60 at 60 fps), so remote bodies trail the owner smoothly instead of snapping.
            transform.position = Vector3.Lerp(transform.position, recievedTransform, Time.deltaTime);
            adam.transform.rotation = Quaternion.Lerp(adam.transform.rotation, recievedRotasyon, Time.deltaTime);

            if (yerde)
            {
                Destroy(this.gameObject);
            }
        }
    }
    /// <summary>
    /// Frame-rate scaled lerp: moves deger toward target by Time.deltaTime * time of the remaining
    /// gap.
    /// </summary>
    Vector3 LerpVectorCek(Vector3 deger, Vector3 target, float time)
    {
        return Vector3.Lerp(deger, target, Time.deltaTime * time);
    }

    /// <summary>
    /// Sets the velocity directly each frame rather than adding forces. A dikey value in (0.8, 1]
    /// counts as diving and adds camera forward * 3. Example, idle branch with yatay 1 and dikey
    /// 0.5: 2 units sideways, 0.5 forward and 10 down.
    /// </summary>
    private void ParasutsuzHareket()
    {
        if (!parasutAcik)
        {
            Debug.Log("ParasutsuzHareket");
            if (karakterKanvas.GetComponent<KarakterKontrol>().dikey > .8 && karakterKanvas.GetComponent<KarakterKontrol>().dikey <= 1)
            {
                SetCurrentState(AnimationState.parasutsuzdalis);
                rigid.velocity = Vector3.ProjectOnPlane(adam.transform.right, Vector3.up).normalized * karakterKanvas.GetComponent<KarakterKontrol>().yatay * 2f + (new Vector3(0, -10, 0) + (myCamera.transform.forward * 3)) + (adam.transform.forward * karakterKanvas.GetComponent<KarakterKontrol>().dikey);
            }
            else
            {
                SetCurrentState(AnimationState.parasutsuzidle);
                rigid.velocity = Vector3.ProjectOnPlane(adam.transform.right, Vector3.up).normalized * karakterKanvas.GetComponent<KarakterKontrol>().yatay * 2f + (new Vector3(0, -10, 0)) + (adam.transform.forward * karakterKanvas.GetComponent<KarakterKontrol>().dikey);
            }
        }
    }
    /// <summary>
    /// Float version of LerpVectorCek, scaled by Time.deltaTime * timefactor.
    /// </summary>
    float lerpleCek(float deger, float targetdeger, float timefactor)
    {
        return Mathf.Lerp(deger, targetdeger, Time.deltaTime * timefactor);
    }
    /// <summary>
    /// Once open, sideways speed per unit of yatay doubles to 4 and forward speed per unit of dikey
    /// to 2. Descent slows to 5 when pushing forward and 3 otherwise.
    /// </summary>
    private void ParasutluHareket()
    {
        Debug.Log("ParastluHareket");
        if (karakterKanvas.GetComponent<KarakterKontrol>().dikey > .8 && karakterKanvas.GetComponent<KarakterKontrol>().dikey <= 1)
        {
            SetCurrentState(AnimationState.parasutluon);
            rigid.velocity = Vector3.ProjectOnPlane(adam.transform.right, Vector3.up).normalized * karakterKanvas.GetComponent<KarakterKontrol>().yatay * 4f + (new Vector3(0, -5, 0) + (myCamera.transform.forward * 3)) + (adam.transform.forward * (karakterKanvas.GetComponent<KarakterKontrol>().dikey) * 2);
        }
        else
        {
            rigid.velocity = Vector3.ProjectOnPlane(adam.transform.right, Vector3.up).normalized * karakterKanvas.GetComponent<KarakterKontrol>().yatay * 4f + (new Vector3(0, -3, 0)) + (adam.transform.forward * (karakterKanvas.GetComponent<KarakterKontrol>().dikey) * 2);
            // Branch order matters: yatay is tested before dikey. For example, yatay 0.5 with
            // dikey -1 gives parasutlusag, not parasutluarka.
            if (karakterKanvas.GetComponent<KarakterKontrol>().yatay > .3)
            {
                SetCurrentState(AnimationState.parasutlusag);
            }
            else if (karakterKanvas.GetComponent<KarakterKontrol>().yatay < -.3f)
            {
                SetCurrentState(AnimationState.parasutlusol);
            }
            else if (karakterKanvas.GetComponent<KarakterKontrol>().dikey < 0)
            {
                SetCurrentState(AnimationState.parasutluarka);
            }
            else
            {
                SetCurrentState(AnimationState.parasutluduz);
            }
        }
    }
    /// <summary>
    /// Runs at most once. It applies the material, lowers parasutAnimObje by 4 local units,
    /// switches to the slower movement and S3, hides the button, then shows the parasut.
    /// </summary>
    public void ParasutAc()
    {
        if (parasutAcaOnce)
        {
            parasutSec();
            parasutAnimObje.transform.localPosition = new Vector3(parasutAnimObje.transform.localPosition.x, parasutAnimObje.transform.localPosition.y - 4, parasutAnimObje.transform.localPosition.z);
            parasutAcik = true;
            SetCurrentState(AnimationState.parasutac);
            karakterKanvas.GetComponent<Buttonlarim>().parasutButton.SetActive(false);
            parasutAcaOnce = false;
            // Setting the minimum and maximum both to 3 locks the orbit distance at 3.
            myCamera.GetComponent<bl_CameraOrbit>().DistanceClamp = new Vector2(3, 3);
            parasut.SetActive(true);
        }
    }
    /// <summary>
    /// The owner uses its own index and a remote copy uses the streamed one; either must be within
    /// parasutMateryalleri.
    /// </summary>
    private void parasutSec()
    {
        if (photonView.isMine)
        {
            parasut.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = parasutMateryalleri[suankiparasutmat];
        }
        else
        {
            parasut.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = parasutMateryalleri[recievedparasutmat];
        }
    }
    private void VucutMatAyarla()
    {
        if (photonView.isMine)
        {
            vucut.GetComponent<SkinnedMeshRenderer>().material = vucutMateriyalleri[suankiVucutMateriyal];
        }
        else
        {
            vucut.GetComponent<SkinnedMeshRenderer>().material = vucutMateriyalleri[recievedVucutMaterial];
        }
    }

    /// <summary>
    /// Casts straight down from 2 units below the body, and ignores layer 9 hits for the distance
    /// rules. Examples: a distance of 120 shows the button once, only if it is hidden and the
    /// parasut is not open, and links it to this object. A distance of 60 opens automatically. A
    /// distance of 1, or anything above 150, does nothing.
    /// </summary>
    void YereYakin()
    {
        if (!yerde)
        {
            RaycastHit hit;
            if (Physics.Raycast(new Vector3(this.transform.position.x, this.transform.position.y - 2, this.transform.position.z), -Vector3.up, out hit))
            {
                if (tekOlcum)
                {
                    tekOlcum = false;
                    ilkDistance = hit.distance;
                }
                if (hit.transform.gameObject.layer != 9)
                {
                    if (hit.distance >= 80 && hit.distance <= 150)
                    {
                        if (!karakterKanvas.GetComponent<Buttonlarim>().parasutButton.activeSelf && !parasutAcik)
                        {
                            karakterKanvas.GetComponent<Buttonlarim>().parasutButton.SetActive(true);
                            karakterKanvas.GetComponent<Buttonlarim>().parasutButton.GetComponent<parasutAc>().ilgiliAdam = this.gameObject;
                        }
                    }
                    else if (hit.distance > 2 && hit.distance < 80)
                    {
                        ParasutAc();
                    }
                }

            }
        }
    }
    /// <summary>
    /// Any contact outside layer 9 counts as landing, but only the owner acts on it. The owner
    /// moves the player root to the first contact point with this body's yaw, restores the play
    /// camera and map markers, hides this body, and destroys it one second later through yereIndi.
    /// </summary>
    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.layer != 9)
        {
            Debug.Log("OnCollisionEnter");
            if (photonView.isMine)
            {
                // Set first, so the next serialize sends true and remote copies remove themselves.
                yerde = true;
                Debug.Log("OnCollisionEnterismine");
                mySpawnerObject.GetComponent<vp_FPController>().SetPosition(other.contacts[0].point);
                mySpawnerObject.transform.eulerAngles = new Vector3(0, adam.transform.eulerAngles.y, 0);
                StartCoroutine(yereIndi());
                if (mySpawnerObject)
                {
                    mySpawnerObject.GetComponent<UcakBinis>().OyunKameraAc();

                }
                karakterKanvas.GetComponent<Buttonlarim>().parasutButton.SetActive(false);
                parasutAnimObje.SetActive(false);
                GetComponent<BoxCollider>().enabled = false;
                mySpawnerObject.GetComponent<UcakBinis>().minimapPl.SetActive(true);
                mySpawnerObject.GetComponent<UcakBinis>().bigmapPl.SetActive(true);
                parasutAnimObje.SetActive(false);
                // Turns off box colliders and mesh renderers on direct children, so the body is
                // hidden and inert during the one-second wait.
                for (int i = 0; i < this.transform.childCount; i++)
                {
                    if (this.transform.GetChild(i).GetComponent<BoxCollider>())
                    {
                        this.transform.GetChild(i).GetComponent<BoxCollider>().enabled = false;
                    }
                    if (this.transform.GetChild(i).GetComponent<MeshRenderer>())
                    {
                        this.transform.GetChild(i).GetComponent<MeshRenderer>().enabled = false;
                    }
                }
                mySpawnerObject.GetComponent<RoottanErisim>().minimapCam.transform.position = ilkPos;

            }
        }
    }
    /// <summary>
    /// Waits one second after landing, then finishes through YereIndi.
    /// </summary>
    IEnumerator yereIndi()
    {
        yield return new WaitForSeconds(1f);
        YereIndi();
    }
    /// <summary>
    /// Reports the finished landing to UcakBinis when the player root exists, then destroys this
    /// body. It is public, so it can also be called directly.
    /// </summary>
    public void YereIndi()
    {
        if (mySpawnerObject)
        {
            mySpawnerObject.GetComponent<UcakBinis>().Yereinis();
        }
        Destroy(this.gameObject);

    }
}
