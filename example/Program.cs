// The start: does Unity's part (builds the scenes, steps frames) and prints what the game's code writes.
using System;
using UnityEngine;

// 1.1 seconds covers ilkk's one-second wait before it loads scene 1.
Host.Reset();
SahneKur.Acilis();
Host.Run(1.1f);
Console.WriteLine($"Acilis: sahne {Host.LoadedScene} yuklendi");

Host.Reset();
var isim = args.Length > 0 ? args[0] : "Oyuncu1";
var menu = SahneKur.AnaMenu(isim);
// One frame lets kayit's Start register its SETNAME handler before Login sends anything.
Host.Step();
menu.Login();
// The server's reply waits in the socket's inbox until its Update, so frames must pass before
// Ana_menu can show.
Host.Step(2);
Console.WriteLine(menu.Ana_menu.activeSelf ? $"Giris: {menu.kadi.text} olarak girildi" : "Giris: isim kullanimda");

Host.Reset();
var mac = SahneKur.MacKur(sure: 5);

// At most seven one-second steps, stopping as soon as Zamanlayici reports the game started.
for (int s = 0; s < 7 && !mac.zamanlayici.oyunbasladi; s++)
{
	Host.Run(1);
	Console.WriteLine($"Zaman: {mac.zaman.text}  HUD: {Canvas2PosSifirla.mySelf.GetComponent<Canvas2PosSifirla>().timer.GetComponent<UnityEngine.UI.Text>().text}");
}
Host.Step(2);
var ucak = GameObject.Find("Ucak");
Console.WriteLine($"Ucak: {(ucak ? "binildi, " + ucak.transform.position : "yok")}  {Canvas2PosSifirla.mySelf.GetComponent<Canvas2PosSifirla>().timeyazi.GetComponent<UnityEngine.UI.Text>().text}");
Host.Run(3.1f);
Console.WriteLine($"Atlama tusu: {(mac.kanvas.GetComponent<Buttonlarim>().ucaktanAtla.activeSelf ? "gorunuyor" : "gizli")}");
