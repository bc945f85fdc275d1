// Section S: friends and chat, players on the stand-in chat server, each with its own Inviter.
using SocketIO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static SahneKur;

public class SohbetTests : SahneTesti
{
	// A player's social panel; the object's name is the player's saved Username. Friend rows:
	// row -> child 0 -> (child 1 the name Text, child 2 the online and offline markers).
	static Inviter Oyuncu(string ad, params string[] arkadaslar)
	{
		var o = Obje(ad);
		var inv = o.AddComponent<Inviter>();
		inv.socketIO = Ekle<SocketIOComponent>(ad + "Soket");
		inv._invitePanel = Obje(ad + "Davet").transform;
		inv._inviter = Ekle<Text>("Davetci", inv._invitePanel.gameObject);
		inv._acceptedPanel = Obje(ad + "Kabul").transform;
		inv._acceptedText = Ekle<Text>("KabulYazi", inv._acceptedPanel.gameObject);
		// Both panels start hidden, so showing one is observable.
		inv._invitePanel.gameObject.SetActive(false);
		inv._acceptedPanel.gameObject.SetActive(false);
		inv._message = Ekle<InputField>(ad + "Mesaj");
		inv._messageText = Ekle<Text>(ad + "Mesajlar");
		inv._to = Ekle<Text>(ad + "Kime");
		// Friend rows are built in the same order as ids, so row i belongs to friend i.
		var l = o.AddComponent<ark_liste_id>();
		l.ids = arkadaslar;
		l.arkadas_listesi = Obje(ad + "Arkadaslar");
		foreach (var a in arkadaslar)
		{
			var k = Obje("Kutu", Obje(a, l.arkadas_listesi));
			Obje("Resim", k);
			Ekle<Text>("Ad", k).text = a;
			var m = Obje("Durum", k);
			Obje("Online", m);
			Obje("Offline", m);
		}
		return inv;
	}

	// Players join and set their names; each one's events are delivered on its own device.
	static Inviter[] Bagla(params Inviter[] l)
	{
		// One frame runs before any name is sent.
		Host.Step();
		// Cihaz is called before each SetMyName because Username is one shared PlayerPrefs value
		// that must match the player whose code runs.
		foreach (var i in l) Cihaz(i).SetMyName();
		Teslim(l);
		return l;
	}

	// Each player has its own device and PlayerPrefs: its Username is saved while its code runs, and
	// its socket's Update (which hands received events to the handlers) runs for it alone.
	static Inviter Cihaz(Inviter i) { PlayerPrefs.SetString("Username", i.name); return i; }
	/// <summary>
	/// Each socket gets Update only with its owner's Username saved, so its handlers read their own
	/// name.
	/// </summary>
	static void Teslim(params Inviter[] l) { foreach (var i in l) Host.Send(Cihaz(i).socketIO, "Update"); }

	static void Yaz(Inviter i, string hedef, string mesaj)
	{
		// SetTarget runs under the sender's name. The SendMessage below is the Inviter's method
		// taking the recipient Text, not Unity's string-named one.
		Cihaz(i).SetTarget(hedef);
		i._message.text = mesaj;
		i.SendMessage(i._to);
	}

	/// <summary>
	/// isaret 0 is the online marker and 1 the offline marker under the row's status child.
	/// </summary>
	static bool Acik(Inviter i, int satir, int isaret) =>
		i.GetComponent<ark_liste_id>().arkadas_listesi.transform.GetChild(satir).GetChild(0).GetChild(2).GetChild(isaret).gameObject.activeSelf;

	[Fact]
	public void SetMyName_KayitliAdGider_CevapSetNameYapar()
	{
		var a = Oyuncu("Ali");
		Host.Step();
		Cihaz(a).SetMyName();
		// The server records the name as soon as it is sent, but setName turns true only once the
		// reply is delivered.
		Assert.Equal("Ali", ChatServer.Connected[a.socketIO]);
		Assert.False(a.setName);
		Teslim(a);
		Assert.True(a.setName);
	}

	[Fact]
	public void Online_BagliArkadasCevrimici_OlmayanCevrimdisi()
	{
		var a = Oyuncu("Ali", "Veli", "Can");
		Bagla(a, Oyuncu("Veli"));
		int cevap = 0;
		a.socketIO.On("ONLINE", e => cevap++);
		a.Online();
		Teslim(a);
		// Two ONLINE replies arrive, one per listed friend. The connected Veli is marked online,
		// and the absent Can offline.
		Assert.Equal(2, cevap);
		Assert.True(Acik(a, 0, 0)); Assert.False(Acik(a, 0, 1));
		Assert.False(Acik(a, 1, 0)); Assert.True(Acik(a, 1, 1));
	}

