// The host's part, as Unity's editor and scene loader would do it: builds the scenes' objects,
// wires their inspector fields and registers the prefabs that Resources.Load finds.
using System.Collections.Generic;
using SocketIO;
using UnityEngine;
using UnityEngine.UI;

public static class SahneKur
{
	/// <summary>
	/// Every scene object is made here; a null ust leaves the new object at the root.
	/// </summary>
	public static GameObject Obje(string isim, GameObject ust = null, string tag = "Untagged")
	{
		var o = new GameObject(isim);
		o.tag = tag;
		if (ust) o.transform.SetParent(ust.transform);
		return o;
	}

	/// <summary>
	/// Makes a new object named isim and adds one T to it, returning the component, so callers
	/// reach the object through .gameObject.
	/// </summary>
	public static T Ekle<T>(string isim, GameObject ust = null) where T : Component => Obje(isim, ust).AddComponent<T>();

	// A HUD object with a Text child (child 0), as the floating messages have.
	static GameObject YaziliObje(string isim, GameObject ust)
	{
		var o = Obje(isim, ust);
		Ekle<Text>(isim + "Yazi", o);
		return o;
	}

	// Splash scene: ilkk waits a second and loads scene 1.
	public static ilkk Acilis() => Ekle<ilkk>("Acilis");

	// Main menu scene: Mainmenu with kayit on one object, the settings controls and the shop.
	public static Mainmenu AnaMenu(string isim = "")
	{
		var socket = Ekle<SocketIOComponent>("SocketIO");
		var menuObje = Obje("MainMenu");
		// kayit and Mainmenu share this object because kayit finds Mainmenu with GetComponent when
		// the SETNAME reply arrives.
		var kayit = menuObje.AddComponent<kayit>();
		kayit.socketIO = socket;
		kayit.isim = Ekle<InputField>("isimGir");
		// kayit sends this text as the nick.
		kayit.isim.text = isim;
		var m = menuObje.AddComponent<Mainmenu>();
		m.login_menu = Obje("LoginMenu");
		m.Ana_menu = Obje("AnaMenu");
		// The main panel starts hidden; Program reads its activeSelf to tell whether the login
		// succeeded.
		m.Ana_menu.SetActive(false);
		m.admin_mesaj_panel = Obje("AdminMesaj");
		m.isim_kullanimda = Ekle<Text>("IsimKullanimda", m.login_menu);
		m.isim_kullanimda.gameObject.SetActive(false);
		m.kadi = Ekle<Text>("Kadi", m.Ana_menu);
		m.login_button = Ekle<Button>("LoginButton", m.login_menu).gameObject;
		m.kalite = Ekle<Dropdown>("Kalite").gameObject;
		m.resolution = Ekle<Dropdown>("Resolution").gameObject;
		m.camera_distance = Ekle<Dropdown>("CameraDistance").gameObject;
		m.anti_aliasing = Ekle<Dropdown>("AntiAliasing").gameObject;
		m.shader = Ekle<Dropdown>("Shader").gameObject;
		m.water = Ekle<Dropdown>("Water").gameObject;
		m.display_pingg = Ekle<Toggle>("Ping").gameObject;
		m.sync = Ekle<Toggle>("Sync").gameObject;
		m.grass = Ekle<Toggle>("Grass").gameObject;
		m.shadow = Ekle<Toggle>("Shadow").gameObject;
		m.satin_al_panel = Obje("SatinAlPanel");
		m.satin_al_panel.AddComponent<SatinAlPanelButtonlarim>().moneyButton = Ekle<Button>("MoneyButton", m.satin_al_panel).gameObject;
		m.urun_fiyat = Ekle<Text>("UrunFiyat");
		m.urun_fiyat_gold = Ekle<Text>("UrunFiyatGold");
		// Prices come from the index: item 7 costs 1700 money and 3 gold (1 + 7 % 5), and items 5,
		// 11, 17, 23, 29 and 35 are gold only.
		m.urun = new GameObject[37];
		for (int i = 0; i < m.urun.Length; i++)
		{
			var s = Ekle<Specifications>("Urun" + i);
			s.money = 1000 + 100 * i;
			s.gold = 1 + i % 5;
			s.onlyGold = i % 6 == 5;
			m.urun[i] = s.gameObject;
		}
		m.parasutContainer = Obje("ParasutContainer");
		m.urun_gercek = new GameObject[24];
		// Twenty-four children of parasutContainer, in index order.
		for (int i = 0; i < 24; i++) m.urun_gercek[i] = Obje("Parasut" + i, m.parasutContainer);
		m.adam = Obje("Adam");
		m.adamVucut = Ekle<SkinnedMeshRenderer>("AdamVucut", m.adam).gameObject;
		var dovme = Ekle<Dovmemateryalleri>("Dovmeler");
		dovme.materiyaller = new Material[13];
		// Thirteen materials, Dovme0 to Dovme12.
		for (int i = 0; i < 13; i++) dovme.materiyaller[i] = new Material("Dovme" + i);
		m.dovmeler = dovme.gameObject;
		m.Satin_alma_basarili = Obje("Basarili");
		m.Satin_alma_basarisiz = Obje("Basarisiz");
		// Both purchase result panels start hidden.
		m.Satin_alma_basarili.SetActive(false);
		m.Satin_alma_basarisiz.SetActive(false);
		m.varsayilanPaneli = Obje("VarsayilanPaneli");
		m.panel_Chat = Obje("PanelChat");
		m.panel_Friends = Ekle<CanvasGroup>("PanelFriends").gameObject;
		return m;
	}

