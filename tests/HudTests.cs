/*
 * Drives the in-match HUD from the player's side. Each test starts from a match scene that
 * SahneKur.MacKur builds in the constructor, then sends input through the canvas's
 * KarakterKontrol, the on-screen look areas, menus, compass and score panels. It advances time
 * with Host.Step or Host.Run and asserts on the player's vp_FPInput and on UI objects. Gir and KK
 * look their components up again on every access, so they read this test's match. Bak is the
 * shared setup for the look areas, and Hedef for aim-assist targets.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class HudTests : SahneTesti
{
	/// <summary>
	/// The match for this test. xUnit makes a new instance per test, and the base constructor's
	/// Host.Reset runs before MacKur, so each test gets its own scene.
	/// </summary>
	SahneKur.Mac m;
	public HudTests() { m = SahneKur.MacKur(); }
	vp_FPInput Gir => m.oyuncu.GetComponent<vp_FPInput>();
	KarakterKontrol KK => m.kanvas.GetComponent<KarakterKontrol>();
	/// <summary>
	/// A pointer event carrying only a screen position, enough for the EventTrigger calls below.
	/// </summary>
	static PointerEventData P(float x, float y) => new PointerEventData { position = new Vector2(x, y) };
	/// <summary>
	/// Adds a T on a new object named after the type, parented to ust, or to the canvas when ust is
	/// null.
	/// </summary>
	T Ekle<T>(GameObject ust = null) where T : Component => SahneKur.Ekle<T>(typeof(T).Name, ust ?? m.kanvas);

	[Fact]
	public void ZiplaAtesEgil()
	{
		// One frame runs before any input, so the scene's components have already run once.
		Host.Step();
		var p = Gir.FPPlayer;
		KK.zipla();
		Assert.True(p.Jump.Active);
		// The jump is still active after 0.9 s and off after 1.1 s, so it lasts about one second.
		Host.Run(0.9f);
		Assert.True(p.Jump.Active);
		Host.Run(0.2f);
		Assert.False(p.Jump.Active);
		KK.Egil();
		Assert.True(p.Crouch.Active);
		// Jumping while crouched ends the crouch at once, but the jump itself only starts on a
		// later frame, within 0.1 s.
		KK.zipla();
		Assert.False(p.Crouch.Active);
		Assert.False(p.Jump.Active);
		Host.Run(0.1f);
		Assert.True(p.Jump.Active);
		KK.atesEt();
		Assert.True(Gir.atesEdiyor && KK.atesEtBasildi && p.Attack.Active);
		KK.atesEtKaldir();
		Assert.False(Gir.atesEdiyor || KK.atesEtBasildi || p.Attack.Active);
	}

	/// <summary>
	/// With the joystick on, x passes through and y maps as listed: 0.2 to 0.4, -0.1 to -0.5, 0.7
	/// to 0.7, -0.8 to -0.8. With it off, the move vector is zero, yet the raw x and y are still
	/// stored in yatay and dikey.
	/// </summary>
	[Theory]
	[InlineData(true, 0.3f, 0.2f, 0.4f)]
	[InlineData(true, -0.3f, -0.1f, -0.5f)]
	[InlineData(true, 0.5f, 0.7f, 0.7f)]
	[InlineData(true, 0.5f, -0.8f, -0.8f)]
	[InlineData(false, 0.5f, 0.7f, 0f)]
	public void Joystick(bool etkin, float x, float y, float beklenenY)
	{
		Host.Step();
		KK.joystickEtkin = etkin;
		KK.JoystickMove(new Vector2(x, y));
		Assert.Equal(new Vector2(etkin ? x : 0, beklenenY), Gir.MoveVector);
		Assert.Equal((x, y), (KK.yatay, KK.dikey));
	}

	[Fact]
	public void Bilgisayar()
	{
		// Desktop mode reads mouse button 0 and the Vertical axis directly. The release is
		// signalled through mouseButtonsUp, not only by clearing the button.
		Gir.bilgisayar_icin_ac = true;
		Input.mouseButtons[0] = true;
		Input.axes["Vertical"] = 1;
		Host.Step();
		Assert.True(Gir.atesEdiyor);
		Assert.Equal(1, KK.dikey);
		Input.mouseButtons[0] = false;
		Input.mouseButtonsUp[0] = true;
		Host.Step();
		Assert.False(Gir.atesEdiyor);
	}

	[Theory]
	[InlineData("KosmaKilitlendi", 0)]
	[InlineData("ZatenITemVar", 1)]
	[InlineData("cantaDolu", 2)]
	public void YaziKayar(string mesaj, int i)
	{
		Host.Step();
		// Index i picks the popup that message name drives, in the same order as the InlineData
		// rows and the expected captions.
		var o = new[] { KK.kilitlemeObje, KK.zatenitemvarobje, KK.cantaDoluObj }[i];
		Assert.Equal(new[] { "Run locked", "You already have it", "Bag is full" }[i], o.transform.GetChild(0).GetComponent<Text>().text);
		Host.Send(KK, mesaj);
		Host.Run(0.5f);
		// Half a second after the message, the popup is shown and has risen above local y 40.
		// After a second message and 0.6 s more, it is hidden and back at its local origin.
		Assert.True(o.activeSelf && o.transform.localPosition.y > 40);
		Host.Send(KK, mesaj);
		Host.Run(0.6f);
		Assert.False(o.activeSelf);
		Assert.Equal(Vector3.zero, o.transform.localPosition);
	}

	/// <summary>
	/// Adds look component t on a new canvas child and gives it an Image as its touch area; a
	/// Yonlendirme also gets the match's game camera. The result is dynamic so the same fields can
	/// be set on either type. The frame time is fixed at 0.05 s before the first frame, so the drag
	/// values below are measured against that frame length.
	/// </summary>
	dynamic Bak(Type t)
	{
		dynamic y = SahneKur.Obje(t.Name, m.kanvas).AddComponent(t);
		y.UI_Element = Ekle<Image>();
		if (y is Yonlendirme) y.oyunKamera = m.ucakBinis.oyunKamera;
		Host.FrameTime = 0.05f;
		Host.Step();
		return y;
	}

	[Theory]
	[InlineData(typeof(Yonlendirme))]
	[InlineData(typeof(Yonlendirme_Button))]
	public void SurukleyerekBakar(Type t)
	{
		// The EventTrigger is expected on the image once setup is done; the test never adds one
		// itself.
		EventTrigger e = Bak(t).UI_Element.GetComponent<EventTrigger>();
		e.OnPointerDown(P(100, 100));
		e.OnDrag(P(160, 130));
		Host.Step();
		// A drag of (+60, +30) pixels reads as vertical 10 and horizontal 5. Screen x feeds
		// vertical and screen y feeds horizontal, each at one unit per six pixels.
		Assert.Equal((10f, 5f), (Gir.vertical, Gir.horizontal));
		e.OnPointerUp(P(160, 130));
		// Lifting the pointer resets both axes to zero at once, with no frame in between.
		Assert.Equal((0f, 0f), (Gir.vertical, Gir.horizontal));
	}

	/// <summary>
	/// A 60-pixel drag gives 10, and sniper zoom cuts it to 2. A 0.02-pixel drag gives exactly 0
	/// rather than about 0.0033, so a move that small is not passed on.
	/// </summary>
	[Theory]
	[InlineData(false, 60, 10)]
	[InlineData(true, 60, 2)]
	[InlineData(false, 0.02f, 0)]
	public void BakisOlcegi(bool sniper, float dx, float beklenen)
	{
		var y = Bak(typeof(Yonlendirme));
		y.sniperZoomda = sniper;
		EventTrigger e = y.UI_Element.GetComponent<EventTrigger>();
		e.OnPointerDown(P(0, 0));
		e.OnDrag(P(dx, 0));
		Host.Step();
		Assert.Equal(beklenen, Gir.vertical, 4);
		// In desktop mode the mouse at dx + 6 gives 1 (or 0.2 in sniper zoom) for both dx values.
		Gir.bilgisayar_icin_ac = true;
		Input.mousePosition = new Vector3(dx + 6, 0, 0);
		Host.Step();
		Assert.Equal(1 / (sniper ? 5f : 1f), Gir.vertical, 4);
	}

	// A listed player at (x, 0, z) with the two children the aim assist looks for; the fire button held.
	GameObject Hedef(float x, float z)
	{
		var hedef = SahneKur.Obje("Hedef");
		SahneKur.Obje("Govde", hedef);
		SahneKur.Obje("Silah", hedef);
		hedef.transform.position = new Vector3(x, 0, z);
		m.kanvas.GetComponent<Oyuniciskor>().YapayVeOriginalPlayerlar.Add(hedef);
		KK.atesEt();
		return hedef;
	}

	/// <summary>
	/// The target sits at (x, 0, z). (2, 10) is pulled toward. Farther (z 20), behind (z -10),
	/// wider (x 8) or in sniper zoom is not. A pull shows as both look axes becoming positive
	/// within two frames.
	/// </summary>
	[Theory]
	[InlineData(2, 10, false, true)]
	[InlineData(2, 20, false, false)]
	[InlineData(2, -10, false, false)]
	[InlineData(8, 10, false, false)]
	[InlineData(2, 10, true, false)]
	public void HedefeCeker(float x, float z, bool sniper, bool ceker)
	{
		var y = Bak(typeof(Yonlendirme));
		y.sniperZoomda = sniper;
		Hedef(x, z);
		Host.Step(2);
		Assert.Equal(ceker, Gir.vertical > 0 && Gir.horizontal > 0);
	}

	// Players listed after the locked target add no second pull in the same frame.
	[Fact]
	public void KilitliHedefeKareBasinaBirKezCeker()
	{
		Bak(typeof(Yonlendirme));
		Hedef(2, 10);
		Host.Step();
		var bir = (Gir.vertical, Gir.horizontal);
		(Gir.vertical, Gir.horizontal) = (0, 0);
		// The two extra objects have neither the body nor the weapon children that Hedef gives.
		var liste = m.kanvas.GetComponent<Oyuniciskor>().YapayVeOriginalPlayerlar;
		liste.Add(SahneKur.Obje("Uzak1"));
		liste.Add(SahneKur.Obje("Uzak2"));
		Host.Step();
		Assert.True(bir.vertical > 0);
		Assert.Equal(bir, (Gir.vertical, Gir.horizontal));
	}

	[Fact]
	public void ZoomSirayla()
	{
		var z = Ekle<KameraZoom>();
		Host.Step();
		foreach (var b in new[] { true, false, true })
		{
			// Each call toggles zoom, starting from off: on, off, on.
			z._kameraZoom();
			Assert.Equal(b, Gir.FPPlayer.Zoom.Active);
		}
	}

	/// <summary>
	/// Slot 1 is picked first, then the given slot. Picking slot 2 selects weapon 2, but picking
	/// slot 0 leaves weapon 1 selected. The marker is reparented under whichever slot stays
	/// selected.
	/// </summary>
	[Theory]
	[InlineData(2, 2)]
	[InlineData(0, 1)]
	public void SilahSecer(int slot, int secili)
	{
		var diz = m.kanvas.AddComponent<SilahlariDiz>();
		diz.isaretci = SahneKur.Obje("Isaretci", m.kanvas);
		var s = new SilahVar[3];
		for (int i = 0; i < 3; i++)
		{
			// The slots sit under KK.silahResimleri, and each knows its number and the character
			// canvas.
			s[i] = Ekle<SilahVar>(KK.silahResimleri);
			s[i].silahNumaram = i;
			s[i].karakterKanvas = m.kanvas;
		}
		Host.Step();
		s[1].silahSec();
		s[slot].silahSec();
		Assert.Equal(secili, Gir.FPPlayer.SetWeapon.Argument);
		Assert.Same(s[secili].transform, diz.isaretci.transform.parent);
	}

	[Fact]
	public void HaritaVeHedef()
	{
		var h = Ekle<MapHareketleri>();
		h.BigMap = SahneKur.Obje("BigMap", m.kanvas);
		// Closing works from any state, and the toggles then alternate from closed: open, then
		// closed.
		h.BigMapKapa();
		Assert.False(h.BigMap.activeSelf);
		h.BigMapToggle();
		Assert.True(h.BigMap.activeSelf);
		h.BigMapToggle();
		Assert.False(h.BigMap.activeSelf);
		h.BigMapAc();
		var nokta = SahneKur.Obje("Nokta", null, "Nokta");
		var hk = Ekle<HedefKoy>(h.BigMap);
		hk.map = Ekle<Image>(h.BigMap);
		hk.yonlendirme = Ekle<Image>().gameObject;
		hk.yonlendirme.transform.position = new Vector3(100, 50, 0);
		Host.Step();
		// With the direction image at (100, 50, 0), a press at (1060, 590) on the map puts the
		// object named Nokta at (0, 790, 0).
		hk.map.GetComponent<EventTrigger>().OnPointerDown(P(1060, 590));
		Assert.True(Vector3.Distance(new Vector3(0, 790, 0), nokta.transform.position) < 1e-3f);
	}

	[Fact]
	public void Menuler()
	{
		var om = Ekle<OpenMenu>();
		var menu = om.menuArkaPlan = SahneKur.Obje("MenuArkaPlan", m.kanvas);
		menu.SetActive(false);
		var sa = Ekle<secenekAc>(menu);
		var secenek = SahneKur.Obje("Secenek", sa.gameObject);
		// The first call opens the hidden menu, and the frame that follows leaves it open. The
		// option child starts active, so the first acKapa hides it and the second shows it again.
		om.OyunMenuAcKapa();
		Host.Step();
		Assert.True(menu.activeSelf);
		sa.acKapa();
		Assert.False(secenek.activeSelf);
		sa.acKapa();
		Assert.True(secenek.activeSelf);
		om.OyunMenuAcKapa();
		Assert.False(menu.activeSelf);
		// Standard output is captured around the pointer-up call and restored before the assert,
		// so a failing check does not leave the console redirected.
		var yaz = new StringWriter();
		var eski = Console.Out;
		Console.SetOut(yaz);
		Ekle<Menu_dokunma>().OnPointerUp(P(1, 1));
		Console.SetOut(eski);
		Assert.Equal("Menu_dokunma Game Object Clicked!", yaz.ToString().Trim());
	}

	[Theory]
	// 1920 wide: 16/3 a degree.
	[InlineData(90, 380)]
	[InlineData(270, -380)]
	public void PusulaYoneGoreKayar(float yon, float x)
	{
		// A 200 by 20 strip on the player object, with the Pusula on an image inside it, so the
		// compass moves relative to the strip.
		var serit = SahneKur.Ekle<Image>("Serit", m.oyuncu);
		serit.rectTransform.sizeDelta = new Vector2(200, 20);
		var p = Ekle<Image>(serit.gameObject).gameObject.AddComponent<Pusula>();
		m.oyuncu.transform.rotation = Quaternion.Euler(0, yon, 0);
		Host.Step();
		// Headings 90 and 270 land at mirror offsets of +380 and -380.
		Assert.Equal(x, p.transform.localPosition.x, 2);
	}

	[Fact]
	public void Paneller()
	{
		var pan = SahneKur.Obje("YouKilled", m.kanvas);
		pan.SetActive(false);
		var yk = pan.AddComponent<YouKilledPanel>();
		yk.oldunText = Ekle<Text>(pan).gameObject;
		yk.oldunstring = "You were killed";
		var oy = Ekle<OldurduYazi>();
		oy.oldurduYazi = Ekle<Text>();
		oy.oldurdustring = "killed";
		Host.Step();
		// The killed text is filled in only once its panel is activated and a frame has run.
		pan.SetActive(true);
		Host.Step();
		Assert.Equal("You were killed", yk.oldunText.GetComponent<Text>().text);
		oy.YaziYazdir("A", "B");
		oy.YaziYazdir("C", "D");
		// Lines pile up in order, each ending in a newline. They are still present at 1.9 s and
		// all cleared by 2.1 s, and a line written afterwards starts a fresh list.
		Host.Run(1.9f);
		Assert.Equal("A killed B\nC killed D\n", oy.oldurduYazi.text);
		Host.Run(0.2f);
		Assert.Equal("", oy.oldurduYazi.text);
		oy.YaziYazdir("C", "D");
		Assert.Equal("C killed D\n", oy.oldurduYazi.text);
	}

	/// <summary>
	/// A one-second countdown has the match running when the other player leaves, so the one left
	/// wins. With 70 s, the match has not started, so nothing ends and the player stays in the
	/// room.
	/// </summary>
	[Theory]
	[InlineData(1, true)]
	[InlineData(70, false)]
	public void SonKalanKazanir(float sure, bool biter)
	{
		Kazandi.kazandi = false;
		m.zamanlayici.time = sure;
		var skor = m.kanvas.GetComponent<Oyuniciskor>();
		var diger = PhotonHost.AddPlayer();
		Host.Run(1.5f);
		skor.OyunSkorYaz(3);
		Host.Step();
		// With the local player and one other, two are shown as left.
		Assert.Equal(("3 KILLS", "2 LEFT"), (skor.oyuniciskorText.text, skor.oyuniciskorText2.text));
		PhotonHost.RemovePlayer(diger);
		// At 9.9 s after the leave, no scene has loaded yet. By 10.1 s, scene 0 has loaded.
		Host.Run(9.9f);
		Assert.Equal(-1, Host.LoadedScene);
		// The HUD timer is read just before the end, because a win is expected to keep this exact
		// text as the survival time.
		var zaman = Canvas2PosSifirla.mySelf.GetComponent<Canvas2PosSifirla>().timer.GetComponent<Text>().text;
		Host.Run(0.2f);
		Assert.Equal((biter, biter ? 0 : -1, !biter), (Kazandi.kazandi, Host.LoadedScene, PhotonNetwork.inRoom));
		if (biter) Assert.Equal(zaman, Kazandi.survivalTime);
		Assert.NotEqual("00:01", zaman);
	}

	// Computer players count as left until each one's death; a repeated death lowers nothing.
	[Fact]
	public void YapayZekalarOlunceBiter()
	{
		Kazandi.kazandi = false;
		m.zamanlayici.time = 1;
		YapayZekaTests.Prefab("Photon1");
		var oy = Ekle<OldurduYazi>();
		oy.tag = "KimKimiVurdu";
		oy.oldurduYazi = Ekle<Text>();
		// Three computer players at x 5, 10 and 15. Together with the local player, they make four
		// left.
		var ai = new[] { 1, 2, 3 }.Select(x => PhotonNetwork.Instantiate("Photon1", new Vector3(x * 5, 0, 0), Quaternion.identity, 0).GetComponent<AIPhotonEsleme>()).ToArray();
		var sol = m.kanvas.GetComponent<Oyuniciskor>().oyuniciskorText2;
		Host.Run(1.5f);
		Assert.Equal("4 LEFT", sol.text);
		ai[0].Oldu();
		Host.Step();
		Assert.Equal("3 LEFT", sol.text);
		// The same hit report is sent twice for one computer player, but it lowers the count only
		// once.
		for (int i = 0; i < 2; i++) { PhotonHost.RPC(ai[1].photonView.viewID, "vuranKim", "X", ai[1].photonView.viewID); Host.Step(); }
		Assert.Equal("2 LEFT", sol.text);
		ai[2].Oldu();
		Host.Run(9.9f);
		// The last computer player's death leaves one, and the win follows about ten seconds
		// later, as in SonKalanKazanir.
		Assert.Equal(("1 LEFT", -1), (sol.text, Host.LoadedScene));
		Host.Run(0.2f);
		Assert.True(Kazandi.kazandi && Host.LoadedScene == 0);
	}
}
