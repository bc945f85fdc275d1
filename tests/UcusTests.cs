// Section P: countdown, plane, free fall and parachute (Zamanlayici, UcakBinis, parasutBody).
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class UcusTests : SahneTesti
{
	/// <summary>
	/// Three materials named ad0 to ad2, so a test can read the applied index from the material
	/// name.
	/// </summary>
	static Material[] Mats(string ad) => new[] { new Material(ad + 0), new Material(ad + 1), new Material(ad + 2) };

	// The parachuting body's prefab: view, rigidbody, collider, animator, weather and its parts.
	static void ParasutPrefab()
	{
		var g = SahneKur.Obje("ParasutluAdam");
		g.AddComponent<PhotonView>();
		g.AddComponent<Rigidbody>();
		g.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		g.AddComponent<Animator>();
		g.AddComponent<AudioSource>();
		g.AddComponent<hava_degistir>();
		var b = g.AddComponent<parasutBody>();
		GameObject O(string ad) => SahneKur.Obje(ad, g);
		b.myCamera = SahneKur.Ekle<bl_CameraOrbit>("Kamera", g).gameObject;
		(b.haritaGostergem, b.minimapGosterge, b.parasutAnimObje, b.particle, b.snow, b.rain, b.adam) = (O("Harita"), O("Minimap"), O("Anim"), O("Toz"), O("Kar"), O("Yagmur"), O("Adam"));
		// The parachute starts closed, and its cloth renderer is child 0, which is what Mat reads
		// on the parachute.
		b.parasut = O("Parasut");
		SahneKur.Ekle<SkinnedMeshRenderer>("Kumas", b.parasut);
		b.parasut.SetActive(false);
		b.vucut = SahneKur.Ekle<SkinnedMeshRenderer>("Vucut", g).gameObject;
		(b.parasutMateryalleri, b.vucutMateriyalleri) = (Mats("Parasut"), Mats("Vucut"));
		Host.RegisterPrefab("ParasutluAdam", g);
	}

	// A match with another player in the room (unless alone), so it does not end at its start.
	public static SahneKur.Mac Mac(float sure = 1, float yukseklik = 300, bool yalniz = false)
	{
		// sure is the countdown in seconds. yukseklik is the height of the point tagged
		// ucakspawnla at x -500, where the plane starts.
		var mac = SahneKur.MacKur(sure: sure);
		ParasutPrefab();
		if (!yalniz) PhotonHost.AddPlayer();
		GameObject.FindGameObjectWithTag("ucakspawnla").transform.position = new Vector3(-500, yukseklik, 0);
		return mac;
	}

	// Boards at zero, waits for the jump button and jumps.
	public static parasutBody Atla(SahneKur.Mac mac)
	{
		// With a one-second countdown, the wait is 5.1 s, by which time UcagaBinisVeUcus expects
		// the jump button to show.
		Host.Run(mac.zamanlayici.time + 4.1f);
		mac.ucakBinis.DususeGec();
		Host.Step();
		return GameObject.Find("ParasutluAdam(Clone)").GetComponent<parasutBody>();
	}

	// The other player's copy here (viewID 2001), made master when asked.
	static Zamanlayici Uzak(bool usta = false)
	{
		var g = SahneKur.Obje("Oyuncu");
		g.AddComponent<PhotonView>();
		var r = g.AddComponent<RoottanErisimRemote>();
		GameObject S(string ad) => SahneKur.Ekle<SkinnedMeshRenderer>(ad, g).gameObject;
		(r.vucut, r.atlet, r.celikyelek, r.vucutmateriyalleri) = (S("Vucut"), S("Atlet"), S("Yelek"), Mats("Vucut"));
		g.AddComponent<Zamanlayici>();
		Host.RegisterPrefab("Oyuncu", g);
		// The second player, added by Mac. Its copy is spawned with viewID 2001 so that
		// PhotonHost.Send(2001, time, material) feeds its stream.
		var o = PhotonNetwork.playerList[1];
		if (usta) PhotonHost.SetMaster(o);
		return PhotonHost.Spawn("Oyuncu", 2001, o, default, default).GetComponent<Zamanlayici>();
	}

	static string Mat(GameObject o) => o.GetComponent<SkinnedMeshRenderer>().material.name;
	static GameObject Panel(SahneKur.Mac m) => m.kanvas.GetComponent<ParasutAlanaGirdi>().alanaGirdiYazi.transform.parent.gameObject;
	static string Hud(bool yazi = false)
	{
		var c = Canvas2PosSifirla.mySelf.GetComponent<Canvas2PosSifirla>();
		return (yazi ? c.timeyazi : c.timer).GetComponent<Text>().text;
	}
	/// <summary>
	/// While boarded, the joystick is disabled, so a disabled joystick means the player is on the
	/// plane.
	/// </summary>
	static bool Bindi(SahneKur.Mac mac) => !mac.kanvas.GetComponent<KarakterKontrol>().joystickEtkin;

	[Fact]
	public void YapayZekaliGeriSayimSifirdaBirKezBaslatir()
	{
		var mac = Mac(3);
		Host.Run(1.1f);
		// The label shows plain remaining seconds, and the HUD shows minutes and seconds.
		Assert.Equal(("2", "00:02"), (mac.zaman.text, Hud()));
		Host.Run(2);
		Assert.True(mac.zamanlayici.oyunbasladi && mac.oyuncu.GetComponent<vp_PlayerDamageHandler>().OyunBasladi && mac.alan.enabled && Bindi(mac));
		Host.Run(3);
		Assert.Single(Object.FindObjectsOfType<UcakGidis>());
		Assert.Equal(Vector3.one, mac.ucakBinis.bigmapPl.transform.localScale);
		Assert.True(mac.zaman.text == "0" && mac.alan.transform.localScale.x < 1000);
		var kalan = TimeSpan.ParseExact(Hud(), "mm\\:ss", null).TotalSeconds;
		// After start, the HUD counts the zone: floor((scale - 50) / 2) seconds. For example, a
		// scale of 990 gives 470 s, shown as 07:50.
		Assert.Equal(Math.Floor((mac.alan.transform.localScale.x - 50) / 2), kalan);
		Host.Run(2);
		Assert.Equal(kalan - 2, TimeSpan.ParseExact(Hud(), "mm\\:ss", null).TotalSeconds);
	}

	[Fact]
	public void EtiketHamSaniyeHudDakikaSaniye()
	{
		var mac = Mac(125.7f);
		Host.Step();
		// The label keeps the raw 125.7, and the HUD drops the fraction to 02:05.
		Assert.Equal(("125.7", "02:05"), (mac.zaman.text, Hud()));
	}

	// The master spawns the holder once, between its random delay (30-40 s) and 2 s before the end.
	[Theory]
	[InlineData(45, true, 1)]
	[InlineData(45, false, 0)]
	[InlineData(32, true, 0)]
	public void YapayZekaHolderPenceresi(int sure, bool usta, int adet)
	{
		var mac = Mac(sure);
		Host.FrameTime = 0.25f;
		// Without mastership, the remote copy is made master and the label is primed. Each second,
		// that master sends the time t.
		if (!usta) { Uzak(true); mac.zaman.text = sure + ""; }
		float? an = null;
		for (float t = sure; t >= 0; t--)
		{
			if (!usta) PhotonHost.Send(2001, t, -1);
			Host.Run(1);
			// an records the countdown value when the holder first appears. It must fall 30 to 40
			// s after the start, so a 32 s countdown leaves no room.
			if (an == null && GameObject.Find("YapayZekaHolder(Clone)")) an = mac.zamanlayici.time;
		}
		Assert.Equal(adet, Object.FindObjectsOfType<PhotonView>().Count(v => v.name == "YapayZekaHolder(Clone)"));
		if (adet > 0) Assert.InRange(an.Value, sure - 40, sure - 30);
	}

	[Fact]
	public void YapayZekasizIkinciOyuncuyuBekler()
	{
		PlayerPrefs.SetInt("YapayzekaYok", 1);
		var mac = Mac(5, yalniz: true);
		Host.Run(3);
		// With computer players off and nobody else in the room, the countdown holds at 5.
		Assert.Equal(("00:05", 5f), (mac.zaman.text, mac.zamanlayici.time));
		PhotonHost.AddPlayer();
		Host.Run(6.1f);
		Assert.True(mac.zaman.text == "00:00" && mac.zamanlayici.oyunbasladi && Bindi(mac));
	}

	[Fact]
	public void KatilanOyuncuUstaninZamaniylaBiner()
	{
		PlayerPrefs.SetInt("YapayzekaYok", 1);
		var mac = Mac(70);
		Uzak(true);
		PhotonHost.Send(2001, 3f, -1);
		Host.Step(2);
		// A joining player takes the master's sent time for the label, its own timer and the HUD.
		Assert.Equal(("00:03", 3f, "00:03"), (mac.zaman.text, mac.zamanlayici.time, Hud()));
		PhotonHost.Send(2001, 0f, -1);
		Host.Step(2);
		Assert.True(mac.zamanlayici.oyunbasladi && Bindi(mac) && mac.alan.enabled);
	}

	[Fact]
	public void VucutMateryaliBirKezUygulanir()
	{
		PlayerPrefs.SetInt("VucutMateryal", 2);
		Mac(70);
		var r = Uzak().GetComponent<RoottanErisimRemote>();
		PhotonHost.Send(2001, 70f, 1);
		Host.Step();
		// The local view 1001 writes the saved body material 2 into slot 1 of its stream.
		Assert.Equal(2, PhotonHost.Streams[1001][1]);
		PhotonHost.Send(2001, 70f, 0);
		Host.Step();
		// The remote's first value, 1, is applied to all three parts. The later 0 changes nothing.
		Assert.Equal(("Vucut1", "Vucut1", "Vucut1"), (Mat(r.vucut), Mat(r.atlet), Mat(r.celikyelek)));
	}

	[Fact]
	public void UcagaBinisVeUcus()
	{
		var mac = Mac();
		var ub = mac.ucakBinis;
		var env = mac.oyuncu.GetComponent<vp_PlayerInventory>().Items;
		env["Pistol01"] = 7;
		Host.Run(2.1f);
		var ucak = GameObject.Find("Ucak").transform;
		// At 2.1 s the player has boarded, the minimap, fire and inventory HUD are hidden, fall
		// damage is off, and the inventory is emptied.
		Assert.False(!Bindi(mac) || ub.minimapPl.activeSelf || ub.ates.activeSelf || ub.inventory.activeSelf || mac.oyuncu.GetComponent<vp_PlayerDamageHandler>().AllowFallDamage);
		Assert.Equal(new Vector3(120, 800, -40), GameObject.FindGameObjectWithTag("BigMapCam").transform.position);
		Assert.Empty(env);
		Assert.Equal("TIME LEFT", Hud(true));
		float x = ucak.position.x;
		Host.Run(0.5f);
		// The plane moves 20 along x in 0.5 s, that is 40 units a second.
		Assert.Equal(x + 20, ucak.position.x, 2);
		Assert.Equal(ucak.position + new Vector3(0, 10, 0), ub.minimapCam.transform.position);
		Assert.False(ub.ucaktanAtlamaTusu.activeSelf);
		Host.Run(2.5f);
		// The jump button is still hidden at 2.6 s and shown by 5.1 s.
		Assert.True(ub.ucaktanAtlamaTusu.activeSelf);
	}

	[Fact]
	public void AtlayincaParasutluAdamDogar()
	{
		var mac = Mac();
		// The area panel is shown first, so its hiding on the jump can be checked.
		mac.kanvas.GetComponent<ParasutAlanaGirdi>().parasutGirdiYazi();
		Host.Run(5.1f);
		var ucak = GameObject.Find("Ucak").transform.position;
		mac.ucakBinis.DususeGec();
		var b = GameObject.Find("ParasutluAdam(Clone)").GetComponent<parasutBody>();
		// The body spawns at the plane's last position. It is linked to the player, the plane
		// camera and the canvas, and the plane object is gone.
		Assert.Equal(ucak, b.transform.position);
		Assert.Equal((mac.oyuncu, mac.ucakKamera.transform, mac.kanvas), (b.mySpawnerObject, b.mySpawnerCamera, b.karakterKanvas));
		Assert.False(mac.ucakBinis.ucaktanAtlamaTusu.activeSelf || Panel(mac).activeSelf);
		Assert.Null(GameObject.Find("Ucak"));
	}

	[Fact]
	public void SerbestDususVeParasut()
	{
		PlayerPrefs.SetInt("ParasutMat", 2);
		var mac = Mac(1, 200);
		var kk = mac.kanvas.GetComponent<KarakterKontrol>();
		var b = Atla(mac);
		var rb = b.GetComponent<Rigidbody>();
		Assert.Equal(new Vector3(0, -10, 0), rb.velocity);
		kk.JoystickMove(new Vector2(1, 0));
		Host.Step();
		// A free fall holds y at -10. Joystick right gives z -2, and joystick forward gives x
		// above 3.
		Assert.True(Vector3.Distance(new Vector3(0, -10, -2), rb.velocity) < 1e-4);
		kk.JoystickMove(new Vector2(0, 1));
		Host.Step();
		Assert.True(rb.velocity.y == -10 && rb.velocity.x > 3);
		kk.JoystickMove(Vector2.zero);
		var tus = mac.kanvas.GetComponent<Buttonlarim>().parasutButton;
		while (!tus.activeSelf) Host.Step();
		// Falling from 200, the button shows at 150 to 152.
		Assert.InRange(b.transform.position.y, 150, 152);
		tus.GetComponent<parasutAc>().ParasutAc();
		Host.Step();
		// Opening sets the fall to -3 and uses saved parachute material 2.
		Assert.Equal(-3, rb.velocity.y);
		Assert.True(b.parasut.activeSelf && !tus.activeSelf);
		Assert.Equal("Parasut2", Mat(b.parasut.transform.GetChild(0).gameObject));
	}

	// The button shows 150 to 80 above the ground (the ray starts 2 below the body); below 80 it opens.
	[Theory]
	[InlineData(152, true, false)]
	[InlineData(152.5f, false, false)]
	[InlineData(82, true, false)]
	[InlineData(81.9f, false, true)]
	public void ParasutTusuPenceresi(float yukseklik, bool tus, bool acik)
	{
		var mac = Mac(1, yukseklik);
		var b = Atla(mac);
		Assert.Equal((tus, acik), (mac.kanvas.GetComponent<Buttonlarim>().parasutButton.activeSelf, b.parasut.activeSelf));
	}

	[Fact]
	public void UzaktakiKopyaAkisiIzler()
	{
		ParasutPrefab();
		var q = Quaternion.identity;
		var b = PhotonHost.Spawn("ParasutluAdam", 2002, PhotonHost.AddPlayer(), new Vector3(0, 200, 0), q).GetComponent<parasutBody>();
		Host.Step();
		// 300 frames of streamed state (height 100, closed, parachute 1, body 2) draw the copy to
		// within one unit of y 100. The copy has no rigidbody.
		for (int i = 0; i < 300; i++) { PhotonHost.Send(2002, Vector3.up * 100, q, false, 1, 2); Host.Step(); }
		Assert.InRange(b.transform.position.y, 100, 101);
		Assert.False(b.GetComponent<Rigidbody>() || b.parasut.activeSelf);
		Assert.Equal("Vucut2", Mat(b.vucut));
		b.GetComponent<Animator>().SetBool("S3", true); // as the owner's animator view syncs it
		Host.Step();
		Assert.True(b.parasut.activeSelf && Mat(b.parasut.transform.GetChild(0).gameObject) == "Parasut1");
		PhotonHost.Send(2002, Vector3.up * 100, q, true, 1, 2);
		Host.Step();
		// A stream with the ending flag set destroys the copy; Unity's bool conversion of a
		// destroyed object is false.
		Assert.False(b);
	}

	[Fact]
	public void YereInis()
	{
		var mac = Mac(1, 40);
		var ub = mac.ucakBinis;
		var (dh, b) = (mac.oyuncu.GetComponent<vp_PlayerDamageHandler>(), Atla(mac));
		while (!b.yerde) Host.Step();
		// On landing, the player takes the body's heading and is placed on the ground within 1.5
		// of the body.
		Assert.Equal(b.adam.transform.eulerAngles.y, mac.oyuncu.transform.eulerAngles.y, 2);
		var p = mac.oyuncu.transform.position;
		Assert.True(Vector3.Distance(b.transform.position, p) < 1.5f && p.y < 0.01f);
		Assert.True(ub.oyunKamera.enabled && ub.minimapPl.activeSelf && ub.bigmapPl.activeSelf && !ub.ates.activeSelf);
		Host.Run(1.05f);
		// About a second after landing, fire returns, the player is off the plane and the body is
		// gone, but fall damage stays off for one more second.
		Assert.True(ub.ates.activeSelf && !Bindi(mac) && !b && !dh.AllowFallDamage);
		Host.Run(1);
		Assert.True(dh.AllowFallDamage);
	}

	[Fact]
	public void AlanMesajiBesSaniyeGorunur()
	{
		var mac = Mac(70);
		var a = mac.kanvas.GetComponent<ParasutAlanaGirdi>();
		Host.Step();
		a.parasutGirdiYazi();
		var panel = Panel(mac);
		Assert.Equal((true, "You entered the play area"), (panel.activeSelf, a.alanaGirdiYazi.text));
		// The area message is still up at 4.9 s and hidden by 5.1 s.
		Host.Run(4.9f);
		Assert.True(panel.activeSelf);
		Host.Run(0.2f);
		Assert.False(panel.activeSelf);
	}
}
