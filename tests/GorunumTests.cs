using System.Linq;
using UnityEngine;
using Xunit;
using static SahneKur;

public class GorunumTests : SahneTesti
{
	// A character with KarakterShaderDegis, its material fields wired to materials named after them,
	// and one renderer a spec: "M:" plain or "S:" skinned, then its materials (field names, or others).
	static Renderer[] Karakter(int ayar, params string[] rs)
	{
		PlayerPrefs.SetInt("KarakterShader", ayar);
		var k = Obje("Karakter");
		var d = k.AddComponent<KarakterShaderDegis>();
		var fs = typeof(KarakterShaderDegis).GetFields();
		foreach (var f in fs) f.SetValue(d, new Material(f.Name));
		var l = rs.Select((s, i) =>
		{
			var r = s[0] == 'S' ? (Renderer)Ekle<SkinnedMeshRenderer>("R" + i, k) : Ekle<MeshRenderer>("R" + i, k);
			r.materials = s.Substring(2).Split(' ').Select(n => (Material)fs.FirstOrDefault(f => f.Name == n)?.GetValue(d) ?? new Material(n)).ToArray();
			return r;
		}).ToArray();
		Host.Awaken();
		return l;
	}

	static string Adlar(Renderer r) => string.Join(" ", r.sharedMaterials.Select(m => m.name));

	[Fact]
	public void KarakterShader0SilahKaskVeVucuduGLES2Yapar()
	{
		var r = Karakter(0, "M:G3_Kaskmat", "M:G3_Assoultmat G3_Grenademat", "S:G3_dovme3 G3_Soldier2Text");
		Assert.Equal(new[] { "G2_Kaskmat", "G2_Assoultmat G2_Grenademat", "G2_dovme3 G2_Soldier2Text" }, r.Select(Adlar));
	}

	// Each case on two renderers alike: the second shows the pass goes on after the first.
	[Theory]
	[InlineData(0, "M:G3_pistolmat", "G2_pistolmat")]
	[InlineData(0, "M:G3_Snipermat G3_Shotgunmat", "G2_Snipermat G2_Shotgunmat")]
	[InlineData(0, "S:G3_dovme9", "G2_dovme9")]
	[InlineData(0, "S:G3_LocalDefaul G3_Soldier4Text", "G2_LocalDefaul G2_Soldier4Text")]
	[InlineData(1, "M:G2_Kaskmat", "G3_Kaskmat")]
	[InlineData(1, "M:G2_Grenademat G2_pistolmat", "G3_Grenademat G3_pistolmat")]
	[InlineData(1, "S:G2_dovme1", "G3_dovme1")]
	[InlineData(1, "S:G2_Soldier3Text G2_dovme5", "G3_Soldier3Text G3_dovme5")]
	[InlineData(0, "M:Cam G3_Kaskmat", "G2_Kaskmat")]
	[InlineData(1, "S:G2_Snipermat G2_dovme2", "G3_dovme2")]
	public void MalzemeDegisimi(int ayar, string girdi, string beklenen)
	{
		Assert.All(Karakter(ayar, girdi, girdi), r => Assert.Equal(beklenen, Adlar(r)));
	}

	[Fact]
	public void BaskaDegerHicbirSeyiDegistirmez()
	{
		var r = Karakter(2, "M:G3_pistolmat G2_Kaskmat", "S:G2_dovme1");
		Assert.Equal(new[] { "G3_pistolmat G2_Kaskmat", "G2_dovme1" }, r.Select(Adlar));
	}

	// 2 is Unity's DepthNormals, a mode the camera already has.
	[Theory]
	[InlineData(DepthTextureMode.None, DepthTextureMode.Depth)]
	[InlineData((DepthTextureMode)2, (DepthTextureMode)2)]
	public void KameraDerinlikKipi(DepthTextureMode once, DepthTextureMode sonra)
	{
		var c = Ekle<Camera>("Kamera");
		c.depthTextureMode = once;
		c.gameObject.AddComponent<AQUAS_Camera>();
		Host.Step();
		Assert.Equal(sonra, c.depthTextureMode);
	}

	[Fact]
	public void BubbleMorphIkiSekliDondurur()
	{
		var b = Ekle<SkinnedMeshRenderer>("Kabarcik");
		b.gameObject.AddComponent<AQUAS_BubbleMorph>().tTarget = 4;
		foreach (var (s, w0, w1) in new[] { (1f, 25f, 25f), (4f, 75f, 75f), (4f, 25f, 25f) })
		{
			Host.Run(s);
			Assert.Equal(w0, b.GetBlendShapeWeight(0), 0.1f);
			Assert.Equal(w1, b.GetBlendShapeWeight(1), 0.1f);
		}
	}

