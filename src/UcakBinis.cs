/*
 * Takes the local player through the airdrop. UcagaBin puts the player on the plane, and
 * LateUpdate then finds the spawned "Ucak" object and keeps the orbit camera and minimap on it.
 * DususeGec spawns the parachuting body and destroys the plane, and Yereinis restores controls on
 * landing. While on the plane, UcustaKapaAc keeps the combat and chat UI hidden. Fall damage is
 * switched off at boarding and switched back on one second after landing.
 */
using UnityEngine;
using System.Collections;

public class UcakBinis : Photon.MonoBehaviour {

	public SkinnedMeshRenderer swatBody;
	public GameObject parasutBody;
	public Camera oyunKamera;
	public Camera ucakKamera;
	public Yonlendirme yonlendirmeScript;
	float ilkGravity;
	GameObject ucak;
	public GameObject minimapCam;
	Vector3 minimapFirstPos;
	bool ucaktanAtladi;
	bool yereindi;
	/// <summary>
	/// Cleared on the first frame the plane is found, so the inventory wipe and camera hookup in
	/// LateUpdate run only once.
	/// </summary>
	bool once=true;
	bool taramayabasla;
	Vector3 old;
	public GameObject blimage;
	public TouchControl kanvasTouch;
	bool ucagabin;

	public GameObject minimapPl;
	public GameObject bigmapPl;

	public GameObject ucaktanAtlamaTusu;
	public GameObject kanvas;
	public GameObject Yonlendirme2;

	[Header("Ucakta iken kapatilacaklar")]
	public GameObject ates;
	public GameObject zoom;
	public GameObject chat;
	public GameObject canta;
	public GameObject ziplama;
	public GameObject egil;
	public GameObject ates1;
	public GameObject weaponframe;
	public GameObject mesage;
	public GameObject inputtext;
	public GameObject silahAlim;
	public GameObject inventory;



	void Start(){
		ilkGravity=GetComponent<vp_FPController>().PhysicsGravityModifier;
		minimapFirstPos=ucakKamera.transform.localPosition;
	
		// Halved here and doubled back in UcagaBin, so the big-map marker returns to its inspector
		// scale once boarding starts.
		bigmapPl.transform.localScale=new Vector3(bigmapPl.transform.localScale.x/2,bigmapPl.transform.localScale.y/2,bigmapPl.transform.localScale.z/2);

	}

	void LateUpdate () {
		if(ucakKamera && ucak!=null){
			// Copying the camera rotation into the plane's child 0 each frame keeps the orbit
			// pivot aligned with the view; the minimap camera hovers 10 units above the plane.
			ucak.transform.GetChild (0).rotation = ucakKamera.transform.rotation;
			minimapCam.transform.position=new Vector3(ucak.transform.position.x,ucak.transform.position.y+10f,ucak.transform.position.z);
		}

		// The master client spawns the plane over the network, so it can appear some frames after
		// boarding; polling by name waits for it.
		if(ucagabin && once && GameObject.Find("Ucak")!=null)
		{
			ucak=GameObject.Find("Ucak");
			once=false;
			GetComponent<vp_PlayerInventory>().TumItemYokEt();
			Canvas2PosSifirla.mySelf.GetComponent<Canvas2PosSifirla>().timeyazi.GetComponent<UnityEngine.UI.Text>().text=Canvas2PosSifirla.mySelf.GetComponent<Canvas2PosSifirla>().TIMELEFT;

			GetComponent<RoottanErisim>().kanvas.GetComponent
			<KanvasObjeler>().yonlendirme2.GetComponent
			<TouchControl>().CameraOrbit=ucak.transform.GetChild(0).GetComponent<bl_CameraOrbit>();

		}
		// Keeps the widgets hidden every frame while the plane exists and ucaktanAtladi is false.
		if(ucak!=null && !ucaktanAtladi)
		{
			UcustaKapaAc(false);
		}
		DususteIken();

	}

	void ParasutAc()
	{

	}

	void DususteIken()
	{
		if(!yereindi && ucaktanAtladi)
		{
			Debug.Log("düsüste");
		}
	}

