/*
 * Loops two blend shapes in opposite directions on the SkinnedMeshRenderer. Update advances t and
 * picks one of four phases, each half of tTarget long, so one full loop lasts 2 × tTarget.
 */
using UnityEngine;

public class AQUAS_BubbleMorph : MonoBehaviour
{
    private float t;
    private float t2;
    [Space(5)]
    [Header("Duration of a full morphing cycle")]
    public float tTarget;

    SkinnedMeshRenderer skinnedMeshRenderer;



    // Use this for initialization
    void Start()
    {
        skinnedMeshRenderer = GetComponent<SkinnedMeshRenderer>();

    }

    // Update is called once per frame
    void Update()
    {
        t += Time.deltaTime;
        t2 += Time.deltaTime;

        // With tTarget 2 at t 0.5, shape 0 is Lerp(0,50,0.5) = 25 and shape 1 is 25; at t 1.5,
        // shape 0 is 75 and shape 1 is 25.
        if (t < tTarget / 2)
        {
            skinnedMeshRenderer.SetBlendShapeWeight(0, Mathf.Lerp(0, 50, t / (tTarget / 2)));
            skinnedMeshRenderer.SetBlendShapeWeight(1, Mathf.Lerp(50, 0, t / (tTarget / 2)));
        }
        else if (t >= tTarget / 2 && t < tTarget)
        {
            skinnedMeshRenderer.SetBlendShapeWeight(0, Mathf.Lerp(50, 100, (t - tTarget / 2) / (tTarget / 2)));
            skinnedMeshRenderer.SetBlendShapeWeight(1, Mathf.Lerp(0, 50, (t - tTarget / 2) / (tTarget / 2)));
        }
        else if (t >= tTarget && t < tTarget * 1.5f)
        {
            skinnedMeshRenderer.SetBlendShapeWeight(0, Mathf.Lerp(100, 50, (t - tTarget) / (tTarget / 2)));
            skinnedMeshRenderer.SetBlendShapeWeight(1, Mathf.Lerp(50, 100, (t - tTarget) / (tTarget / 2)));
        }
        else if (t >= tTarget * 1.5f && t < tTarget * 2f)
        {
            skinnedMeshRenderer.SetBlendShapeWeight(0, Mathf.Lerp(50, 0, (t - tTarget * 1.5f) / (tTarget / 2)));
            skinnedMeshRenderer.SetBlendShapeWeight(1, Mathf.Lerp(100, 50, (t - tTarget * 1.5f) / (tTarget / 2)));
        }
        else
        {
            // Past 2 × tTarget, one frame sets no weights and t restarts from 0, dropping the
            // overshoot; with tTarget of 0 or less every frame lands here, so the weights never
            // change.
            t = 0;
        }
    }
}
