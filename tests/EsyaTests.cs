// Section I: pickups, icons, taking, the inventory panel, dropping, the death drop, networked pickups.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EsyaTests : SahneTesti
{
	/// <summary>
	/// Each worn piece is also a GameObject field of vp_PlayerInventory. The constructor fills it
	/// with a hidden child of the player, and Esya gives its pickup no vp_ItemPickup.
	/// </summary>
	static string[] Giyilen = { "kask", "kasklv2", "cantalv1", "cantalv2", "maske", "celikmaske", "kolluk", "eldiven", "omuzluk", "celikyelek", "atlet" };
	// The first eight in the order of ItemPrefablari's fields.
	static string[] Silahlar = { "PickupShotgun01", "PickupPistol01", "PickupGrenade01", "PickupKnife01", "PickupAssaultRifle01", "PickupShotgunShell", "PickupPistol01Clip", "PickupAssaultRifle01Clip", "SniperPickup", "HealthKit" };
	/// <summary>
	/// p is the match's player and k its canvas; env is the player's inventory, liste the icon list
	/// and panel the inventory panel.
	/// </summary>
	GameObject p, k;
	vp_PlayerInventory env;
	PosisyonAyarla liste;
	ItemleriBul panel;

	// The match plus this section's HUD pieces, worn pieces and prefabs.
	public EsyaTests()
	{
		var mac = SahneKur.MacKur();
		p = mac.oyuncu; k = mac.kanvas;
		// The pickups' trigger spheres overlap this box, so putting the player on one starts the
		// contact that the icon tests rely on.
		p.AddComponent<BoxCollider>();
		p.AddComponent<OlunceSilahBirak>();
		env = p.GetComponent<vp_PlayerInventory>();
		foreach (var n in Giyilen.Append("vucut"))
		{
			var o = SahneKur.Obje(n, p);
			// Only the bare body, appended after the worn pieces, starts active.
			o.SetActive(n == "vucut");
			typeof(vp_PlayerInventory).GetField(n).SetValue(env, o);
		}
		var sp = k.AddComponent<Spritelar>();
		foreach (var f in typeof(Spritelar).GetFields())
		{
			var i = SahneKur.Ekle<Image>("Resim", k);
			// Each sprite is named after its Spritelar field, so the icon test reads field names
			// such as kask, pistol and canta back from the Images.
			i.sprite = new Sprite { name = f.Name };
			f.SetValue(sp, i.gameObject);
		}
		var sr = k.GetComponent<KarakterKontrol>().silahResimleri;
		sr.SetActive(false);
		liste = sr.AddComponent<PosisyonAyarla>();
		// Ten icon rows, each with a SilahiAl that Al clicks.
		liste.silahresimleri = Enumerable.Range(0, 10).Select(i => Satir(sr, 40)).ToArray();
		foreach (var b in liste.silahresimleri) b.AddComponent<SilahiAl>();
		var inv = k.GetComponent<CanvasPosSifirla>().inventory;
		inv.SetActive(false);
		panel = inv.AddComponent<ItemleriBul>();
		var ip = SahneKur.Ekle<ItemPrefablari>("Liste", inv);
		// Twenty-one panel rows 30 high, so each starts inactive. The Image child of each row gets
		// a Buton with silahCikart, which Birak reaches through GetChild(0).GetChild(0).
		for (int i = 0; i < 21; i++) SahneKur.Ekle<silahCikart>("Buton", Satir(ip.gameObject, 30).transform.GetChild(0).gameObject);
		k.AddComponent<SilahlariDiz>();
		// These are Slot1 to Slot6; BirakilanOnundeAgPickupuOlur checks that dropping the shotgun
		// removes Slot1 but not Slot2.
		for (int n = 1; n < 7; n++) SahneKur.Ekle<SilahVar>("Slot" + n, k).silahNumaram = n;
		// Every worn and weapon pickup is registered under its own name with the network parts,
		// for drops and Ag to spawn.
		foreach (var n in Giyilen.Concat(Silahlar)) Host.RegisterPrefab(n, Esya(n, ag: true));
		Host.RegisterPrefab("OluInvent", SahneKur.Obje("OluInvent"));
		var fs = typeof(ItemPrefablari).GetFields();
		// Field i gets the prefab named Silahlar[i], so ItemPrefablari can have at most ten fields
		// before this indexing throws.
		for (int i = 0; i < fs.Length; i++) fs[i].SetValue(ip, Resources.Load(Silahlar[i]));
		// Awaken comes last, after every field above is set, so components start with their
		// references in place.
		Host.Awaken();
	}

	// An icon (active) or a panel row; child 0 has an Image.
	static GameObject Satir(GameObject ust, float h)
	{
		var b = SahneKur.Obje("Satir", ust);
		b.AddComponent<RectTransform>().sizeDelta = new Vector2(200, h);
		SahneKur.Ekle<Image>("Resim", b);
		b.SetActive(h > 30);
		return b;
	}

	// A pickup; a networked one also has a view, respawner and isimyaz.
	static GameObject Esya(string n, float x = 0, float z = 0, bool ag = false)
	{
		var o = SahneKur.Obje(n);
		o.transform.position = new Vector3(x, 1, z);
		o.AddComponent<SphereCollider>().isTrigger = true;
		o.AddComponent<Rigidbody>();
		// Non-worn pickups hold 5, which SilahAlinir reads back as the Shotgun01 count.
		if (!Giyilen.Contains(n)) o.AddComponent<vp_ItemPickup>().Amount = 5;
		o.AddComponent<kaskAlma>();
		if (ag) { o.AddComponent<PhotonView>(); o.AddComponent<vp_Respawner>(); o.AddComponent<isimyaz>().ismi = n; }
		return o;
	}

	GameObject Yuru(string n, float x)
	{
		var o = Esya(n, x);
		// The player is put on the pickup and one step runs, so the overlap begins and its icon
		// exists before Al looks for it.
		p.transform.position = o.transform.position;
		Host.Step();
		return o;
	}

	/// <summary>
	/// First throws when no shown icon points at this pickup, so a missing icon fails the test
	/// right here.
	/// </summary>
	void Al(GameObject o) => Ikonlar.Select(i => i.GetComponent<SilahiAl>()).First(s => s.ilgiliSilah == o).Tikla();
	GameObject[] Ikonlar => liste.silahresimleri.Where(i => i.activeInHierarchy).ToArray();
	Transform Satir(int i) => panel.transform.GetChild(0).GetChild(i);
	/// <summary>
	/// These are the indices, out of all 21, of panel rows that are active themselves.
	/// </summary>
	int[] Satirlar => Enumerable.Range(0, 21).Where(i => Satir(i).gameObject.activeSelf).ToArray();
	GameObject G(string n) => (GameObject)typeof(vp_PlayerInventory).GetField(n).GetValue(env);

	static GameObject Ag(float z) => PhotonNetwork.Instantiate("PickupPistol01", new Vector3(0, 1, z), Quaternion.identity, 0);

	void Birak(int satir)
	{
		panel.gameObject.SetActive(true);
		// One step runs after opening so the panel can update its rows before the button of the
		// given row is pressed.
		Host.Step();
		Satir(satir).GetChild(0).GetChild(0).GetComponent<silahCikart>()._silahCikart();
	}

	[Fact]
	public void IkonCikarBaskasiDokunmazAyrilincaGider()
	{
		Esya("kask", 5);
		Esya("PickupPistol01", 5, .6f);
		Esya("kasklv2", 5, .3f);
		Esya("cantalv2", 5, .3f);
		// The player stands among all four pickups, so each gets one icon, laid out 40 apart from
		// the top.
		p.transform.position = new Vector3(5, 1, 0.3f);
		Host.Step();
		// kasklv2 shares the kask icon and cantalv2 shows canta.
		Assert.Equal(new[] { "kask", "pistol", "kask", "canta" }, Ikonlar.Select(i => i.transform.GetChild(0).GetComponent<Image>().sprite.name));
		Assert.Equal(new[] { 0f, -40, -80, -120 }, Ikonlar.Select(i => i.transform.localPosition.y));
		// Another collider touching the pickups and then leaving must neither add nor remove
		// icons; only the player leaving clears them.
		var diger = SahneKur.Ekle<RoottanErisim>("Diger").gameObject.AddComponent<BoxCollider>().transform;
		diger.position = new Vector3(5, 1, -.5f);
		Host.Step();
		Assert.Equal(4, Ikonlar.Length);
		diger.position = new Vector3(50, 1, 0);
		Host.Step();
		Assert.Equal(4, Ikonlar.Length);
		p.transform.position = new Vector3(0, 1, 0);
		Host.Step();
		Assert.Empty(Ikonlar);
	}

	[Fact]
	public void GiyilebilirAlinir()
	{
		var m = Yuru("maske", 5);
		Al(m);
		// The mask is worn, its pickup destroyed and 15 of the space used.
		Assert.True(env.maske.activeSelf && !m);
		Assert.Equal(15, env.UsedSpace);
		Assert.Empty(Ikonlar);
	}

	[Theory]
	[InlineData("kask", "kask")]
	[InlineData("kask", "kasklv2")]
	[InlineData("kasklv2", "kask")]
	public void GiyilenParcaZatenVarDer(string giyilen, string alinan)
	{
		G(giyilen).SetActive(true);
		var o = Esya(alinan);
		// The pickup is handed the player's collider directly, with no overlap.
		o.GetComponent<kaskAlma>().silahiAl(p.GetComponent<Collider>());
		Host.Step();
		Assert.True(o && env.UsedSpace == 0);
		// Whichever helmet is worn, the other level stays off, the pickup stays and the
		// already-have-item notice shows.
		Assert.False(G(giyilen == "kask" ? "kasklv2" : "kask").activeSelf);
		Assert.True(k.GetComponent<KarakterKontrol>().zatenitemvarobje.activeSelf);
	}

	// Undershirt and vest: taken in either order, either dropped first.
	[Theory]
	[InlineData("atlet", "celikyelek", 19)]
	[InlineData("atlet", "celikyelek", 20)]
	[InlineData("celikyelek", "atlet", 19)]
	[InlineData("celikyelek", "atlet", 20)]
	public void AtletVeCelikYelek(string ilk, string ikinci, int ilkBirakilan)
	{
		// The asserts show that row 19 removes the vest and row 20 the undershirt. 39 -
		// ilkBirakilan picks the other row: 19 gives 20 and 20 gives 19. With both taken, 30 is
		// used and only the vest shows.
		Al(Yuru(ilk, 5));
		Assert.True(G(ilk).activeSelf && !env.vucut.activeSelf);
		Al(Yuru(ikinci, 7));
		Assert.Equal((30f, true, false, false), (env.UsedSpace, env.celikyelek.activeSelf, env.atlet.activeSelf, env.vucut.activeSelf));
		Birak(ilkBirakilan);
		Assert.Equal((15f, ilkBirakilan == 19, false), (env.UsedSpace, env.atlet.activeSelf, env.vucut.activeSelf));
		Birak(39 - ilkBirakilan);
		Assert.Equal((0f, true, false, false), (env.UsedSpace, env.vucut.activeSelf, env.atlet.activeSelf, env.celikyelek.activeSelf));
		Assert.Empty(Satirlar);
	}

	[Fact]
	public void SilahAlinir()
	{
		var o = Yuru("PickupShotgun01", 5);
		Al(o);
		// The pickup's 5 lands under the item name without the Pickup prefix.
		Assert.Equal(5, env.GetItem("Shotgun01"));
		Assert.True(!o && Ikonlar.Length == 0);
	}

	[Fact]
	public void SaglikKitiAlaniVeButonu()
	{
		// Each kit uses 10. Row 11 drops one kit, and the health button shows only while one is
		// left.
		Al(Yuru("HealthKit", 5));
		Al(Yuru("HealthKit", 8));
		Assert.Equal(20, env.UsedSpace);
		Birak(11);
		Assert.True(env.UsedSpace == 10 && env.healthButton.activeSelf);
		Birak(11);
		Assert.True(env.UsedSpace == 0 && !env.healthButton.activeSelf && Satirlar.Length == 0);
	}

	[Fact]
	public void PanelTutulanlariListeler()
	{
		env.Items["Pistol01"] = 12;
		env.Items["AssaultRifle01Clip"] = 30;
		env.kask.SetActive(true);
		panel.gameObject.SetActive(true);
		Host.Step();
		// Rows 1, 7 and 9 show, but their buttons carry hangiSilah 2, 7 and 10, so a row index and
		// its hangiSilah need not match; shown rows stack 30 apart.
		Assert.Equal(new[] { 1, 7, 9 }, Satirlar);
		Assert.Equal(new[] { 2, 7, 10 }, Satirlar.Select(i => Satir(i).GetChild(0).GetChild(0).GetComponent<silahCikart>().hangiSilah));
		Assert.Equal(new[] { 0f, -30, -60 }, Satirlar.Select(i => Satir(i).localPosition.y));
	}

	[Fact]
	public void BirakilanOnundeAgPickupuOlur()
	{
		env.Items["Shotgun01"] = 7;
		env.Items["Pistol01"] = 3;
		env.kask.SetActive(true);
		env.UsedSpace = 15;
		Birak(0);
		// The shotgun dropped from row 0 comes back as a networked pickup owned here, holding the
		// full 7.
		var o = GameObject.Find("PickupShotgun01");
		Assert.True(o.GetComponent<vp_ItemPickup>().Amount == 7 && o.GetComponent<PhotonView>().isMine);
		Host.Run(0.2f);
		Assert.Equal(new Vector3(0, 1.2f, 1), o.transform.position);
		Assert.Null(env.GetItem("Shotgun01"));
		Assert.Equal(new[] { 1, 9 }, Satirlar);
		Assert.True(!GameObject.Find("Slot1") && GameObject.Find("Slot2"));
		Birak(9);
		Assert.Equal(0, env.UsedSpace);
		Assert.True(GameObject.Find("kask") && !env.kask.activeSelf);
		// Dropping the helmet from row 9 spawns a kask pickup, hides the worn one and sends others
		// GiyilebilirCikar with 10, the kask's hangiSilah in PanelTutulanlariListeler.
		Assert.Contains(PhotonHost.Rpcs, r => r.method == "GiyilebilirCikar" && r.target == PhotonTargets.Others && (int)r.args[0] == 10);
		Assert.Equal(new[] { 1 }, Satirlar);
		env.Items["Knife01"] = 1;
		// With the panel closed, Birak reopens it, so the knife added since the last refresh gets
		// row 4.
		panel.gameObject.SetActive(false);
		Birak(4);
		Assert.True(GameObject.Find("PickupKnife01") && env.GetItem("Knife01") == null);
	}

	[Fact]
	public void OlunceKutuyaBirKezBirakir()
	{
		// Six item counts plus the helmet and two health kits make the nine pickups expected in
		// the box.
		var mermi = new[] { ("Shotgun01", 6), ("ShotgunShell", 20), ("AssaultRifle01", 30), ("AssaultRifle01Clip", 60), ("Pistol01Clip", 24), ("Knife01", 1) };
		foreach (var (n, a) in mermi) env.Items[n] = a;
		env.kask.SetActive(true);
		env.HealthKitSayisi = 2;
		var b = SahneKur.Ekle<silahCikarDeneme>("OlumTest", p);
		b.silahatiisdeneme();
		// A second call must not make a second box; Single below fails if there are two.
		b.silahatiisdeneme();
		Host.Run(2.1f);
		var kutu = Object.FindObjectsOfType<Transform>().Single(t => t.name == "OluInvent(Clone)");
		Assert.Equal(new Vector3(0, 1.5f, 1), kutu.position);
		var esyalar = Object.FindObjectsOfType<isimyaz>();
		Assert.Equal(9, esyalar.Length);
		Assert.All(esyalar, e => Assert.True(e.transform.position == kutu.position && e.transform.localScale == Vector3.one * .1f && e.GetComponent<Rigidbody>().isKinematic));
		Assert.All(mermi, m => Assert.Equal(m.Item2, esyalar.Single(e => e.name == "Pickup" + m.Item1).GetComponent<vp_ItemPickup>().Amount));
	}

	[Fact]
	public void AgPickupuAdiYeriMermisi()
	{
		var o = Ag(20);
		// Ag(20) first appears at z 120, 100 beyond the given place, with its respawner off and
		// trigger radius 3; after 0.15 s it is at z 20.
		Assert.Equal(("PickupPistol01", new Vector3(0, 1, 120), false, 3f), (o.name, o.transform.position, o.GetComponent<vp_Respawner>().enabled, o.GetComponent<SphereCollider>().radius));
		var kopya = PhotonHost.Spawn("PickupPistol01", 2001, PhotonHost.AddPlayer(), Vector3.zero, Quaternion.identity).GetComponent<vp_ItemPickup>();
		Host.Run(0.15f);
		Assert.Equal(new Vector3(0, 1, 20), o.transform.position);
		// The remote pickup with id 2001 takes 17 from a message. After 2 s its PhotonView is
		// gone, and a local amount of 3 is then kept.
		PhotonHost.Send(2001, 17);
		Host.Step();
		Assert.Equal(17, kopya.Amount);
		Host.Run(2);
		Assert.False(kopya.GetComponent<PhotonView>());
		kopya.Amount = 3;
		Host.Step();
		Assert.Equal(3, kopya.Amount);
	}

	// Thrown into the player (both damage handlers) or into a wall (none).
	[Theory]
	[InlineData(true, false)]
	[InlineData(false, true)]
	public void HasarAlmayanaDegenDonar(bool oyuncuya, bool donar)
	{
		if (!oyuncuya)
		{
			p.transform.position = new Vector3(50, 1, 0);
			SahneKur.Obje("Duvar").AddComponent<BoxCollider>().transform.position = new Vector3(0, 1, 0);
		}
		var o = Ag(3);
		Host.Run(0.2f);
		o.AddComponent<BoxCollider>().size = Vector3.one * .2f;
		// The box is added after Ag has settled and is solid, so the contact raises
		// OnCollisionEnter; only hitting the wall should freeze the pickup.
		o.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -5);
		Host.Run(1);
		Assert.Equal(donar, o.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void BombaBankasiEnvanterGelinceBirKez()
	{
		var kok = SahneKur.Obje("Kok");
		SahneKur.Ekle<grenadeThrowerPrefab>("Atici", kok).grenadeTrow = new vp_UnitBankType { name = "Grenade01" };
		Host.Step();
		var e = kok.AddComponent<vp_PlayerInventory>();
		Host.Step();
		// The thrower's bank is added once the inventory appears, so the count reads 0. After
		// clearing, it stays absent, so it is not added a second time.
		Assert.Equal(0, e.GetItem("Grenade01"));
		e.Items.Clear();
		Host.Step();
		Assert.Null(e.GetItem("Grenade01"));
	}
}
