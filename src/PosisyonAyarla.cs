/*
 * Fills a column of loot slots from the silahlar list and stacks the visible slots vertically.
 * SilahlariAc first drops destroyed entries through ListDuzenle and hides every slot. For each
 * remaining object it then picks a sprite from the parent's Spritelar by the object's name and
 * copies it into the slot with the same index through resmiAyarla. posizyonYenile runs that
 * refill, moves every active unclicked slot into consecutive rows, and deactivates this panel when
 * no slot is left. Disabling the panel hides all slots and empties the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PosisyonAyarla : MonoBehaviour {
    /// <summary>
    /// Local y of the first slot, captured once in Start.
    /// </summary>
    float ilkResilkPos;
    public GameObject[] silahresimleri;
    /// <summary>
    /// Index k here maps to slot k in silahresimleri, so the list must not hold more entries than
    /// there are slots.
    /// </summary>
    public List<GameObject> silahlar = new List<GameObject>();
    /// <summary>
    /// Scratch buffer used only by ListDuzenle to rebuild silahlar.
    /// </summary>
    List<GameObject> tempList = new List<GameObject>();
    // Use this for initialization
    void Start () {
        ilkResilkPos = silahresimleri[0].GetComponent<RectTransform>().localPosition.y;
    }
    private void OnEnable()
    {
    }
    /// <summary>
    /// Runs the refill and the repositioning after a tenth of a second.
    /// </summary>
    IEnumerator bekle()
    {
        yield return new WaitForSeconds(.1f);
        SilahlariAc();
        posizyonYenile();
    }

    private void BoyutAyarla(GameObject silahlarchildobj)
    {
        // Sprite bounds are in world units, and multiplying by 50 gives the rect size. Example: a
        // sprite 2 by 1 units becomes 100 by 50.
        Vector3 vec3_texturebounds = silahlarchildobj.transform.GetChild(0).GetComponent<Image>().sprite.bounds.size;
        silahlarchildobj.transform.GetChild(0).GetComponent<Image>().GetComponent<RectTransform>().sizeDelta = new Vector2(vec3_texturebounds.x * 50, vec3_texturebounds.y * 50);
    }

    /// <summary>
    /// Copies size, sprite and anchored position from the template image hangi_item onto the slot's
    /// first child. It also stores the source object in SilahiAl so a click on the slot can reach
    /// it. Null or destroyed slots are skipped.
    /// </summary>
    void resmiAyarla(int k,GameObject hangi_item)
    {
        if (silahresimleri[k])
        {
            silahresimleri[k].SetActive(true);
            silahresimleri[k].GetComponent<SilahiAl>().ilgiliSilah = silahlar[k].gameObject;
            silahresimleri[k].transform.GetChild(0).GetComponent<Image>().rectTransform.sizeDelta = new Vector2(hangi_item.GetComponent<RectTransform>().rect.width, hangi_item.GetComponent<RectTransform>().rect.height);
            silahresimleri[k].transform.GetChild(0).GetComponent<Image>().sprite = hangi_item.GetComponent<Image>().sprite;
            silahresimleri[k].transform.GetChild(0).GetComponent<Image>().rectTransform.anchoredPosition = hangi_item.GetComponent<RectTransform>().anchoredPosition;
        }
    }
    public void SilahlariAc()
    {
        // Compacting first keeps slot indices in step with the live objects; a destroyed entry
        // would otherwise leave an empty slot in the column.
        ListDuzenle();
        for (int i = 0; i < silahresimleri.Length; i++)
        {
            // Hiding every slot first means only the slots matched below end up visible.
            silahresimleri[i].SetActive(false);
        }


        for (int k = 0; k < silahlar.Count; k++)
        {
            if (silahlar[k])
            {
                // Matching is by exact GameObject name; a name that matches no branch leaves its
                // slot hidden.
                if (silahlar[k].name == "PickupShotgun01")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().Shotgun);
                }
                else if (silahlar[k].name == "PickupPistol01")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().pistol);
                }
                else if (silahlar[k].name == "PickupGrenade01")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().Grenade);
                }
                else if (silahlar[k].name == "PickupAssaultRifle01")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().AssoultRifle);
                }
                else if (silahlar[k].name == "PickupKnife01")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().Knife);
                }
                else if (silahlar[k].name == "PickupShotgunShell")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().Shotgunshell);
                }
                else if (silahlar[k].name == "PickupPistol01Clip")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().Shotgunshell);
                }
                else if (silahlar[k].name == "PickupAssaultRifle01Clip")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().Shotgunshell);
                }
                else if (silahlar[k].name == "kask" || silahlar[k].name == "kasklv2")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().kask);
                }
                else if (silahlar[k].name == "SniperPickup")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().sniper);
                }
                else if (silahlar[k].name == "cantalv1" || silahlar[k].name == "cantalv2")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().canta);
                }
                else if (silahlar[k].name == "HealthKit")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().healthKit);
                }

                else if (silahlar[k].name == "maske")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().maske);
                }

                else if (silahlar[k].name == "celikmaske")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().celikMaske);
                }

                else if (silahlar[k].name == "kolluk")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().kolluk);
                }

                else if (silahlar[k].name == "eldiven")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().eldiven);
                }
                else if (silahlar[k].name == "omuzluk")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().omuzluk);
                }
                else if (silahlar[k].name == "celikyelek")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().celikYelek);
                }
                else if (silahlar[k].name == "atlet")
                {
                    resmiAyarla(k, transform.parent.GetComponent<Spritelar>().atlet);
                }



            }
        }

    }
    /// <summary>
    /// Removes null entries while keeping order: [A, destroyed, B] becomes [A, B]. Unity's
    /// overloaded null test also treats destroyed objects as null.
    /// </summary>
    public void ListDuzenle()
    {
        tempList.Clear();
        for (int j = 0; j < silahlar.Count; j++)
        {
            if (silahlar[j] != null)
            {
                tempList.Add(silahlar[j]);
            }
        }

        silahlar.Clear();

        for (int j = 0; j < tempList.Count; j++)
        {
            silahlar.Add(tempList[j]);
        }
    }
    public void posizyonYenile()
    {/// <summary>
     /// silahlardan birini aldiktan sonra menu icindeki kutularin yenilenmesi bazi kutularin yok edilip digerlerinin yerinin degistirilmesi
     /// </summary>
        int k = 0;
        // k counts the rows placed and sets each offset; z counts the slots that stayed visible.
        int z = 0;
        SilahlariAc();
        for (int i = 0; i < silahresimleri.Length; i++)
        {
            // Slots flagged _tiklandi in SilahiAl keep their current position and are not counted.
            if (!silahresimleri[i].GetComponent<SilahiAl>()._tiklandi)
            {
                if (silahresimleri[i].activeSelf)
                {
                    k++;
                    z++;
                    RectTransform silahresmirect;
                    silahresmirect = silahresimleri[i].GetComponent<RectTransform>();
                    // New y is the first slot's y + h − h·k, so the first placed slot sits on the
                    // first slot's row and each later one a row lower. With h = 40 and a base of
                    // 0, the rows are 0, −40 and −80.
                    silahresmirect.localPosition = new Vector3(silahresmirect.localPosition.x, silahresimleri[0].GetComponent<RectTransform>().localPosition.y + silahresmirect.rect.height - silahresmirect.rect.height * k, silahresmirect.localPosition.z);
                }
            }

        }
        // When no unclicked slot is visible, the panel deactivates itself, which also runs
        // OnDisable.
        if (z == 0)
        {
            gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Leaves every slot hidden and the list empty, so the next opening is built only from what is
    /// added to silahlar afterwards.
    /// </summary>
    private void OnDisable()
    {
        for (int i = 0; i < silahresimleri.Length; i++)
        {
            silahresimleri[i].SetActive(false);
            silahlar.Clear();
        }
    }
}
