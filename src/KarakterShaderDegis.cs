/*
 * Swaps the materials on the active MeshRenderer and SkinnedMeshRenderer components of this object
 * and its children between two inspector-assigned sets, G2_ and G3_, each time the component is
 * enabled. OnEnable reads the saved KarakterShader preference and calls BumpDiffuseYap for 0,
 * which replaces G3 materials with their G2 pair, or SpecularYap for 1, which goes the other way.
 * Both methods rebuild each renderer's material list from its first two shared slots only,
 * matching each slot against a fixed chain of fields and adding the paired field, then assign the
 * new array to the renderer's materials. The weapon and Kask fields serve MeshRenderers, while the
 * dovme, LocalDefaul and Soldier fields serve SkinnedMeshRenderers.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// The mapping methods pair each G2_ field with the G3_ field of the same suffix and compare by
/// object identity, so a renderer slot converts only if it holds the exact asset assigned here, not
/// another material with the same name or shader.
/// </summary>
public class KarakterShaderDegis : MonoBehaviour
{
    /// <summary>
    /// GLES 2 set: BumpDiffuseYap writes these as targets and SpecularYap looks for them as
    /// sources.
    /// </summary>
    [Header("GLES_2 MATERIALLERI")]
    public Material G2_dovme1;
    public Material G2_dovme2;
    public Material G2_dovme3;
    public Material G2_dovme4;
    public Material G2_dovme5;
    public Material G2_dovme6;
    public Material G2_dovme7;
    public Material G2_dovme8;
    public Material G2_dovme9;
    /// <summary>
    /// LocalDefaul and the Soldier fields sit in the same chains as the dovme fields, so they apply
    /// to SkinnedMeshRenderer slots only.
    /// </summary>
    public Material G2_LocalDefaul;
    public Material G2_Soldier2Text;
    public Material G2_Soldier3Text;
    public Material G2_Soldier4Text;

    /// <summary>
    /// Weapon and Kask materials, compared only against MeshRenderer slots.
    /// </summary>
    public Material G2_pistolmat;
    public Material G2_Assoultmat;
    public Material G2_Shotgunmat;
    public Material G2_Grenademat;
    public Material G2_Snipermat;
    public Material G2_Kaskmat;


    /// <summary>
    /// GLES 3 set, mirroring the G2 fields one to one; BumpDiffuseYap reads these as sources and
    /// SpecularYap writes them as targets.
    /// </summary>
    [Header("GLES_3 MATERIALLERI")]
    public Material G3_dovme1;
    public Material G3_dovme2;
    public Material G3_dovme3;
    public Material G3_dovme4;
    public Material G3_dovme5;
    public Material G3_dovme6;
    public Material G3_dovme7;
    public Material G3_dovme8;
    public Material G3_dovme9;
    public Material G3_LocalDefaul;
    public Material G3_Soldier2Text;
    public Material G3_Soldier3Text;
    public Material G3_Soldier4Text;

    public Material G3_pistolmat;
    public Material G3_Assoultmat;
    public Material G3_Shotgunmat;
    public Material G3_Grenademat;
    public Material G3_Snipermat;
    public Material G3_Kaskmat;


    /// <summary>
    /// Runs on every enable, not only the first, so disabling and re-enabling the object converts
    /// again against whatever materials the renderers hold at that moment.
    /// </summary>
    void OnEnable()
    {
        // GetInt returns 0 when the key has never been saved, so without a stored value the
        // BumpDiffuseYap path runs; any value other than 0 or 1 leaves every material untouched.
        if (PlayerPrefs.GetInt("KarakterShader") == 0)
        {
            // Expects the renderers to currently hold G3 materials; slots holding anything else
            // contribute nothing to the rebuilt list.
            BumpDiffuseYap();
        }
        else if (PlayerPrefs.GetInt("KarakterShader") == 1)
        {
            // Expects the renderers to currently hold G2 materials, the reverse of the branch
            // above.
            SpecularYap();
        }
    }

    /// <summary>
    /// Converts G3 materials to G2 ones. For each renderer it builds a new list from slots 0 and 1:
    /// a slot whose material equals a listed G3 field contributes its G2 pair, any other material
    /// contributes nothing. Example: a MeshRenderer with [G3_Snipermat, G3_Kaskmat] ends with
    /// [G2_Snipermat, G2_Kaskmat]; one with [G3_Snipermat, a material not listed here] ends with
    /// just [G2_Snipermat].
    /// </summary>
    void BumpDiffuseYap()
    {
        // GetComponentsInChildren without arguments includes this object's own renderers and skips
        // inactive children, so renderers under inactive children keep their materials.
        MeshRenderer[] MR = GetComponentsInChildren<MeshRenderer>();
        SkinnedMeshRenderer[] SMR = GetComponentsInChildren<SkinnedMeshRenderer>();

        // MeshRenderers are checked only against the weapon and Kask fields, so a MeshRenderer
        // holding a dovme material gets no entry for that slot.
        for (int x = 0; x < MR.Length; x++)
        {
            Debug.Log("Obje Materialleri " + MR[x].name);
            // A fresh list per renderer; entries follow slot order, so slot 0's pair always lands
            // before slot 1's.
            List<Material> Newmats = new List<Material>();
                // Slot 0 is read without a length check, so this path relies on each MeshRenderer
                // having at least one material. The else-if chain stops at the first field that
                // equals the material, so if two fields hold the same asset the earlier one in
                // this order decides the result.
                if (MR[x].sharedMaterials[0] == G3_pistolmat)
                {
                    // Each branch adds exactly one material, so slot 0 contributes at most one
                    // entry.
                    Newmats.Add(G2_pistolmat);

                }
                else if (MR[x].sharedMaterials[0] == G3_Assoultmat)
                {
                    Newmats.Add(G2_Assoultmat);
                }
                else if (MR[x].sharedMaterials[0] == G3_Shotgunmat)
                {
                    Newmats.Add(G2_Shotgunmat);
                }
                else if (MR[x].sharedMaterials[0] == G3_Grenademat)
                {
                    Newmats.Add(G2_Grenademat);
                }
                else if (MR[x].sharedMaterials[0] == G3_Snipermat)
                {
                    Newmats.Add(G2_Snipermat);
                }
                else if (MR[x].sharedMaterials[0] == G3_Kaskmat)
                {
                    Newmats.Add(G2_Kaskmat);
                }



            // Same mapping for the second slot, read only when the renderer has one.
            if (MR[x].sharedMaterials.ElementAtOrDefault(1) != null)
            {
                // ElementAtOrDefault also yields null when slot 1 exists but is empty, so that
                // case skips these comparisons as well and the list keeps only slot 0's result.
                if (MR[x].sharedMaterials[1] == G3_pistolmat)
                {
                    Newmats.Add(G2_pistolmat);

                }
                else if (MR[x].sharedMaterials[1] == G3_Assoultmat)
                {
                    Newmats.Add(G2_Assoultmat);
                }
                else if (MR[x].sharedMaterials[1] == G3_Shotgunmat)
                {
                    Newmats.Add(G2_Shotgunmat);
                }
                else if (MR[x].sharedMaterials[1] == G3_Grenademat)
                {
                    Newmats.Add(G2_Grenademat);
                }
                else if (MR[x].sharedMaterials[1] == G3_Snipermat)
                {
                    Newmats.Add(G2_Snipermat);
                }
                else if (MR[x].sharedMaterials[1] == G3_Kaskmat)
                {
                    Newmats.Add(G2_Kaskmat);
                }


                
            }
            // Replaces the whole material array, so its length becomes Newmats.Count, between 0
            // and 2; unmatched slots are removed rather than kept, and a third or later slot is
            // never carried over.
            MR[x].materials = Newmats.ToArray();
        }

        // SkinnedMeshRenderers are checked only against the dovme, LocalDefaul and Soldier fields.
        for (int x = 0; x < SMR.Length; x++)
        {
            Debug.Log("Karakter Materialleri " + SMR[x].name);
            // Separate list per skinned renderer, built the same way as for MeshRenderers.
            List<Material> Newmats = new List<Material>();
                
                // Slot 0 is again read without a length check. Example: [G3_dovme4,
                // G3_LocalDefaul] becomes [G2_dovme4, G2_LocalDefaul].
                if (SMR[x].sharedMaterials[0] == G3_dovme1)
                {
                    Newmats.Add(G2_dovme1);
                    // Logs a marker line for each converted slot; it has no effect on the result.
                    Debug.Log("*****************************************************************************************************");
                }
                else if (SMR[x].sharedMaterials[0] == G3_dovme2)
                {
                    Newmats.Add(G2_dovme2);
                    Debug.Log("*****************************************************************************************************");
                }
                else if (SMR[x].sharedMaterials[0] == G3_dovme3)
                {
                    Newmats.Add(G2_dovme3);
                    Debug.Log("*****************************************************************************************************");

                }
                else if (SMR[x].sharedMaterials[0] == G3_dovme4)
                {
                    Newmats.Add(G2_dovme4);
                    Debug.Log("*****************************************************************************************************");

                }
                else if (SMR[x].sharedMaterials[0] == G3_dovme5)
                {
                    Newmats.Add(G2_dovme5);
                    Debug.Log("*****************************************************************************************************");
                    }
                else if (SMR[x].sharedMaterials[0] == G3_dovme6)
                {
                    Newmats.Add(G2_dovme6);
                    Debug.Log("*****************************************************************************************************");
                }
                else if (SMR[x].sharedMaterials[0] == G3_dovme7)
                {
                    Newmats.Add(G2_dovme7);
                    Debug.Log("*****************************************************************************************************");
                    }
                else if (SMR[x].sharedMaterials[0] == G3_dovme8)
                {
                    Newmats.Add(G2_dovme8);
                    Debug.Log("*****************************************************************************************************");
                    }
                else if (SMR[x].sharedMaterials[0] == G3_dovme9)
                {
                    Newmats.Add(G2_dovme9);
                    Debug.Log("*****************************************************************************************************");

                }
                else if (SMR[x].sharedMaterials[0] == G3_LocalDefaul)
                {
                    Newmats.Add(G2_LocalDefaul);
                    Debug.Log("*****************************************************************************************************");

                }
                else if (SMR[x].sharedMaterials[0] == G3_Soldier2Text)
                {
                    Newmats.Add(G2_Soldier2Text);
                    Debug.Log("*****************************************************************************************************");

                }
                else if (SMR[x].sharedMaterials[0] == G3_Soldier3Text)
                {
                    Newmats.Add(G2_Soldier3Text);
                    Debug.Log("*****************************************************************************************************");

                }
                else if (SMR[x].sharedMaterials[0] == G3_Soldier4Text)
                {
                    Newmats.Add(G2_Soldier4Text);
                    Debug.Log("*****************************************************************************************************");

                }


            // Second slot, same mapping, read only when the renderer has one.
            if (SMR[x].sharedMaterials.ElementAtOrDefault(1) != null)
            {
                // Same chain as slot 0; a slot 1 that matches none of these fields adds nothing.
                if (SMR[x].sharedMaterials[1] == G3_dovme1)
                {
                    Newmats.Add(G2_dovme1);
                    Debug.Log("*****************************************************************************************************");
                }
                else if (SMR[x].sharedMaterials[1] == G3_dovme2)
                {
                    Newmats.Add(G2_dovme2);
                    Debug.Log("*****************************************************************************************************");
                }
                else if (SMR[x].sharedMaterials[1] == G3_dovme3)
                {
                    Newmats.Add(G2_dovme3);
                    Debug.Log("*****************************************************************************************************");

                }
                else if (SMR[x].sharedMaterials[1] == G3_dovme4)
                {
                    Newmats.Add(G2_dovme4);
                    Debug.Log("*****************************************************************************************************");

                }
                else if (SMR[x].sharedMaterials[1] == G3_dovme5)
                {
                    Newmats.Add(G2_dovme5);
                    Debug.Log("*****************************************************************************************************");
                }
                else if (SMR[x].sharedMaterials[1] == G3_dovme6)
                {
                    Newmats.Add(G2_dovme6);
                    Debug.Log("*****************************************************************************************************");
                }
                else if (SMR[x].sharedMaterials[1] == G3_dovme7)
                {
                    Newmats.Add(G2_dovme7);
                    Debug.Log("*****************************************************************************************************");
                }
                else if (SMR[x].sharedMaterials[1] == G3_dovme8)
                {
                    Newmats.Add(G2_dovme8);
                    Debug.Log("*****************************************************************************************************");
                }
                else if (SMR[x].sharedMaterials[1] == G3_dovme9)
                {
                    Newmats.Add(G2_dovme9);
                    Debug.Log("*****************************************************************************************************");

                }
                else if (SMR[x].sharedMaterials[1] == G3_LocalDefaul)
                {
                    Newmats.Add(G2_LocalDefaul);
                    Debug.Log("*****************************************************************************************************");

                }
                else if (SMR[x].sharedMaterials[1] == G3_Soldier2Text)
                {
                    Newmats.Add(G2_Soldier2Text);
                    Debug.Log("*****************************************************************************************************");

                }
                else if (SMR[x].sharedMaterials[1] == G3_Soldier3Text)
                {
                    Newmats.Add(G2_Soldier3Text);
                    Debug.Log("*****************************************************************************************************");

                }
                else if (SMR[x].sharedMaterials[1] == G3_Soldier4Text)
                {
                    Newmats.Add(G2_Soldier4Text);
                    Debug.Log("*****************************************************************************************************");

                }
            }
            // Same whole-array replacement as for MeshRenderers: unmatched slots disappear and
            // slots past index 1 are not kept.
            SMR[x].materials = Newmats.ToArray();
        }
    }




    /// <summary>
    /// Reverse direction: maps G2 materials to their G3 counterparts. It checks each slot
    /// before reading it, so renderers with fewer than two slots are handled.
    /// </summary>
    void SpecularYap()
    {
        // Gathers renderers the same way as BumpDiffuseYap, including this object and only active
        // children.
        MeshRenderer[] MR = GetComponentsInChildren<MeshRenderer>();
        SkinnedMeshRenderer[] SMR = GetComponentsInChildren<SkinnedMeshRenderer>();

        // A MeshRenderer that already holds only G3 or unlisted materials matches nothing here and
        // ends with an empty material array.
        for (int x = 0; x < MR.Length; x++)
        {
            List<Material> Newmats = new List<Material>();
            // Logs the slot count before conversion; output only.
            Debug.Log("---------obbbb---------------------------------------  " + MR[x].sharedMaterials.Length.ToString());
                // Unlike BumpDiffuseYap, slot 0 is guarded, so a renderer with no materials, or
                // with an empty slot 0, skips these comparisons and goes on to slot 1.
                if (MR[x].sharedMaterials.ElementAtOrDefault(0) != null)
                {
                    if (MR[x].sharedMaterials[0] == G2_pistolmat)
                    {
                        Newmats.Add(G3_pistolmat);

                    }
                    else if (MR[x].sharedMaterials[0] == G2_Assoultmat)
                    {
                        Newmats.Add(G3_Assoultmat);
                    }
                    else if (MR[x].sharedMaterials[0] == G2_Shotgunmat)
                    {
                        Newmats.Add(G3_Shotgunmat);
                    }
                    else if (MR[x].sharedMaterials[0] == G2_Grenademat)
                    {
                        Newmats.Add(G3_Grenademat);
                    }
                    else if (MR[x].sharedMaterials[0] == G2_Snipermat)
                    {
                        Newmats.Add(G3_Snipermat);
                        // Logs a marker when a sniper material converts; output only.
                        Debug.Log("888888888888888888888888888888888888888888888888888888888888888888");
                    }
                    else if (MR[x].sharedMaterials[0] == G2_Kaskmat)
                    {
                        Newmats.Add(G3_Kaskmat);
                    }
                }





                // Slot 1 is checked independently of slot 0, so an empty slot 0 followed by
                // G2_Kaskmat still yields [G3_Kaskmat].
                if (MR[x].sharedMaterials.ElementAtOrDefault(1) != null)
                {
                    if (MR[x].sharedMaterials[1] == G2_pistolmat)
                    {
                        Newmats.Add(G3_pistolmat);

                    }
                    else if (MR[x].sharedMaterials[1] == G2_Assoultmat)
                    {
                        Newmats.Add(G3_Assoultmat);
                    }
                    else if (MR[x].sharedMaterials[1] == G2_Shotgunmat)
                    {
                        Newmats.Add(G3_Shotgunmat);
                    }
                    else if (MR[x].sharedMaterials[1] == G2_Grenademat)
                    {
                        Newmats.Add(G3_Grenademat);
                    }
                    else if (MR[x].sharedMaterials[1] == G2_Snipermat)
                    {
                        Newmats.Add(G3_Snipermat);
                        Debug.Log("888888888888888888888888888888888888888888888888888888888888888888");
                    }
                    else if (MR[x].sharedMaterials[1] == G2_Kaskmat)
                    {
                        Newmats.Add(G3_Kaskmat);
                    }
                }
            // Assigns the rebuilt list; for example [G2_pistolmat, G2_Kaskmat] becomes
            // [G3_pistolmat, G3_Kaskmat], while a slot holding any material not listed here is
            // dropped.
            MR[x].materials = Newmats.ToArray();
        }

        // SkinnedMeshRenderers map the dovme, LocalDefaul and Soldier G2 fields back to their G3
        // pairs.
        for (int x = 0; x < SMR.Length; x++)
        {
            List<Material> Newmats = new List<Material>();

            // Logs the slot count and a marker before conversion; neither line changes the
            // materials.
            Debug.Log("---------obbbb---------------------------------------  " + SMR[x].sharedMaterials.Length.ToString());
                Debug.Log("BURADA******************************************");
                // Guarded like the MeshRenderer loop above, so a skinned renderer with no
                // materials ends with an empty array rather than reaching the comparisons.
                if (SMR[x].sharedMaterials.ElementAtOrDefault(0) != null)
                {
                    // G2_dovme1 is the only branch in this chain without a log line; otherwise the
                    // chain mirrors BumpDiffuseYap's in reverse.
                    if (SMR[x].sharedMaterials[0] == G2_dovme1)
                    {
                        Newmats.Add(G3_dovme1);

                    }
                    else if (SMR[x].sharedMaterials[0] == G2_dovme2)
                    {
                        Newmats.Add(G3_dovme2);
                        Debug.Log("*****************************************************************************************************");
                    }
                    else if (SMR[x].sharedMaterials[0] == G2_dovme3)
                    {
                        Newmats.Add(G3_dovme3);
                        Debug.Log("*****************************************************************************************************");

                    }
                    else if (SMR[x].sharedMaterials[0] == G2_dovme4)
                    {
                        Newmats.Add(G3_dovme4);
                        Debug.Log("*****************************************************************************************************");

                    }
                    else if (SMR[x].sharedMaterials[0] == G2_dovme5)
                    {
                        Newmats.Add(G3_dovme5);
                        Debug.Log("*****************************************************************************************************");
                    }
                    else if (SMR[x].sharedMaterials[0] == G2_dovme6)
                    {
                        Newmats.Add(G3_dovme6);
                        Debug.Log("*****************************************************************************************************");
                    }
                    else if (SMR[x].sharedMaterials[0] == G2_dovme7)
                    {
                        Newmats.Add(G3_dovme7);
                        Debug.Log("*****************************************************************************************************");
                    }
                    else if (SMR[x].sharedMaterials[0] == G2_dovme8)
                    {
                        Newmats.Add(G3_dovme8);
                        Debug.Log("*****************************************************************************************************");
                    }
                    else if (SMR[x].sharedMaterials[0] == G2_dovme9)
                    {
                        Newmats.Add(G3_dovme9);
                        Debug.Log("*****************************************************************************************************");

                    }
                    else if (SMR[x].sharedMaterials[0] == G2_LocalDefaul)
                    {
                        Newmats.Add(G3_LocalDefaul);
                        Debug.Log("*****************************************************************************************************");

                    }
                    else if (SMR[x].sharedMaterials[0] == G2_Soldier2Text)
                    {
                        Newmats.Add(G3_Soldier2Text);
                        Debug.Log("*****************************************************************************************************");

                    }
                    else if (SMR[x].sharedMaterials[0] == G2_Soldier3Text)
                    {
                        Newmats.Add(G3_Soldier3Text);
                        Debug.Log("*****************************************************************************************************");

                    }
                    else if (SMR[x].sharedMaterials[0] == G2_Soldier4Text)
                    {
                        Newmats.Add(G3_Soldier4Text);
                        Debug.Log("*****************************************************************************************************");

                    }
                }

                // Slot 1 handling matches slot 0; slots beyond index 1 are never read, so a
                // three-material renderer ends with at most two.
                if (SMR[x].sharedMaterials.ElementAtOrDefault(1) != null)
                {
                    if (SMR[x].sharedMaterials[1] == G2_dovme1)
                    {
                        Newmats.Add(G3_dovme1);

                    }
                    else if (SMR[x].sharedMaterials[1] == G2_dovme2)
                    {
                        Newmats.Add(G3_dovme2);
                        Debug.Log("*****************************************************************************************************");
                    }
                    else if (SMR[x].sharedMaterials[1] == G2_dovme3)
                    {
                        Newmats.Add(G3_dovme3);
                        Debug.Log("*****************************************************************************************************");

                    }
                    else if (SMR[x].sharedMaterials[1] == G2_dovme4)
                    {
                        Newmats.Add(G3_dovme4);
                        Debug.Log("*****************************************************************************************************");

                    }
                    else if (SMR[x].sharedMaterials[1] == G2_dovme5)
                    {
                        Newmats.Add(G3_dovme5);
                        Debug.Log("*****************************************************************************************************");
                    }
                    else if (SMR[x].sharedMaterials[1] == G2_dovme6)
                    {
                        Newmats.Add(G3_dovme6);
                        Debug.Log("*****************************************************************************************************");
                    }
                    else if (SMR[x].sharedMaterials[1] == G2_dovme7)
                    {
                        Newmats.Add(G3_dovme7);
                        Debug.Log("*****************************************************************************************************");
                    }
                    else if (SMR[x].sharedMaterials[1] == G2_dovme8)
                    {
                        Newmats.Add(G3_dovme8);
                        Debug.Log("*****************************************************************************************************");
                    }
                    else if (SMR[x].sharedMaterials[1] == G2_dovme9)
                    {
                        Newmats.Add(G3_dovme9);
                        Debug.Log("*****************************************************************************************************");

                    }
                    else if (SMR[x].sharedMaterials[1] == G2_LocalDefaul)
                    {
                        Newmats.Add(G3_LocalDefaul);
                        Debug.Log("*****************************************************************************************************");

                    }
                    else if (SMR[x].sharedMaterials[1] == G2_Soldier2Text)
                    {
                        Newmats.Add(G3_Soldier2Text);
                        Debug.Log("*****************************************************************************************************");

                    }
                    else if (SMR[x].sharedMaterials[1] == G2_Soldier3Text)
                    {
                        Newmats.Add(G3_Soldier3Text);
                        Debug.Log("*****************************************************************************************************");

                    }
                    else if (SMR[x].sharedMaterials[1] == G2_Soldier4Text)
                    {
                        Newmats.Add(G3_Soldier4Text);
                        Debug.Log("*****************************************************************************************************");

                    }
                }
            // Replaces the whole array; for example [G2_Soldier3Text] becomes [G3_Soldier3Text],
            // while a renderer whose slots match none of these fields is left with no materials.
            SMR[x].materials = Newmats.ToArray();
        }
    }
}