	// A match: the local player with its kit and HUD canvases, the zone, the plane spawner,
	// the big-map camera and the ground. The plane and the computer players' holder are prefabs.
	public class Mac
	{
		/// <summary>
		/// Handles on the objects Program reads after the match is built.
		/// </summary>
		public GameObject oyuncu, kanvas, kanvas2, zemin, ucakKamera;
		public Zamanlayici zamanlayici;
		public UcakBinis ucakBinis;
		public Text zaman;
		public AlanDaralma alan;
	}

	public static Mac MacKur(int viewID = 1001, float sure = 70)
	{
		var mac = new Mac();
		// The plane prefab is registered first, so it can be loaded by the name Ucak once the
		// match runs.
		UcakPrefab();
		var holder = Obje("YapayZekaHolder");
		// PhotonHost.Spawn reads the prefab's PhotonView, so every registered prefab needs one.
		holder.AddComponent<PhotonView>();
		Host.RegisterPrefab("YapayZekaHolder", holder);

		// Tagged Player and standing one unit above the ground, whose top is at y 0.
		var p = mac.oyuncu = Obje("Player", null, "Player");
		p.transform.position = new Vector3(0, 1, 0);
		var view = p.AddComponent<PhotonView>();
		// 1001 is this player's first id in the numbering PhotonNetwork.Instantiate uses (ID 1 ×
		// 1000 + 1), so a later Instantiate skips it and takes 1002.
		view.viewID = viewID;
		// Owned by this client, so isMine is true and its stream is written each frame.
		view.ownerId = PhotonNetwork.player.ID;
		p.AddComponent<vp_FPPlayerEventHandler>();
		p.AddComponent<vp_FPInput>();
		p.AddComponent<vp_FPController>();
		var envanter = p.AddComponent<vp_PlayerInventory>();
		p.AddComponent<vp_FPPlayerDamageHandler>();
		p.AddComponent<vp_MPLocalPlayer>();
		var kok = p.AddComponent<RoottanErisim>();

		var k = mac.kanvas = Obje("KarakterCanvas");
		k.AddComponent<Canvas>();
		var cps = k.AddComponent<CanvasPosSifirla>();
		// rootObj becomes CanvasPosSifirla.rootObjePlayer, the player that SilahiAl and
		// SilahlariDiz act on.
		cps.rootObj = p;
		cps.inventory = Obje("Inventory", k);
		var kk = k.AddComponent<KarakterKontrol>();
		kk.kilitlemeObje = YaziliObje("KosmaKilit", k);
		kk.zatenitemvarobje = YaziliObje("ZatenItemVar", k);
		kk.cantaDoluObj = YaziliObje("CantaDolu", k);
		// The three floating messages start hidden.
		foreach (var o in new[] { kk.kilitlemeObje, kk.zatenitemvarobje, kk.cantaDoluObj }) o.SetActive(false);
		kk.kosmakilitlemeyazi = "Run locked";
		kk.zatenitemvarstring = "You already have it";
		kk.cantadoluyazi = "Bag is full";
		kk.silahResimleri = Obje("SilahResimleri", k);
		// The button lives on the canvas and starts hidden; the inventory shows it when it is
		// given a health kit.
		envanter.healthButton = Obje("HealthButton", k);
		envanter.healthButton.SetActive(false);
		var kanvasObjeler = k.AddComponent<KanvasObjeler>();
		kanvasObjeler.yonlendirme2 = Ekle<TouchControl>("Yonlendirme2", k).gameObject;
		var butonlar = k.AddComponent<Buttonlarim>();
		butonlar.ucaktanAtla = Obje("UcaktanAtla", k);
		// Starts hidden; Program prints whether it is showing after the flight.
		butonlar.ucaktanAtla.SetActive(false);
		butonlar.parasutButton = Ekle<parasutAc>("ParasutButton", k).gameObject;
		butonlar.parasutButton.SetActive(false);
		var alanaGirdi = k.AddComponent<ParasutAlanaGirdi>();
		alanaGirdi.alanaGirdiYazi = Ekle<Text>("AlanaGirdiYazi", Obje("AlanaGirdiPanel", k));
		alanaGirdi.alanaGirdiString = "You entered the play area";

		var k2 = mac.kanvas2 = Obje("KarakterCanvas2");
		k2.AddComponent<Canvas>();
		var c2 = k2.AddComponent<Canvas2PosSifirla>();
		// Canvas2PosSifirla publishes this canvas as mySelf, and AlanDaralma writes the zone
		// countdown into timer.
		c2.timer = Ekle<Text>("Timer", k2).gameObject;
		c2.timeyazi = Ekle<Text>("TimeYazi", k2).gameObject;
		c2.TIMELEFT = "TIME LEFT";
		mac.zaman = Ekle<Text>("Zaman", k2);
		// Tagged zaman so it can be found by tag.
		mac.zaman.gameObject.tag = "zaman";

		var skor = k.AddComponent<Oyuniciskor>();
		skor.oyuniciskorText = Ekle<Text>("Kills", k);
		skor.oyuniciskorText2 = Ekle<Text>("Left", k);
		skor.killsYazi = "KILLS";
		skor.leftYazi = "LEFT";
		skor.kanvas1 = k;
		skor.kanvas2 = k2;

		kok.kanvas = k;
		kok.minimapCam = Obje("MinimapCam");
		var ub = mac.ucakBinis = p.AddComponent<UcakBinis>();
		// The game view is tagged MainCamera; the plane view carries an orbit component.
		ub.oyunKamera = Ekle<Camera>("OyunKamera", p);
		ub.oyunKamera.gameObject.tag = "MainCamera";
		ub.ucakKamera = Ekle<Camera>("UcakKamera", p);
		ub.ucakKamera.gameObject.AddComponent<bl_CameraOrbit>();
		mac.ucakKamera = ub.ucakKamera.gameObject;
		ub.minimapCam = kok.minimapCam;
		ub.blimage = Obje("BlImage", k);
		ub.blimage.SetActive(false);
		ub.kanvasTouch = kanvasObjeler.yonlendirme2.GetComponent<TouchControl>();
		ub.minimapPl = Obje("MinimapPl", k);
		ub.bigmapPl = Obje("BigmapPl", k);
		ub.ucaktanAtlamaTusu = butonlar.ucaktanAtla;
		ub.kanvas = k;
		ub.Yonlendirme2 = kanvasObjeler.yonlendirme2;
		ub.ates = Obje("Ates", k);
		ub.zoom = Obje("Zoom", k);
		ub.chat = Obje("Chat", k);
		ub.canta = Obje("Canta", k);
		ub.ziplama = Obje("Ziplama", k);
		ub.egil = Obje("Egil", k);
		ub.ates1 = Obje("Ates1", k);
		ub.weaponframe = Obje("WeaponFrame", k);
		ub.mesage = Obje("Mesaj", k);
		ub.inputtext = Obje("InputText", k);
		ub.silahAlim = Obje("SilahAlim", k);
		ub.inventory = cps.inventory;
		mac.zamanlayici = p.AddComponent<Zamanlayici>();
		// The countdown length: 70 seconds unless sure is given.
		mac.zamanlayici.time = sure;

		mac.alan = Ekle<AlanDaralma>("DaralmaAlan");
		mac.alan.transform.localScale = new Vector3(1000, 1, 1000);
		mac.alan.hiz = 2;
		mac.alan.minimum = 50;
		// The zone starts disabled, so AlanDaralma does not shrink it until enabled; with scale
		// 1000, hiz 2 and minimum 50 it would reach the floor in 475 seconds.
		mac.alan.enabled = false;
		var spawner = Ekle<UcakSpawnla>("UcakSpawner");
		spawner.gameObject.tag = "ucakspawnla";
		spawner.transform.position = new Vector3(-500, 300, 0);
		// At x -500 and height 300, turned 90 degrees about y so its forward is +x.
		spawner.transform.rotation = Quaternion.Euler(0, 90, 0);
		var bigMap = Ekle<BigMapPositioning>("BigMapCam");
		bigMap.gameObject.tag = "BigMapCam";
		bigMap.gameObject.AddComponent<Camera>();
		bigMap.transform.position = new Vector3(0, 800, 0);
		// A 90-degree x rotation turns forward to -y, so the camera looks straight down from
		// height 800.
		bigMap.transform.rotation = Quaternion.Euler(90, 0, 0);
		Ekle<vp_Timer>("Timers");
		bigMap.oyunAlani = mac.alan.gameObject;
		// oyunAlani is the zone itself; OyunAlaniGecir would then move the camera to (120, 800,
		// -40).
		bigMap.oyunAlani.transform.position = new Vector3(120, 0, -40);
		mac.zemin = Obje("Zemin", null, "zemin");
		// A 2000 by 2000 box one unit thick, centred half a unit down so its top is at y 0.
		mac.zemin.AddComponent<BoxCollider>().size = new Vector3(2000, 1, 2000);
		mac.zemin.transform.position = new Vector3(0, -0.5f, 0);
		return mac;
	}

	// The plane: UcakGidis flies it; child 0 carries the orbit camera's target.
	static void UcakPrefab()
	{
		var ucak = Obje("UcakPrefab");
		ucak.AddComponent<PhotonView>();
		var gidis = ucak.AddComponent<UcakGidis>();
		gidis.speed = 40;
		Obje("KameraNoktasi", ucak).AddComponent<bl_CameraOrbit>();
		// Registered under the name Ucak, while the object itself is named UcakPrefab.
		Host.RegisterPrefab("Ucak", ucak);
	}
}
