// Section A: the computer players (AIPhotonEsleme with the tactical AI kit), an owner here and another client's copy.
using System;
using System.IO;
using System.Linq;
using TacticalAI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SahneKur;

/// <summary>
/// Drives the AIPhotonEsleme network player and several tactical AI helpers through a simulated
/// host, checking scoring, names, armor, grounding, death, dropped loot and gizmos. The constructor
/// builds the shared scene and registers every prefab before awakening the host. Prefab assembles a
/// computer player from the AI components, Sahip instantiates one owned by this process, and Kopya
/// spawns a second object under the same view ID owned by another player. Each test then advances
/// time with Run or Step and compares the owner with its copy.
/// </summary>
public class YapayZekaTests : SahneTesti
{
	readonly Oyuniciskor skor;
	readonly Text yazi;
	/// <summary>
	/// Owner of every object made by Kopya, so that object acts as another client's view of the
	/// owner.
	/// </summary>
	readonly PhotonPlayer diger = PhotonHost.AddPlayer();

	// The scoreboard canvas, the kill line, the ground, the computer players and the dropped items.
	public YapayZekaTests()
	{
		var k = Obje("KarakterCanvas");
		k.AddComponent<CanvasPosSifirla>().rootObj = Obje("Player");
		skor = k.AddComponent<Oyuniciskor>();
		skor.oyuniciskorText = Ekle<Text>("Kills", k);
		skor.oyuniciskorText2 = Ekle<Text>("Left", k);
		var o = Ekle<OldurduYazi>("KimKimiVurdu");
		o.tag = "KimKimiVurdu";
		o.oldurdustring = "killed";
		o.oldurduYazi = yazi = Ekle<Text>("Yazi", o.gameObject);
		// A 100 by 100 box centred half a unit down, so its top face lies at y = 0, where a
		// grounded computer player ends up.
		var z = Ekle<BoxCollider>("Zemin");
		z.size = new Vector3(100, 1, 100);
		z.transform.position = new Vector3(0, -0.5f, 0);
		// Both names get the same component set from Prefab, so any difference between the two
		// players comes from the prefab name alone.
		foreach (var isim in new[] { "Photon1", "Photon1Silahsiz" }) Prefab(isim);
		Host.RegisterPrefab("OluInvent", Obje("OluInvent"));
		foreach (var isim in new[] { "Pistol", "Yelek0", "Yelek1", "Yelek2" })
		{
			var e = new GameObject(isim, typeof(Rigidbody), typeof(SphereCollider), typeof(isimyaz));
			e.GetComponent<isimyaz>().ismi = isim;
			Host.RegisterPrefab(isim, e);
		}
		Host.Awaken();
	}

	internal static void Prefab(string isim)
	{
		var o = new GameObject(isim, typeof(PhotonView), typeof(BaseScript), typeof(GunScript), typeof(HealthScript), typeof(TargetScript), typeof(RotateToAimGunScript),
			typeof(CoverFinderScript), typeof(AnimationScript), typeof(NavmeshInterface), typeof(UnityEngine.AI.NavMeshAgent));
		// The navigation parts start disabled; the grounding test checks they stay off until the
		// owner is placed and has fired.
		o.GetComponent<NavmeshInterface>().enabled = o.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
		var ai = o.AddComponent<AIPhotonEsleme>();
		ai.rootObje = o;
		ai.animatorluobje = new GameObject("Model", typeof(Animator), typeof(AnimatorOwnerShipTasi));
		ai.animatorluobje.transform.SetParent(o.transform);
		ai.animatorluobje.transform.localPosition = Vector3.up;
		ai.animatorluobje.GetComponent<AnimatorOwnerShipTasi>().silah = Obje("Silah", ai.animatorluobje);
		ai.isimDizisi = new[] { "Ali", "Veli", "Ayse" };
		// Three armor levels, all hidden at first; Zirh reads the worn level back as the index of
		// the first active one.
		ai.armorlar = Enumerable.Range(0, 3).Select(i => Obje("Zirh" + i, o)).ToArray();
		foreach (var a in ai.armorlar) a.SetActive(false);
		ai.spawnlanacakObjeisimleri = new[] { "Pistol" };
		ai.spwanarmorisim = new[] { "Yelek0", "Yelek1", "Yelek2" };
		Host.RegisterPrefab(isim, o);
	}

	static AIPhotonEsleme Sahip(string isim = "Photon1", Vector3 p = default) =>
		PhotonNetwork.Instantiate(isim, p, Quaternion.identity, 0).GetComponent<AIPhotonEsleme>();

	/// <summary>
	/// With no owner it falls back to view ID 2001, the ID the loot test feeds state to by hand.
	/// </summary>
	AIPhotonEsleme Kopya(AIPhotonEsleme s, string isim = "Photon1") =>
		PhotonHost.Spawn(isim, s ? s.photonView.viewID : 2001, diger, Vector3.zero, Quaternion.identity).GetComponent<AIPhotonEsleme>();

