/*
 * Drives the in-match kill and players-left counters and the end of a match. Each LateUpdate
 * counts the players left as networked players plus yapayzekasayisi and rewrites both texts. Once
 * the root player's Zamanlayici reports that the game has started and exactly one remains, it
 * starts OyunuBitir a single time. OyunuBitir waits ten seconds, hides both canvases and stores
 * the win and the survival time in Kazandi's static fields. It then disconnects and leaves the
 * room, destroys every PhotonView object without vp_MPRemotePlayer and the vp_Timer, and loads
 * scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Collections;

public class Oyuniciskor : Photon.MonoBehaviour
{
    public Text oyuniciskorText;
    public Text oyuniciskorText2;
    public string killsYazi;
    public string leftYazi;
    public int geriKalanOyuncuSayisi;
    public List<GameObject> YapayVeOriginalPlayerlar = new List<GameObject>();

    public int lastScore;
    public int yapayzekasayisi;

    public PhotonView[] objeler;
    public GameObject kanvas1, kanvas2;
    /// <summary>
    /// Keeps the coroutine from being started again on later frames while the count is still 1.
    /// </summary>
    bool once = true;
    // Use this for initialization
    void Start()
    {
        oyuniciskorText.text = "0 " + killsYazi;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // Example: 2 networked players and 3 AI opponents give 5; the match ends when this reaches
        // 1.
        geriKalanOyuncuSayisi = PhotonNetwork.playerList.Length + yapayzekasayisi;
        oyuniciskorText.text = lastScore.ToString() + " " + killsYazi;
        oyuniciskorText2.text = geriKalanOyuncuSayisi.ToString() + " " + leftYazi;
        if (CanvasPosSifirla.rootObjePlayer)
        {
            if (CanvasPosSifirla.rootObjePlayer.GetComponent<Zamanlayici>())
            {
                if (CanvasPosSifirla.rootObjePlayer.GetComponent<Zamanlayici>().oyunbasladi)
                {
                    if (geriKalanOyuncuSayisi == 1)
                    {
                        if (once)
                        {
                            StartCoroutine(OyunuBitir());
                            once = false;
                        }

                    }
                }
            }
        }

    }


    public void OyunSkorYaz(int skor)
    {
        // Only stores the value; the text picks it up on the next LateUpdate.
        lastScore = skor;
    }


    IEnumerator OyunuBitir()
    {
        yield return new WaitForSeconds(10f);
        kanvas1.GetComponent<Canvas>().enabled = false;
        kanvas2.GetComponent<Canvas>().enabled = false;
        Kazandi.kazandi = true;
        // The survival time is copied as the text currently shown on the timer, so ScoreYaz can
        // display it after the scene change.
        Kazandi.survivalTime = Canvas2PosSifirla.mySelf.GetComponent<Canvas2PosSifirla>().timer.GetComponent<Text>().text;
        PhotonNetwork.Disconnect();
        SceneManager.UnloadSceneAsync(1);
        PhotonNetwork.LeaveRoom();
        vp_MPNetworkPlayer.RefreshPlayers();
        objeler = FindObjectsOfType<PhotonView>();
        for (int i = 0; i < objeler.Length; i++)
        {
            if (objeler[i].GetComponent<vp_MPRemotePlayer>() == null)
            {
                Destroy(objeler[i].gameObject);
            }

        }
        Destroy(FindObjectOfType<vp_Timer>().gameObject);
        Application.LoadLevel(0);
    }
}