	// The flare at the origin, the main camera 10 to its right; the host tells it when it is seen or not.
	static Transform Isik(string haberler)
	{
		var f = Ekle<FlareLookAt>("Isik");
		Obje("Kamera", null, "MainCamera").AddComponent<Camera>().transform.position = new Vector3(10, 0, 0);
		Host.Step();
		foreach (var h in haberler.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)) Host.Send(f, h);
		Host.Step();
		return f.transform;
	}

	[Fact]
	public void FlareGorununceKamerayaBakar() => Assert.True(Vector3.Distance(Vector3.right, Isik("OnBecameVisible").forward) < 1e-3f);

	[Theory]
	[InlineData("")]
	[InlineData("OnBecameVisible OnBecameInvisible")]
	public void FlareGorunmezkenDonmez(string haberler) => Assert.Equal(Vector3.forward, Isik(haberler).forward);

	[Fact]
	public void KovanIkiSaniyeSonraYokOlur()
	{
		var k = Ekle<KovanYokEt>("Kovan").gameObject;
		Host.Run(1.9f);
		Assert.True(k);
		Host.Run(0.2f);
		Assert.False(k);
	}

	// The spawning player 3 up, a 1-wide object with the given tag coming below it some seconds later.
	static Transform Dogan(float sonra, string tag)
	{
		var p = Obje("Player", null, "Player");
		p.transform.position = new Vector3(0, 3, 0);
		p.AddComponent<vp_FPController>();
		p.AddComponent<SpawnKaydir>();
		Host.Run(sonra);
		Obje("Alttaki", null, tag).AddComponent<BoxCollider>().transform.position = new Vector3(0, 1, 0);
		Host.Run(1);
		return p.transform;
	}

	[Fact]
	public void OyuncununUstundeDoganIkiYanaKayar() => Assert.Equal(new Vector3(2, 3, 0), Dogan(0, "Player").position);

	[Theory]
	[InlineData(1f, "Player", 2f)]
	[InlineData(5.1f, "Player", 0f)]
	[InlineData(1f, "Untagged", 0f)]
	public void SpawnKaydirKurallari(float sonra, string tag, float x) => Assert.Equal(new Vector3(x, 3, 0), Dogan(sonra, tag).position);

	// The match's player with OtomatikAtes and a target 5 ahead of its game camera.
	static (SahneKur.Mac, vp_FPInput, GameObject) Ates()
	{
		var mac = MacKur();
		var o = mac.oyuncu.AddComponent<OtomatikAtes>();
		o.fpsCam = mac.ucakBinis.oyunKamera;
		o.karakterKontrol = mac.kanvas.GetComponent<KarakterKontrol>();
		var h = Obje("Hedef", null, "DenemeTarget");
		h.AddComponent<BoxCollider>().transform.position = o.fpsCam.transform.position + Vector3.forward * 5;
		Host.Step();
		return (mac, o.GetComponent<vp_FPInput>(), h);
	}

	[Fact]
	public void OtomatikAtesHedefeAtesEder()
	{
		var (_, g, _) = Ates();
		Assert.True(g.FPPlayer.Attack.Active);
	}

	// The target leaves the ray (gone, or no longer a target) while the fire button is held or not.
	[Theory]
	[InlineData(true, false)]
	[InlineData(false, false)]
	[InlineData(true, true)]
	[InlineData(false, true)]
	public void OtomatikAtesBasiliDegilkenBirakir(bool sil, bool basili)
	{
		var (mac, g, h) = Ates();
		if (basili) mac.kanvas.GetComponent<KarakterKontrol>().atesEt();
		if (sil) Object.Destroy(h); else h.tag = "Untagged";
		Host.Step();
		Assert.Equal(basili, g.FPPlayer.Attack.Active);
	}

	[Fact]
	public void KapamaTestOyuncununIlkBileseniniSiler()
	{
		var mac = MacKur();
		mac.oyuncu.AddComponent<RectTransform>();
		Ekle<ADAMKODLARIKAPAMATEST>("KapamaTest", mac.kanvas).KapamaTest();
		Assert.False(mac.oyuncu.GetComponent<PhotonView>());
		Assert.True(mac.oyuncu.GetComponent<vp_FPPlayerEventHandler>());
	}
}