	public void UcagaBin()
	{
		bigmapPl.transform.localScale=new Vector3(bigmapPl.transform.localScale.x*2,bigmapPl.transform.localScale.y*2,bigmapPl.transform.localScale.z*2);
		minimapPl.SetActive(false);
		bigmapPl.SetActive(false);
		UcustaKapaAc(false);
		Debug.Log("ucaga bidndi");
		kanvas.GetComponent<KarakterKontrol>().joystickEtkin=false;
		ucagabin=true;




		GameObject.FindGameObjectWithTag("BigMapCam").GetComponent<BigMapPositioning>().OyunAlaniGecir();


		if(GetComponent<vp_PlayerDamageHandler>()){GetComponent<vp_PlayerDamageHandler>().AllowFallDamage = false;}
		if(GetComponent<vp_FPPlayerDamageHandler>()){GetComponent<vp_PlayerDamageHandler>().AllowFallDamage = false;}

		// The jump button appears three seconds after boarding.
		StartCoroutine(ucakAtlamaTusuAc());

		// Only the master client's own player spawns the plane, so other players boarding do not
		// spawn more planes.
		if(PhotonNetwork.isMasterClient && photonView.isMine){
			GameObject.FindGameObjectWithTag("ucakspawnla").GetComponent<UcakSpawnla>().ucakSpawnla(); 
		}
		if(oyunKamera){oyunKamera.enabled=false;}
		// ucak is usually still null at this point, because the plane is spawned in this same
		// call; LateUpdate does the hookup once it is found.
		if(ucakKamera && ucak!=null){

			ucak.transform.GetChild(0).rotation=ucakKamera.transform.rotation;
			ucak.transform.GetChild(0).position=ucakKamera.transform.position;


			ucakKamera.GetComponent<bl_CameraOrbit>().Target=ucak.transform.GetChild(0);
		}
		blimage.SetActive(true);
	}

	IEnumerator ucakAtlamaTusuAc()
	{
		yield return new WaitForSeconds(3);
		ucaktanAtlamaTusu.SetActive(true);
	}

	/// <summary>
	/// Needs ucak to have been found. The parachute body is spawned at the plane's pose and given
	/// this player, the plane camera and the canvas.
	/// </summary>
	public void DususeGec()
	{
		if(photonView.isMine){
			parasutBody = PhotonNetwork.Instantiate("ParasutluAdam", ucak.transform.position,ucak.transform.rotation,0);
			parasutBody.GetComponent<parasutBody>().mySpawnerObject=gameObject;
			parasutBody.GetComponent<parasutBody>().mySpawnerCamera=ucakKamera.transform;
			parasutBody.GetComponent<parasutBody>().karakterKanvas=kanvas;
		
			kanvas.GetComponent<Buttonlarim>().ucaktanAtla.SetActive(false);

			kanvas.GetComponent<ParasutAlanaGirdi>().alanaGirdiYAziKapat();

			minimapCam.transform.localPosition=minimapFirstPos;
		}

		// Destroy runs on every client that calls this, not only the owner; taramayabasla turns
		// true one second later.
		Destroy(ucak);
		if(ucakKamera){ucakKamera.enabled=false;}
		Debug.Log("düsüsegecti");
		StartCoroutine(taramaAc());
	}
	IEnumerator taramaAc()
	{
		yield return new WaitForSeconds(1f);
		taramayabasla=true;
	}

	/// <summary>
	/// false hides all twelve widgets; true restores seven of them, leaving chat, messages, text
	/// input, weapon pickup and inventory hidden.
	/// </summary>
	void UcustaKapaAc(bool ackapa)
	{

		if(ackapa==false)
		{
		ates.SetActive(false);
		zoom.SetActive(false);
		chat.SetActive(false);
		canta.SetActive(false);
		ziplama.SetActive(false);
		egil.SetActive(false);
		ates1.SetActive(false);
		mesage.SetActive(false);
		weaponframe.SetActive(false);
		inputtext.SetActive(false);
		silahAlim.SetActive(false);
		inventory.SetActive(false);
		}else{

		ates.SetActive(true);
		zoom.SetActive(true);
		ziplama.SetActive(true);
		egil.SetActive(true);
		ates1.SetActive(true);
		weaponframe.SetActive(true);
		canta.SetActive(true);

		}

	}


	public void OyunKameraAc()
	{
		if(oyunKamera){oyunKamera.enabled=true;}
	}

	/// <summary>
	/// Called on landing. Fall damage returns only one second later, through FallAc.
	/// </summary>
	public void Yereinis()
	{
		Debug.Log("yere indi");
		UcustaKapaAc(true);
		kanvas.GetComponent<KarakterKontrol>().joystickEtkin=true;
		if(oyunKamera){oyunKamera.enabled=true;}
		if(ucakKamera){ucakKamera.enabled=false;}
		blimage.SetActive(false);
		StartCoroutine(FallAc());
		yereindi=true;

	}
	IEnumerator FallAc()
	{
		yield return new WaitForSeconds(1f);
		if(GetComponent<vp_PlayerDamageHandler>()){GetComponent<vp_PlayerDamageHandler>().AllowFallDamage = true;}
		if(GetComponent<vp_FPPlayerDamageHandler>()){GetComponent<vp_PlayerDamageHandler>().AllowFallDamage = true;}

	}

}
