/*
 * Turns drags on a UI element into look input on the player's vp_FPInput vertical and horizontal
 * fields. When that input has PC mode on, the mouse is used instead. Pointer events from the
 * EventTrigger set pos and basla, and Update turns each frame's change in pos into a smoothed look
 * value. While the player fires unzoomed on touch, Update picks a nearby player and
 * HedefYardimFunc nudges the look toward it, using two centered screen rectangles that OnGUI
 * recomputes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;


public class Yonlendirme : MonoBehaviour {

    public Vector2 pos;
	float fingerStartTime = 0;
	Vector2 fingerStartPos = Vector2.zero;
	List<Vector2> posisyonlar= new List<Vector2>();
	GameObject  myPlayer;
	public Graphic UI_Element;
	public Image HedefYardim;
	public float JoystickValueHorizontal;
	public float JoystickValueVertical;
	Vector2 oldPos;
	public Vector2 deltaPos;
	Vector2 lastPos;
	int num;
	/// <summary>
	/// When true, drag deltas are divided by 30 instead of 6, so a 12 pixel move targets 0.4
	/// instead of 2.
	/// </summary>
	public bool sniperZoomda=false;
	public Camera oyunKamera;
	GameObject[] playerlar;
	public GameObject yonlendirme2;
	GameObject currentPlayer;
	/// <summary>
	/// True while the current target sits in the large rectangle; it keeps the same currentPlayer
	/// across frames instead of rescanning from the first player.
	/// </summary>
	bool hedefsecildi =false;

	float width;
	float height;
	/// <summary>
	/// Large centered rectangle, 20% of screen width by 40% of height, where assist acts.
	/// </summary>
	Rect yardimci;
	public Texture BoxTexture;
	float width2;
	float height2;
	/// <summary>
	/// Small centered rectangle, 2% by 4% of the screen; a target inside it counts as centered and
	/// assist stops pushing.
	/// </summary>
	Rect yardimci2;
	public Texture BoxTexture2;
	bool birkez =true;
	public bool basla=false;

	void  Awake  (){


	}

	void Start()
	{
        InitEventsSystem();
	}


    /// <summary>
    /// Reuses or adds an EventTrigger on UI_Element and appends three entries, so only presses that
    /// start on that element drive the look; calling it again would register duplicate handlers.
    /// </summary>
    private void InitEventsSystem()
	{
        EventTrigger trigger = UI_Element.gameObject.GetComponent<EventTrigger>();
		if (trigger == null)
		{
			trigger = UI_Element.gameObject.AddComponent<EventTrigger>();
		}
		if (trigger.triggers == null)
		{
			trigger.triggers = new List<EventTrigger.Entry>();
		}

        EventTrigger.Entry entry = new EventTrigger.Entry();
        EventTrigger.TriggerEvent triggerEvent = new EventTrigger.TriggerEvent();
		UnityEngine.Events.UnityAction<BaseEventData> myAction = BasmaEvent;
		triggerEvent.AddListener(myAction);

        entry.eventID = EventTriggerType.PointerDown;
		entry.callback = triggerEvent;
		trigger.triggers.Add(entry);



		entry = new EventTrigger.Entry();
		triggerEvent = new EventTrigger.TriggerEvent();
		myAction = SurumeEvent;
		triggerEvent.AddListener(myAction);

		entry.eventID = EventTriggerType.Drag;
		entry.callback = triggerEvent;
		trigger.triggers.Add(entry);



		entry = new EventTrigger.Entry();
		triggerEvent = new EventTrigger.TriggerEvent();
		myAction = BirakmaEvent;
		triggerEvent.AddListener(myAction);

		entry.eventID = EventTriggerType.PointerUp;
		entry.callback = triggerEvent;
		trigger.triggers.Add(entry);



	}



	void Update () {
		if(CanvasPosSifirla.rootObjePlayer){
			if(CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().bilgisayar_icin_ac){
				// Mouse mode reads the cursor every frame, with no press needed and no dead zone.
				pos=Input.mousePosition;
                deltaPos=pos-oldPos;
				if (sniperZoomda==false) {
                    // Lerp with t = deltaTime*20 moves a third of the way toward the target per
                    // frame at 60 fps (0.0167*20 ≈ 0.33); at 20 fps or slower t reaches 1 and the
                    // value jumps straight to the target.
                    CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().vertical = Mathf.Lerp (CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().vertical, deltaPos.x / 6	, Time.deltaTime * 20);
                    CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().horizontal = Mathf.Lerp (CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().horizontal, deltaPos.y / 6, Time.deltaTime * 20);
				}
				else {
                    CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().vertical = Mathf.Lerp (CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().vertical, deltaPos.x / 30, Time.deltaTime * 20);
                    CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().horizontal = Mathf.Lerp (CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().horizontal, deltaPos.y / 30, Time.deltaTime * 20);
				}
                oldPos=pos;
			}
			else {

			// pos changes only in the pointer handlers, so a still finger gives a zero delta and
			// the Lerp decays the look value toward zero.
			if(basla==true){
                    deltaPos=pos-oldPos;
                    oldPos=pos;

                    // Dead zone drops jitter of 0.02 pixels or less.
                    if(Mathf.Abs(deltaPos.x)<=0.02f){deltaPos.x=0;}
                    if(Mathf.Abs(deltaPos.y)<=0.02f){deltaPos.y=0;}
				if (sniperZoomda==false) {
                        CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().vertical = Mathf.Lerp (CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().vertical, deltaPos.x / 6	, Time.deltaTime * 20);
                        CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().horizontal = Mathf.Lerp (CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().horizontal, deltaPos.y / 6, Time.deltaTime * 20);
				} 
				else {
                        CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().vertical = Mathf.Lerp (CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().vertical, deltaPos.x / 30, Time.deltaTime * 20);
                        CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().horizontal = Mathf.Lerp (CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().horizontal, deltaPos.y / 30, Time.deltaTime * 20);
				}
		    } // basla true  olduktan sonra


            // Aim assist runs only on touch, unzoomed, while the player is firing.
            if(CanvasPosSifirla.rootObjePlayer &&  sniperZoomda==false && CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput> ().atesEdiyor){
                // With no target yet, each index becomes currentPlayer in turn; otherwise the kept
                // target is checked again, and if it was destroyed the flag clears so the scan
                // moves on.
                for (int i = 0; i < CanvasPosSifirla.mySelf.GetComponent<Oyuniciskor> ().YapayVeOriginalPlayerlar.Count; i++) {
                    if (hedefsecildi == false) {
                        currentPlayer = CanvasPosSifirla.mySelf.GetComponent<Oyuniciskor> ().YapayVeOriginalPlayerlar [i];
                    } else if (! currentPlayer) {
                        hedefsecildi = false;
                    }

                    if (currentPlayer != null) {
                        float distance = Vector3.Distance (CanvasPosSifirla.rootObjePlayer.transform.position, currentPlayer.transform.position);
                        // A candidate needs at least two children and must be within 15 units;
                        // child 0 is the point aimed at, and the loop stops once one lands in the
                        // large rectangle.
                        if (currentPlayer.transform.childCount >= 2 && distance <= 15) {
                            HedefYardimFunc (currentPlayer.transform.GetChild (0));
                            if (hedefsecildi) break;
                        }
                    }
                }
			}
			} // bilgisayar kontrolu acik degilken

		} // CanvasPosSifirla.rootObjePlayer.....


	} // update

	/// <summary>
	/// Rebuilds both rectangles on every GUI event so they follow the screen size; until this first
	/// runs they are empty, Contains returns false and no target is picked.
	/// </summary>
	void OnGUI()
	{
		RectTanimla();
		RectTanimla2();
	}
	
	void RectTanimla() {

		
		width=0.2f;
		height=0.4f;

		// On 1920x1080 this gives x 768, y 324, 384 wide and 432 high, centered at (960, 540).
		yardimci.x = ((Screen.width * (1-width)) / 2);
		yardimci.y = ((Screen.height * (1-height)) / 2);
		yardimci.width = (Screen.width * width);
		yardimci.height = (Screen.height * height);	
	}

	void RectTanimla2() {
		
        width2=0.02f;
		height2=0.04f;

		// On 1920x1080 this gives x 940.8, y 518.4, 38.4 wide and 43.2 high.
		yardimci2.x = ((Screen.width * (1-width2)) / 2);
		yardimci2.y = ((Screen.height * (1-height2)) / 2);
		yardimci2.width = (Screen.width * width2);
		yardimci2.height = (Screen.height * height2);	
	}


	void HedefYardimFunc(Transform hedef){

		// Skips missing targets and the local player's own transform.
		if(hedef==null ||  hedef==CanvasPosSifirla.rootObjePlayer.transform) {
			return;
		}


		Transform ancor = transform.root.GetComponent<CanvasPosSifirla>().rootObj.transform;
        Vector3 dirToTarget = (hedef.transform.position- ancor.transform.position).normalized;
        // A negative dot means the target is behind rootObj's forward direction, where screen
        // projection would still give a position, so it is skipped.
        float dot= Vector3.Dot (ancor.transform.forward.normalized, dirToTarget);

		if (dot<0) {
             return;
		}

        // Projects a point 1.3 units above the target's pivot, then shifts it left by the small
        // rectangle's width before testing.
        Vector2 vpos = oyunKamera.WorldToScreenPoint(new Vector3(hedef.position.x,hedef.position.y+1.3f,hedef.position.z));
            vpos=new Vector2(vpos.x-yardimci2.width,vpos.y);


		if (yardimci.Contains(vpos)) {
			hedefsecildi=true;
		} else {
			hedefsecildi=false;
		}

		// The push grows with the pixel offset: on 1920x1080, a target at x 860 is 100 pixels left
		// of center, so vertical drops by 100*0.0167*0.2 ≈ 0.33 in a 60 fps frame.
		if (yardimci.Contains(vpos)==true) {  // yardimci rectangle iceri girdiyse
			if (yardimci2.Contains(vpos)==false) {  // taranan alan eliyle ortalanmadiysa
                if (vpos.x<yardimci.center.x) {  // target sola dogruysa ve ortalanmadiysa
                    CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().vertical-=Mathf.Abs(yardimci.center.x-vpos.x)*Time.deltaTime*0.2f;
                } else if  (vpos.x>yardimci.center.x) {  // target sağa dogruysa ve ortalanmadiysa
                    CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().vertical+=Mathf.Abs(yardimci.center.x-vpos.x)*Time.deltaTime*0.2f;
                }else if (vpos.x==yardimci.center.x) {  // target eksende tamamen ortalandiysa
                    CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().vertical=0;
                }

                if (vpos.y<yardimci.center.y) {  // target dusuyorsa ve ortalanmadiysa
                    CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().horizontal-=Mathf.Abs(yardimci.center.y-vpos.y)*Time.deltaTime*0.2f;
                } else if  (vpos.y>yardimci.center.y) {  // target yukariyorsa ve ortalanmadiysa
                    CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().horizontal+=Mathf.Abs(yardimci.center.y-vpos.y)*Time.deltaTime*0.2f;
                } else if (vpos.y==yardimci.center.y) {  // target eksende tamamen ortalandiysa
                    CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().horizontal=0;
                }
                } else {
				// Centered target: look input is zeroed only while no finger is down, so an active
				// drag is not overridden.
				if(basla==false){
                    CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().vertical = 0;
                    CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().horizontal = 0;
				}
			}
		} else {
			// Same rule when the target is outside the large rectangle.
			if(basla==false){
                CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().vertical=0;
                CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().horizontal=0;
			}
		}




	}


	/// <summary>
	/// Seeding oldPos with the press point makes the first delta zero, so the view does not jump to
	/// where the finger landed.
	/// </summary>
	public void BasmaEvent(BaseEventData eventData)
	{
		basla=true;
        pos=((PointerEventData)eventData).position;
		oldPos=pos;
	}

	public void SurumeEvent(BaseEventData eventData)
	{
        pos=((PointerEventData)eventData).position;
	}

	/// <summary>
	/// Release zeroes both look values so the view stops at once instead of easing down.
	/// </summary>
	public void BirakmaEvent(BaseEventData eventData)
	{
		basla=false;
		oldPos=pos;
        CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().vertical = 0;
        CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().horizontal = 0;
	}



}
