/*
 * Removes the first component other than Transform or RectTransform from the rootObj held by the
 * root's CanvasPosSifirla.
 */
using UnityEngine;

public class ADAMKODLARIKAPAMATEST : MonoBehaviour {
    public void KapamaTest()
    {        
        Component[] componentList = transform.root.GetComponent<CanvasPosSifirla>().rootObj.GetComponents<Component>();
        foreach (Component i in componentList)
        {            
            if(!i.GetType().Equals(typeof(Transform)) && !i.GetType().Equals(typeof(RectTransform)))
            {
                Destroy(i);
                // Stopping here means each call removes at most one component.
                break;
            }

        }
    }
}
