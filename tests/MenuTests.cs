/*
 * Exercises start-up and the main menu: the splash and loading bar, first-run defaults chosen from
 * the reported hardware, saved settings, the settings controls, login by nickname over the socket
 * server, the shop of parachutes and tattoos, and the end-of-match score screen. Menu writes the
 * SystemInfo fields before it builds the main menu for a fixed user name and runs one frame, so
 * first-launch logic sees the chosen device. Results are read back from PlayerPrefs through P,
 * from dropdown values through D and from toggle states through T.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SocketIO;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SahneTesti
{

	static int P(string k) => PlayerPrefs.GetInt(k);
	static int D(GameObject o) => o.GetComponent<Dropdown>().value;
	static bool T(GameObject o) => o.GetComponent<Toggle>().isOn;

	// The main menu started on a device: four fast cores with memory and graphics by default.
	static Mainmenu Menu(int cpu = 4, int mem = 4000, int gmem = 512, int mhz = 2500, GraphicsDeviceType g = GraphicsDeviceType.Null)
	{
		// These are the hardware fields the first-launch choice reads. graphicsDeviceType also
		// decides the KarakterShader value.
		SystemInfo.processorCount = cpu; SystemInfo.systemMemorySize = mem; SystemInfo.graphicsMemorySize = gmem; SystemInfo.processorFrequency = mhz; SystemInfo.graphicsDeviceType = g;
		var m = SahneKur.AnaMenu("Ali");
		Host.Step();
		return m;
	}

	[Fact]
	public void AcilisBirSaniyeSonraSahne1Yukler()
	{
		// The splash still holds at 0.9 s, and scene 1 is loaded by 1.1 s.
		SahneKur.Acilis();
		Host.Run(0.9f);
		Assert.Equal(-1, Host.LoadedScene);
		Host.Run(0.2f);
		Assert.Equal(1, Host.LoadedScene);
	}

	[Fact]
	public void YuklemeCubuguKareKareDolar()
	{
		var l = SahneKur.Ekle<LoadingDoldur>("Loading");
		l.loadingBar = SahneKur.Ekle<Image>("Bar", l.gameObject);
		l.loadingBar.fillAmount = 0;
		l.percentage = SahneKur.Ekle<Text>("Yuzde", l.gameObject);
		// The bar fills frame by frame: 75 frames read 37 %, and after 200 more it stops at full
		// and 100 %.
		Host.Step(75);
		Assert.Equal("37 %", l.percentage.text);
		Host.Step(200);
		Assert.Equal((1f, "100 %"), (l.loadingBar.fillAmount, l.percentage.text));
	}

	[Fact]
	public void IlkAcilisParaAyarVeParasut()
	{
		// A first launch on OpenGLES3 grants 10000 money and 1 gold, sets the ilk and
		// KarakterShader flags, and owns parachute 7 as the default. Product 7's prices are shown,
		// and the frame rate stays uncapped at -1.
		var m = Menu(g: GraphicsDeviceType.OpenGLES3);
		Assert.Equal((10000, 1, 1, 1), (P("Money"), P("Gold"), P("ilk"), P("KarakterShader")));
		Assert.Equal((1, 1, 7), (P("Urun7"), P("VarsayilanParasut7"), P("ParasutMat")));
		Assert.Equal(("1000", "1 Gold"), (m.urun_fiyat.text, m.urun_fiyat_gold.text));
		Assert.Equal(-1, Application.targetFrameRate);
	}

	// Kalite 3 brings grass, shadow and camera distance 2; Kalite 1 camera distance 1.
	[Theory]
	[InlineData(4, 4000, 512, 2500, 3, 0)]
	[InlineData(4, 4000, 64, 2500, 1, 0)]
	[InlineData(4, 1500, 512, 2500, 0, 1)]
	[InlineData(2, 1600, 0, 1400, 3, 0)]
	[InlineData(2, 4000, 0, 1300, 0, 1)]
	[InlineData(1, 8000, 512, 3000, 0, 0)]
	public void IlkAcilisCihazaGoreAyar(int cpu, int mem, int gmem, int mhz, int kalite, int coz)
	{
		var m = Menu(cpu, mem, gmem, mhz);
		// Level 3 expects camera distance 2 with grass and shadow on. Any other level expects
		// distance equal to the level with both off. For example, 64 MB of graphics memory gives
		// level 1, 1500 MB of memory gives level 0 with resolution 1, two cores at 1400 MHz give 3
		// but at 1300 MHz give 0, and one core gives 0.
		int k3 = kalite == 3 ? 1 : 0, mesafe = kalite == 3 ? 2 : kalite;
		Assert.Equal((kalite, coz, mesafe, k3, k3), (P("Kalite"), P("Resolution"), P("Camera_distance"), P("Grass"), P("Shadow")));
		Assert.Equal((kalite, kalite, coz, mesafe), (QualitySettings.GetQualityLevel(), D(m.kalite), D(m.resolution), D(m.camera_distance)));
		Assert.Equal((k3 == 1, k3 == 1), (T(m.grass), T(m.shadow)));
		// On the Null device, KarakterShader is left unset, unlike on OpenGLES3.
		Assert.Equal((10000, -1), (P("Money"), PlayerPrefs.GetInt("KarakterShader", -1)));
	}

	[Fact]
	public void IkinciAcilisKayitliAyarlaraDokunmaz()
	{
		foreach (var (k, v) in new[] { ("ilk", 1), ("Money", 5), ("Kalite", 2), ("Resolution", 2), ("Sync", 1), ("Ping", 1), ("Anti_aliasing", 3), ("Water_quality", 1), ("Shader_detail", 1), ("KarakterShader", 1) })
			PlayerPrefs.SetInt(k, v);
		// With ilk already set, the saved money and settings are kept and no starter items are
		// granted. On OpenGLES2, KarakterShader is written back to 0, and a saved Sync of 1 caps
		// the frame rate at 30.
		var m = Menu(g: GraphicsDeviceType.OpenGLES2);
		Assert.Equal((5, 0, 0, 0, 2), (P("Money"), P("Gold"), P("Urun7"), P("KarakterShader"), P("Kalite")));
		Assert.Equal((2, 2, 2, 3, 1, 1), (QualitySettings.GetQualityLevel(), D(m.kalite), D(m.resolution), D(m.anti_aliasing), D(m.water), D(m.shader)));
		Assert.Equal((true, true, 30), (T(m.sync), T(m.display_pingg), Application.targetFrameRate));
	}

	[Theory]
	[InlineData(0, 1920, 1080)]
	[InlineData(1, 960, 540)]
	[InlineData(2, 480, 270)]
	public void AyarlarKaydedilir(int v, int w, int h)
	{
		var m = Menu();
		// Every dropdown is set to the same index, and the toggles are on only for 1, before each
		// change handler is called once.
		foreach (var d in new[] { m.kalite, m.resolution, m.camera_distance, m.anti_aliasing, m.shader, m.water }) d.GetComponent<Dropdown>().value = v;
		foreach (var t in new[] { m.sync, m.display_pingg, m.grass, m.shadow }) t.GetComponent<Toggle>().isOn = v == 1;
		m.Quality_change(); m.Resolution_change(); m.Camera_Distance_change(); m.Anti_aliasing_change(); m.Shader_detail_change(); m.Water_quality_change();
		m.sync_change(); m.ping_change(); m.show_grass_change(); m.shadow_change();
		Assert.Equal((v, v, v, v, v), (P("Kalite"), QualitySettings.GetQualityLevel(), P("Resolution"), P("Camera_distance"), P("Anti_aliasing")));
		// Resolution indexes 0, 1 and 2 give 1920x1080, 960x540 and 480x270 full screen, halving
		// each step.
		Assert.Equal((w, h, true), (Screen.width, Screen.height, Screen.fullScreen));
		int a = v == 1 ? 1 : 0;
		// Shader detail and water quality save 1 only for index 1. Both index 0 and index 2 save
		// 0.
		Assert.Equal((a, a, a, a, a, a), (P("Shader_detail"), P("Water_quality"), P("Sync"), P("Ping"), P("Grass"), P("Shadow")));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void GirisIsimKullanimdaDegilse(bool kullanimda)
	{
		var diger = SahneKur.Ekle<SocketIOComponent>("Diger");
		Host.Awaken();
		// In the taken case, another socket has already registered the same nickname before the
		// menu logs in.
		if (kullanimda) diger.Emit("SETNAME", new JSONObject(new Dictionary<string, string> { ["nick"] = "Ali" }));
		var m = Menu();
		m.Login();
		// Login disables its button at once, before any reply.
		Assert.False(m.login_button.GetComponent<Button>().enabled);
		Host.Step(2);
		// Two frames later the reply has arrived. If the name is taken, the warning shows and the
		// login menu stays. If it is free, the main menu opens, and only then are Username and the
		// name label set.
		Assert.Equal((kullanimda, kullanimda, !kullanimda), (m.isim_kullanimda.gameObject.activeSelf, m.login_menu.activeSelf, m.Ana_menu.activeSelf));
		Assert.Equal(kullanimda ? "" : "Ali", PlayerPrefs.GetString("Username"));
		Assert.Equal(kullanimda ? "" : "Ali", m.kadi.text);
	}

	// Chosen after a gold-only parachute (5): the previous preview and money button don't linger.
	[Theory]
	[InlineData(23)]
	[InlineData(24)]
	[InlineData(36)]
	public void UrunSecFiyatVeOnizleme(int n)
	{
		var m = Menu();
		m.urun_sec(5);
		Assert.False(m.satin_al_panel.GetComponent<SatinAlPanelButtonlarim>().moneyButton.activeSelf);
		m.urun_sec(n);
		var s = m.urun[n].GetComponent<Specifications>();
		// Products 0 to 23 are parachutes previewed on the parachute container. From 24 on, the
		// figure is shown wearing tattoo material n - 24.
		bool parasut = n < 24;
		Assert.Equal((s.money + "", s.gold + " Gold"), (m.urun_fiyat.text, m.urun_fiyat_gold.text));
		Assert.Equal((!parasut, parasut, true, false), (m.adam.activeSelf, m.parasutContainer.activeSelf, m.satin_al_panel.activeSelf, m.varsayilanPaneli.activeSelf));
		Assert.Equal(!s.onlyGold, m.satin_al_panel.GetComponent<SatinAlPanelButtonlarim>().moneyButton.activeSelf);
		// Exactly one of the 24 parachute previews is active, the chosen one, or none for a
		// tattoo.
		for (int i = 0; i < 24; i++) Assert.Equal(i == n, m.urun_gercek[i].activeSelf);
		if (!parasut) Assert.Same(m.dovmeler.GetComponent<Dovmemateryalleri>().materiyaller[n - 24], m.adamVucut.GetComponent<SkinnedMeshRenderer>().material);
	}

	[Theory]
	[InlineData(3, "ParasutMat")]
	[InlineData(30, "VucutMateryal")]
	public void SahipOlunanUrunVarsayilanYapilir(int n, string mat)
	{
		var m = Menu();
		PlayerPrefs.SetInt("Urun" + n, 1);
		m.urun_sec(n);
		// An owned product opens the make-default panel instead of the buy panel.
		Assert.Equal((false, true), (m.satin_al_panel.activeSelf, m.varsayilanPaneli.activeSelf));
		m.VarsayilanYap();
		// The saved material is n mod 24: 3 stays 3, and 30 becomes 6. Reselecting it no longer
		// offers the default panel.
		Assert.Equal((n % 24, false), (P(mat), m.varsayilanPaneli.activeSelf));
		m.urun_sec(n);
		Assert.False(m.varsayilanPaneli.activeSelf);
	}

	[Fact]
	public void SatinAlinanUrunVarsayilanOlur()
	{
		var m = Menu();
		m.urun_sec(3); m.Satin_al();
		// Parachute 3 costs 1300 (10000 to 8700). Buying it makes it the default, clears the old
		// default 7 and sets ParasutMat to 3.
		Assert.Equal((8700, 1, 1, 0, 3), (P("Money"), P("Urun3"), P("VarsayilanParasut3"), P("VarsayilanParasut7"), P("ParasutMat")));
		Assert.Equal((true, false), (m.Satin_alma_basarili.activeSelf, m.satin_al_panel.activeSelf));
		m.basarili_kapat();
		Assert.False(m.Satin_alma_basarili.activeSelf);
		m.urun_sec(25); m.Satin_al_gold();
		// Tattoo 25 spends the single gold and sets body material 1, that is 25 mod 24.
		Assert.Equal((0, 1, 1, 1), (P("Gold"), P("Urun25"), P("VarsayilanDovme25"), P("VucutMateryal")));
		m.urun_sec(26); m.Satin_al();
		// Tattoo 26 costs 3600 (8700 to 5100). It moves the tattoo default from 25 to 26 and
		// leaves the parachute default alone.
		Assert.Equal((5100, 0, 1, 2, 1), (P("Money"), P("VarsayilanDovme25"), P("VarsayilanDovme26"), P("VucutMateryal"), P("VarsayilanParasut3")));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void YetersizParaIleSatinAlmaBasarisiz(bool gold)
	{
		var m = Menu();
		PlayerPrefs.SetInt("Money", 1399);
		PlayerPrefs.SetInt("Gold", 4);
		m.urun_sec(4);
		if (gold) m.Satin_al_gold(); else m.Satin_al();
		// With 1399 money and 4 gold, product 4 fails by either currency, and nothing is charged,
		// owned or switched.
		Assert.Equal((1399, 4, 0, 7), (P("Money"), P("Gold"), P("Urun4"), P("ParasutMat")));
		Assert.Equal((true, false), (m.Satin_alma_basarisiz.activeSelf, m.Satin_alma_basarili.activeSelf));
		m.basarisiz_kapat();
		Assert.False(m.Satin_alma_basarisiz.activeSelf);
	}

	[Fact]
	public void ParaEtiketiHerKare()
	{
		var t = SahneKur.Ekle<Text>("Para");
		t.gameObject.AddComponent<Money_2>();
		PlayerPrefs.SetInt("Money", 1234);
		Host.Step();
		// The label is rewritten from PlayerPrefs every frame, so a later change shows on the next
		// frame.
		Assert.Equal("1234", t.text);
		PlayerPrefs.SetInt("Money", 99);
		Host.Step();
		Assert.Equal("99", t.text);
	}

	[Fact]
	public void MenuPanelleriVeCikis()
	{
		var m = Menu();
		m.chat_ac(); m.chat_kapat(); m.admin_mesaj_panel_kapat(); m.Exit();
		var g = m.panel_Friends.GetComponent<CanvasGroup>();
		// The friends panel is closed through its CanvasGroup, fully transparent and not blocking
		// input, rather than by deactivating it.
		Assert.Equal((0f, false, false, false, true), (g.alpha, g.blocksRaycasts, m.panel_Chat.activeSelf, m.admin_mesaj_panel.activeSelf, Host.QuitCalled));
	}

	/// <summary>
	/// Kills convert to points as listed: 16 to 1792, 14 to 1316, 11 to 1100, 6 to 600, 13 to 1300,
	/// 0 to 0. A win adds 500, so 16 gives 2292 and 0 gives 500.
	/// </summary>
	[Theory]
	[InlineData(16, false, 1792)]
	[InlineData(14, false, 1316)]
	[InlineData(11, false, 1100)]
	[InlineData(6, false, 600)]
	[InlineData(13, false, 1300)]
	[InlineData(0, false, 0)]
	[InlineData(16, true, 2292)]
	[InlineData(0, true, 500)]
	public void MacSonuPuanParaOlur(int puan, bool kazandi, int para)
	{
		Kazandi.kazandi = kazandi; Kazandi.survivalTime = "05:30";
		PlayerPrefs.SetInt("Puan", puan); PlayerPrefs.SetInt("Money", 100);
		var s = SahneKur.Ekle<ScoreYaz>("Skor");
		Text Y() => SahneKur.Ekle<Text>("Yazi", s.gameObject);
		(s.scorePanel, s.winPanel) = (SahneKur.Obje("Kaybetti"), SahneKur.Obje("Kazandi"));
		(s.devamEtText, s.scoreYazi, s.PuanYazi, s.survivalLose, s.devamEtText_W, s.scoreYazi_W, s.PuanYazi_W, s.surivivalWin) = (Y(), Y(), Y(), Y(), Y(), Y(), Y(), Y());
		Host.Awaken();
		s.ScoreAyarla();
		Host.Step(2);
		// The points are added to the starting 100 money, and the kill count is reset to 0.
		Assert.Equal((100 + para, 0), (P("Money"), P("Puan")));
		Assert.Equal((!kazandi, kazandi), (s.scorePanel.activeSelf, s.winPanel.activeSelf));
		Assert.Equal((para + " Points", puan + "  KILLS", "05:30", "CONTINUE"), (s.PuanYazi_W.text, s.scoreYazi.text, s.survivalLose.text, s.devamEtText.text));
	}
}
