/*
 * Builds the end-of-match screen from values saved in PlayerPrefs and Kazandi. OnEnable reads the
 * count stored under Puan. The first Update writes the point texts and resets Puan to 0, and every
 * Update copies the survival time. ScoreAyarla, called from code, adds money and shows either the
 * lose panel or the win panel, depending on Kazandi.kazandi. Points come from PuanTurunden, plus
 * the flat kazanmaextra bonus for a win.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScoreYaz : MonoBehaviour
{
    [Header("SCORE PANEL KAYBEDEN")]
    public GameObject scorePanel;
    public Text devamEtText;
    public Text scoreYazi;
    public Text PuanYazi;
    public Text survivalLose;
    [Header("WIN PANEL")]
    public GameObject winPanel;
    public Text devamEtText_W;
    public Text scoreYazi_W;
    public Text PuanYazi_W, surivivalWin;


    /// <summary>
    /// bazi degiskenlerdir
    /// </summary>
    /// 
    string scoreGlobal;

    /// <summary>
    /// Snapshot of Puan taken on enable. ScoreDuzenle tests it to choose between the stored count
    /// and a literal 0.
    /// </summary>
    int puanim;
    [Header("Public Stringler")]
    public string devametYazi = "CONTINUE";
    public string kills = "KILLS";
    public string puan = "Points";
    /// <summary>
    /// Bonus for a win, added both to the displayed total and to Money.
    /// </summary>
    int kazanmaextra = 500;
    /// <summary>
    /// Makes PuanYazdir write its texts and reset Puan only on the first Update.
    /// </summary>
    bool once = true;

    private void OnEnable()
    {
        puanim = PlayerPrefs.GetInt("Puan");
    }

    void Start()
    {
        devamEtText.text = devametYazi;
        devamEtText_W.text = devametYazi;
    }
    public void ScoreAyarla() // buttonlarin iclerindeki onclick() ile tetiklenen fonksiyon degil manual olarak tetiklenen bir fonksiyondur
    {
        // Reads Puan from PlayerPrefs, so it must run before PuanYazdir's first pass sets Puan to
        // 0; otherwise only the win bonus, or nothing, is added.
        PuanKadarParaEkle();
        Debug.Log("tekrarGeldi");
        if (Kazandi.kazandi == false)
        {
            ScorePanelAc();
            WinPAnelKapat();
            Debug.Log("Kazanamayan");
        }
        else
        {
            ScorePanelKapat();
            WinPanelAc();
            Debug.Log("Kazanan");
        }
    }
    private void Update()
    {
        PuanYazdir();
        survivalTimeYazdir();
    }
    void survivalTimeYazdir()
    {
        // Rewritten every frame from the static value Oyuniciskor sets at the end of a match.
        surivivalWin.text = Kazandi.survivalTime;
        survivalLose.text = Kazandi.survivalTime;
    }

    public void ScoreYazdir(string score)
    {
    }

    public void ScorePanelKapat()
    {
        scorePanel.SetActive(false);
    }
    public void ScorePanelAc()
    {
        scorePanel.SetActive(true);
    }

    public void WinPAnelKapat()
    {
        winPanel.SetActive(false);
    }
    public void WinPanelAc()
    {
        winPanel.SetActive(true);
    }

    /// <summary>
    /// Converts the stored count into points by band: 16 or more at 112 each, 14 or 15 at 94 each,
    /// and every other positive count at 100 each. Examples: 16 gives 1792, 15 gives 1410 and 12
    /// gives 1200. Zero or a negative count gives 0.
    /// </summary>
    int PuanTurunden()
    {
        if (PlayerPrefs.GetInt("Puan") > 0)
        {
            int puan = PlayerPrefs.GetInt("Puan");
            if (puan >= 16)
            {
                return puan * 112;
            }
            else if (puan > 13 && puan < 16)
            {
                return puan * 94;
            }
            else if (puan > 10 && puan < 13)
            {
                return puan * 100;
            }
            else if (puan > 5 && puan < 10)
            {
                return puan * 100;
            }
            else
            {
                return puan * 100;
            }
        }
        else
        {
            return 0;
        }
    }
    void PuanYazdir()
    {/// <summary>
    /// puan yazisi - alinan puan ustte gosterilitor win ve lose odurumlarina gore ayri bir sekilde
    /// </summary>
        if (once)
        {
            if (Kazandi.kazandi)
            {
                // Win example: a count of 12 shows 1200 + 500 = 1700 points.
                PuanYazi.text = (PuanTurunden() + kazanmaextra).ToString() + " " + puan;
                PuanYazi_W.text = (PuanTurunden() + kazanmaextra).ToString() + " " + puan;
                ScoreDuzenle();
                once = false;
                // After this reset, later calls to PuanTurunden return 0.
                PlayerPrefs.SetInt("Puan", 0);
            }
            else
            {
                PuanYazi.text = PuanTurunden().ToString() + " " + puan;
                PuanYazi_W.text = PuanTurunden().ToString() + " " + puan;
                ScoreDuzenle();
                once = false;
                PlayerPrefs.SetInt("Puan", 0);

            }
        }

    }
    void PuanKadarParaEkle()
    {
        if (Kazandi.kazandi)
        {
            // Money accumulates in PlayerPrefs across matches; a win with a count of 12 adds 1700.
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + (PuanTurunden() + kazanmaextra));
        }
        else
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + PuanTurunden());
        }
    }

    void ScoreDuzenle()
    {
        if (puanim > 0)
        {
            scoreYazi.text = PlayerPrefs.GetInt("Puan").ToString() + "  " + kills;
            scoreYazi_W.text = PlayerPrefs.GetInt("Puan").ToString() + "  " + kills;
        }
        else
        {
            scoreYazi.text = "0  " + kills;
            scoreYazi_W.text = "0  " + kills;
        }
    }
}