	[Fact]
	public void Davet_DavetEdilenGorur_KabulDavetciyeDoner()
	{
		var (a, b) = (Oyuncu("Ali"), Oyuncu("Veli"));
		Bagla(a, b);
		Cihaz(a).Invite("Veli");
		Teslim(a, b);
		Assert.Equal("Ali added you as a friend.", b._inviter.text);
		Assert.True(b._invitePanel.gameObject.activeSelf);
		// The inviter's own invite panel stays hidden; only the invited player sees it.
		Assert.False(a._invitePanel.gameObject.activeSelf);
		var isim = Ekle<Text>("DavetciAdi");
		isim.text = b._invitePanel.name;
		// AcceptInvite is given a Text whose content is passed on; here that content is the invite
		// panel's name.
		Cihaz(b).AcceptInvite(isim);
		Teslim(a, b);
		Assert.False(b._invitePanel.gameObject.activeSelf);
		// The expected text has no space before the accepting player's name.
		Assert.Equal("Your invite accepted byVeli", a._acceptedText.text);
		Assert.True(a._acceptedPanel.gameObject.activeSelf);
	}

	[Fact]
	public void Sohbet_HedefGosterilir_GlobalMesajHerkeseGider()
	{
		var (a, b) = (Oyuncu("Ali"), Oyuncu("Veli"));
		Bagla(a, b);
		a.SetTarget("Veli");
		Assert.Equal("Veli", a._to.text);
		Yaz(a, "", "hi, you!");
		// An empty target shows as Global, and the input field is emptied after sending.
		Assert.Equal("Global", a._to.text);
		Assert.Equal("", a._message.text);
		Cihaz(b).SetTarget("");
		Teslim(a, b);
		// Spaces and punctuation are stripped ("hi, you!" arrives as "hiyou"). The line gets the
		// sender's colored prefix, and both players see it.
		foreach (var i in new[] { a, b }) Assert.Equal("<color=#f0dc8cff>Ali :</color> hiyou\n", i._messageText.text);
		Assert.False(b._acceptedPanel.gameObject.activeSelf);
	}

	/// <summary>
	/// Text with no letters or digits left is not sent and stays in the field. "a b-1." is sent as
	/// "ab1" and the field is cleared.
	/// </summary>
	[Theory]
	[InlineData(" ,.!?", null)]
	[InlineData("a b-1.", "ab1")]
	public void Sohbet_HarfRakamKalmazsaGitmez_NoktalamaAtilir(string yazi, string giden)
	{
		var (a, b) = (Oyuncu("Ali"), Oyuncu("Veli"));
		Bagla(a, b);
		string duyulan = null;
		b.socketIO.On("MESSAGE", e => duyulan = e.data.GetField("msg").ToString().Trim('"'));
		Yaz(a, "Veli", yazi);
		Teslim(a, b);
		Assert.Equal(giden, duyulan);
		Assert.Equal(giden == null ? yazi : "", a._message.text);
	}

	/// <summary>
	/// Ali is notified only of a private message someone else sends to him, not of his own message
	/// or of a global one.
	/// </summary>
	[Theory]
	[InlineData(1, "Ali", true)]
	[InlineData(0, "Veli", false)]
	[InlineData(1, "", false)]
	public void Sohbet_BaskasininOzelMesajiBildirilir(int gonderen, string hedef, bool bildirim)
	{
		var l = Bagla(Oyuncu("Ali"), Oyuncu("Veli"));
		Yaz(l[gonderen], hedef, "selam");
		Teslim(l);
		Assert.Equal(bildirim, l[0]._acceptedPanel.gameObject.activeSelf);
		Assert.Equal(bildirim ? "You got message from Veli" : "", l[0]._acceptedText.text);
	}

	[Theory]
	[InlineData("", "Ali :</color> genel\n")]
	[InlineData("Veli", "Ali :</color> bir\n<color=#f0dc8cff>Veli :</color> iki\n")]
	public void Sohbet_GorunumYalnizIlgiliSatirlar(string hedef, string gorunen)
	{
		var l = Bagla(Oyuncu("Ali"), Oyuncu("Veli"), Oyuncu("Can"));
		Yaz(l[0], "", "genel");
		Yaz(l[0], "Veli", "bir");
		Yaz(l[1], "Ali", "iki");
		Yaz(l[2], "Ali", "uc");
		Yaz(l[2], "Veli", "dort");
		Teslim(l);
		Cihaz(l[0]).SetTarget(hedef);
		// SetMessage rebuilds the view for the current target. Global shows only global lines, and
		// a named target shows only lines between the two of them, leaving out Can's.
		l[0].SetMessage();
		Assert.Equal("<color=#f0dc8cff>" + gorunen, l[0]._messageText.text);
	}
}
