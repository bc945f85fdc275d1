/*
 * Routes on-screen button and joystick calls, and mouse and axis input in computer mode, to the
 * vp_FPInput on CanvasPosSifirla.rootObjePlayer. It handles jumping with a timed release, crouch
 * toggling, fire press and release, and joystick movement. It also plays three short rising text
 * messages, each guarded by its own flag so that calls made while the message runs start nothing
 * new.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KarakterKontrol : MonoBehaviour
{
	[Header("Stringler")]
	public string kosmakilitlemeyazi;
	public string cantadoluyazi;
	public string zatenitemvarstring;

	[Header("YaziObjeleri")]
	public GameObject kilitlemeObje;
	public GameObject zatenitemvarobje;
	public GameObject cantaDoluObj;

	[Header("-----------------------")]
	public GameObject silahResimleri;

	public bool atesEtBasildi;


	/// <summary>
	/// Taken from kilitlemeObje in Start and used as the start and reset position for all three
	/// messages.
	/// </summary>
	private Vector3 yaziİlkPos;

	public float yatay;
	public float dikey;
	bool egil;

	bool kosmakilityazivar;
	bool zatenitemyazivar;
	bool cantayazivar;

	/// <summary>
	/// True while no ziplaDur coroutine is running, so jump releases never overlap.
	/// </summary>
	bool corotinedur = true;
	/// <summary>
	/// A single cached wait object that is reused by every jump.
	/// </summary>
	WaitForSeconds birsaniye = new WaitForSeconds(1);

	[Header("Joystick")]
	public bool joystickEtkin = true;
	private Vector2 V2sifir = new Vector2(0, 0);

	void yazilariInitalizeEt()
	{
		zatenitemvarobje.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = zatenitemvarstring;
		cantaDoluObj.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = cantadoluyazi;
		kilitlemeObje.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = kosmakilitlemeyazi;
	}

	// Use this for initialization
	void Start()
	{
		// The texts are filled in before the position is captured; both run once, before any
		// message can play.
		yazilariInitalizeEt();
		yaziİlkPos = kilitlemeObje.transform.localPosition;
	}
	// Update is called once per frame
	void Update()
	{
		
		// The root object is checked before GetComponent. In computer mode, holding mouse button 0
		// keeps attacking, releasing it stops, and the axes overwrite yatay and dikey every frame.
		if (CanvasPosSifirla.rootObjePlayer && CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().bilgisayar_icin_ac)
		{
			if (Input.GetMouseButton(0))
			{
				CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().InputAttack(true);
			}
			else if (Input.GetMouseButtonUp(0))
			{
				CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().InputAttack(false);
			}
			dikey = Input.GetAxis("Vertical");
			yatay = Input.GetAxis("Horizontal");
		}

	}
	public void zipla()
	{
		// When crouching, the player first stands and jumps 0.1 s later. Invoke finds
		// gecikmeliZipla by its name string, so renaming that method breaks the jump.
		if (CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().FPPlayer.Crouch.Active)
		{
			CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().Kalk();
			Invoke("gecikmeliZipla", 0.1f);
		}
		else
		{
			CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().InputJump(true);
			if (corotinedur)
			{
				StartCoroutine(ziplaDur());
			}
		}
	}
	void gecikmeliZipla()
	{
		CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().InputJump(true);
		if (corotinedur)
		{
			StartCoroutine(ziplaDur());
		}
	}
	/// <summary>
	/// Holds jump for one second and then releases it. A second jump within that second starts no
	/// new timer, so the release still comes one second after the first jump.
	/// </summary>
	IEnumerator ziplaDur()
	{
		corotinedur = false;
		yield return birsaniye;
		CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().InputJump(false);
		corotinedur = true;
	}
	public void atesEt()
	{
		CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().InputAttack(true);
		atesEtBasildi = true;
	}
	public void atesEtKaldir()
	{
		CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().InputAttack(false);
		atesEtBasildi = false;
	}
	public void JoystickMove(Vector2 joy)
	{
		// Joystick values only feed yatay and dikey outside computer mode, so they do not fight
		// the axis values set in Update.
		if (!CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().bilgisayar_icin_ac)
		{
			yatay = joy.x;
			dikey = joy.y;
		}

		if (joystickEtkin)
		{
			// Small vertical inputs are pushed up to a minimum: 0.2 becomes 0.4, -0.3 becomes
			// -0.5, while 0, 0.7 and x are left unchanged.
			if (joy.y > 0 && joy.y <= 0.4f)
			{
				joy.y = 0.4f;
			}
			else if (joy.y < 0 && joy.y >= -0.5f)
			{
				Debug.Log("KucukIcerde");
				joy.y = -0.5f;
			}
			CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().MoveVector = joy;
		}
		else
		{
			// With the joystick disabled, a zero vector is sent so the player stops.
			CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().MoveVector = V2sifir;
		}
	}
	public void Egil()
	{
		// The toggle state lives only in this field: the first call crouches and the next one
		// stands.
		egil = !egil;
		if (egil)
		{
			CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().Egil();
		}
		else
		{
			CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().Kalk();
		}

	}
	public void KosmaKilitlendi()
	{
		if (!kosmakilityazivar)
		{
			StartCoroutine(yaziKay());
		}
	}
	IEnumerator yaziKay()
	{
		kosmakilityazivar = true;
		kilitlemeObje.SetActive(true);
		float gecenZaman = 0;
		// The text rises 100 units over about one second; after 0.5 s it sits 50 above the start.
		// Because the check runs after each step, the last frame can overshoot past 100.
		while (gecenZaman <= 1)
		{
			gecenZaman += Time.deltaTime;
			kilitlemeObje.transform.localPosition = new Vector3(yaziİlkPos.x, yaziİlkPos.y + gecenZaman * 100f, 0);
			yield return null;
		}
		kosmakilityazivar = false;
		kilitlemeObje.SetActive(false);
		// The text is sent back to the shared start so the next run begins from the same place.
		kilitlemeObje.transform.localPosition = yaziİlkPos;
	}
	public void ZatenITemVar()
	{
		if (!zatenitemyazivar)
		{
			StartCoroutine(yaziKayItemVar());
		}
	}
	/// <summary>
	/// Uses the same animation and the same start position as the lock message.
	/// </summary>
	IEnumerator yaziKayItemVar()
	{
		zatenitemyazivar = true;
		zatenitemvarobje.SetActive(true);
		float gecenZaman = 0;
		while (gecenZaman <= 1)
		{
			gecenZaman += Time.deltaTime;
			zatenitemvarobje.transform.localPosition = new Vector3(yaziİlkPos.x, yaziİlkPos.y + gecenZaman * 100f, 0);
			yield return null;
		}
		zatenitemyazivar = false;
		zatenitemvarobje.SetActive(false);
		zatenitemvarobje.transform.localPosition = yaziİlkPos;
	}
	public void cantaDolu()
	{
		if (!cantayazivar)
		{
			StartCoroutine(cantadoluyaziKay());
		}
	}
	IEnumerator cantadoluyaziKay()
	{
		cantayazivar = true;
		cantaDoluObj.SetActive(true);
		float gecenZaman = 0;
		while (gecenZaman <= 1)
		{
			gecenZaman += Time.deltaTime;
			cantaDoluObj.transform.localPosition = new Vector3(yaziİlkPos.x, yaziİlkPos.y + gecenZaman * 100f, 0);
			yield return null;
		}
		cantayazivar = false;
		cantaDoluObj.SetActive(false);
		// The bag message also resets to kilitlemeObje's captured position, not to its own.
		cantaDoluObj.transform.localPosition = yaziİlkPos;
	}
}
