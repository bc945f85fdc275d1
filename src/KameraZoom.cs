using UnityEngine;

public class KameraZoom : MonoBehaviour
{

	vp_FPPlayerEventHandler m_Player = null; // reference to the player event handler

	bool toggle = true;
	// Use this for initialization
	protected virtual void Awake()
	{

		m_Player = FindObjectOfType<vp_FPPlayerEventHandler>();
	}
	// Update is called once per frame
	void Update()
	{

	}
	public void _kameraZoom()
	{
		if (toggle)
		{
			CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().KameraZoomGir();
		}
		else if (!toggle)
		{
			CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().KameraZoomCik();
		}
		toggle = !toggle;

	}
}