	/// <summary>
	/// Returns -1 while no armor child is active.
	/// </summary>
	static int Zirh(AIPhotonEsleme a) => Array.FindIndex(a.armorlar, z => z.activeSelf);

	[Fact]
	public void HerKopyaSayilirIsimVe80SaniyedeZirh()
	{
		var s = Sahip();
		Host.Run(0.5f);
		var k = Kopya(s);
		// Two frames let both the owner and the copy join the scoreboard list, owner first.
		Host.Step(2);
		Assert.Equal(2, skor.yapayzekasayisi);
		Assert.Equal(new[] { s.gameObject, k.gameObject }, skor.YapayVeOriginalPlayerlar);
		Assert.Contains(s.ai_isim, s.isimDizisi);
		Assert.Equal(s.ai_isim, k.ai_isim);
		Assert.Equal(1, s.zirhEtkisi);
		Host.FrameTime = 0.1f;
		// With 0.1 s frames the owner, alive since time 0, reaches 80 s and shows armor while the
		// copy still has none; the extra 0.6 s lets the copy take the same level.
		Host.Run(79.5f);
		Assert.Equal(-1, Zirh(k));
		Assert.NotEqual(-1, Zirh(s));
		Host.Run(0.6f);
		Assert.Equal(Zirh(s), Zirh(k));
	}

	[Fact]
	public void SahipYereOturur_KopyaAkisiIzler()
	{
		var s = Sahip(p: new Vector3(5, 3, 0));
		var k = Kopya(s);
		Host.Run(0.5f);
		Assert.False(s.GetComponent<GunScript>().enabled);
		Host.Run(0.6f);
		// Dropped from y = 3 onto the ground top at y = 0, keeping x and z.
		Assert.Equal(new Vector3(5, 0, 0), s.transform.position);
		Assert.True(s.GetComponent<BaseScript>().enabled && s.GetComponent<CoverFinderScript>().enabled);
		Assert.False(s.GetComponent<NavmeshInterface>().enabled);
		Assert.False(k.GetComponent<BaseScript>().enabled || k.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled || k.GetComponent<AnimationScript>().enabled);
		// A 90 degree turn plus the placed and fired flags; after 2 s the copy only has to pass x
		// = 4.5, 70 degrees and 100 shots, so the checks allow it to approach the owner's state
		// gradually.
		s.transform.rotation = Quaternion.Euler(0, 90, 0);
		s.originAtesEtti = s.yerlestirildi = true;
		Host.Run(2);
		Assert.True(s.GetComponent<NavmeshInterface>().enabled && s.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);
		Assert.True(k.transform.position.x > 4.5f && k.transform.eulerAngles.y > 70);
		Assert.True(k.GetComponent<GunScript>().shotsFired > 100);
		Assert.True(k.animatorluobje.GetComponent<Animator>().GetBool("Engaging"));
		Assert.Equal(s.ai_isim, k.ai_isim);
	}

	[Fact]
	public void OlumHerIstemcideBirKez()
	{
		var s = Sahip();
		var k = Kopya(s);
		Host.Step(2);
		s.GetComponent<HealthScript>().health = 0;
		s.aiVuranIsmi = "Avci";
		s.Oldu();
		// The second call must add nothing: one kill line per object and a single RPC in total.
		s.Oldu();
		// One line from the owner and one from its copy, both writing on this process's kill panel.
		Assert.Equal($"Avci killed {s.ai_isim}\nAvci killed {s.ai_isim}\n", yazi.text);
		Assert.True(s.aiOldu && k.aiOldu && s.GetComponent<BaseScript>().isDead);
		Assert.Single(PhotonHost.Rpcs);
		Host.Step();
		Assert.False(s.GetComponent<BaseScript>().enabled || s.GetComponent<CoverFinderScript>().enabled);
		// After a further 2.1 s, a late hit report must leave the kill panel empty.
		Host.Run(2.1f);
		PhotonHost.RPC(s.photonView.viewID, "vuranKim", "Baska", s.photonView.viewID);
		Assert.Equal("", yazi.text);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(2)]
	public void KutuBirKezEsyalariVeGiyilenZirhla(int zirh)
	{
		var k = Kopya(null);
		// Feeds the copy's stream by hand; the last value is the worn armor level, here 0 or 2.
		PhotonHost.Send(2001, Vector3.zero, false, false, false, false, Vector3.zero, Quaternion.identity, Quaternion.identity, 0, false, zirh);
		Host.Send(k, "ZirhAl");
		// Called twice, yet exactly one box must appear at (0, 1, 1) beside the copy at the
		// origin, with the pistol plus Yelek2 when the armor level is 2 and the pistol alone when
		// it is 0.
		k.InventorySpawnla();
		k.InventorySpawnla();
		Host.Run(2.1f);
		var kutu = Assert.Single(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "OluInvent(Clone)");
		Assert.Equal(new Vector3(0, 1, 1), kutu.position);
		var esyalar = UnityEngine.Object.FindObjectsOfType<isimyaz>().Select(e => e.name + e.transform.position).ToArray();
		Assert.Equal(zirh > 0 ? new[] { "Pistol(0.0, 1.0, 1.0)", $"Yelek{zirh}(0.0, 1.0, 1.0)" } : new[] { "Pistol(0.0, 1.0, 1.0)" }, esyalar);
	}

	[Theory]
	[InlineData("Photon1", true)]
	[InlineData("Photon1Silahsiz", false)]
	public void SilahsizHerKaredeSilahsizKalir(string isim, bool silahli)
	{
		var s = Sahip(isim);
		var k = Kopya(s, isim);
		Host.Run(1.1f);
		// The owner is then marked placed; after two frames the gun, the copy's weapon model and
		// its OyunBasladi flag are on only for the armed prefab.
		s.masterDegisinceAc();
		s.yerlestirildi = true;
		Host.Step(2);
		Assert.Equal(silahli, s.GetComponent<GunScript>().enabled);
		Assert.Equal(silahli, k.animatorluobje.GetComponent<AnimatorOwnerShipTasi>().silah.activeSelf);
		Assert.Equal(silahli, k.animatorluobje.GetComponent<Animator>().GetBool("OyunBasladi"));
		// Turning the gun on by hand is undone within one frame for the unarmed prefab.
		s.GetComponent<GunScript>().enabled = true;
		Host.Step();
		Assert.Equal(silahli, s.GetComponent<GunScript>().enabled);
	}

	[Theory]
	[InlineData(0, 5)]
	[InlineData(1, 1)]
	public void TargetPriorityYalnizKendiViewi(int fark, int beklenen)
	{
		var s = Sahip();
		int id = s.photonView.viewID;
		// Priority 5 applies only when the given ID is this view's own; with ID + 1 the value
		// stays at 1.
		PhotonHost.RPC(id, "TargetPriorityBelirle", 5, id + fark);
		Assert.Equal(beklenen, s.GetComponent<TargetScript>().targetPriority);
	}

	[Fact]
	public void SuppressKaptanVeSpawnNoktasi()
	{
		var hedef = Obje("Hedef").transform;
		hedef.position = new Vector3(1, 2, 3);
		var sup = new GameObject("Ajan", typeof(BaseScript), typeof(SuppressBehaviour)).GetComponent<SuppressBehaviour>();
		var kurucu = Ekle<SquadMemberSetter>("Kurucu");
		kurucu.captain = Ekle<CaptainScript>("Kaptan");
		kurucu.squadMembers = new[] { Ekle<FormationFollower>("Uye") };
		Ekle<SpawnPointAIAli>("Nokta").transform.position = new Vector3(4, 0, 4);
		Host.Awaken();
		Assert.Same(kurucu.squadMembers, kurucu.captain.squadMembers);
		Assert.Same(sup.GetComponent<BaseScript>(), sup.baseScript);
		// The position is read when set, so moving the target afterwards still leaves targetVector
		// at (1, 2, 3).
		sup.SetTransformPos(hedef);
		hedef.position = Vector3.zero;
		Host.Step();
		Assert.Equal(new Vector3(1, 2, 3), sup.targetVector);
		// The spawn point draws exactly one yellow sphere of radius 1 at its position.
		Assert.Equal(("sphere", new Vector3(4, 0, 4), 1f, Color.yellow), Gizmos.lines.Select(l => (l.shape, l.a, l.radius, l.color)).Single());
	}

	[Theory]
	[InlineData(3, -1, 2)]
	[InlineData(4, 2, 1)]
	[InlineData(1, -1, 0)]
	public void FlankingRouteIlkBoslugaKadarCizer(int nokta, int bosluk, int cizgi)
	{
		var f = Ekle<FlankingRoute>("Rota");
		f.route = Enumerable.Range(0, nokta).Select(i => i == bosluk ? null : Obje("N" + i).transform).ToArray();
		for (int i = 0; i < nokta; i++) if (f.route[i]) f.route[i].position = new Vector3(i, 0, 0);
		Host.Step();
		Assert.Same(f.route, f.GetRoute());
		Assert.Equal(Enumerable.Range(1, cizgi).Select(i => (new Vector3(i, 0, 0), new Vector3(i - 1, 0, 0), Color.cyan)), Gizmos.lines.Select(l => (l.a, l.b, l.color)));
	}
}
