/*
 * Handles drag-to-look the same way as Yonlendirme, but without mouse mode or aim assist. Pointer
 * events on UI_Element set pos and basla, and Update writes the dead-zoned, smoothed change in pos
 * to the player's vertical and horizontal look fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class Yonlendirme_Button : MonoBehaviour {


	public Vector2 pos;
	float fingerStartTime = 0;
	Vector2 fingerStartPos = Vector2.zero;
	List<Vector2> posisyonlar= new List<Vector2>();
	GameObject  myPlayer;
	public Graphic UI_Element;
	public float JoystickValueHorizontal;
	public float JoystickValueVertical;
	Vector2 oldPos;
	public Vector2 deltaPos;
	Vector2 lastPos;
	int num;
	public bool sniperZoomda=false;
	/// <summary>
	/// Private here, so only this component's own pointer events start and stop the look.
	/// </summary>
	bool basla=false;

	void  Awake  (){

	}

	void Start()
	{
		InitEventsSystem();
	}


	/// <summary>
	/// Adds the trigger only when it is missing and appends PointerDown, Drag and PointerUp
	/// entries; calling this again would register them a second time.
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
		// Nothing is written while no finger is down, so the zeroed values from BirakmaEvent stay
		// in place.
		if(basla==true){
			deltaPos=pos-oldPos;
			oldPos=pos;

			// Dead zone drops jitter of 0.02 pixels or less on each axis.
			if(Mathf.Abs(deltaPos.x)<=0.02f){deltaPos.x=0;}
			if(Mathf.Abs(deltaPos.y)<=0.02f){deltaPos.y=0;}
			// Divisor 6 normally and 30 when zoomed; with t = deltaTime*20 the value closes about
			// a third of the gap per frame at 60 fps.
			if (sniperZoomda==false) {
				CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().vertical=Mathf.Lerp(CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().vertical,deltaPos.x/6	,Time.deltaTime*20);
				CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().horizontal=Mathf.Lerp(CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().horizontal,deltaPos.y/6,Time.deltaTime*20);
			} else {
				CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().vertical=Mathf.Lerp(CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().vertical,deltaPos.x/30	,Time.deltaTime*20);
				CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().horizontal=Mathf.Lerp(CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().horizontal,deltaPos.y/30,Time.deltaTime*20);
			}
		}
	}


	public void BasmaEvent(BaseEventData eventData)
	{

		basla=true;
		pos=((PointerEventData)eventData).position;

		// Starting oldPos at the press point keeps the first frame's delta at zero.
		oldPos=pos;
	}

	public void SurumeEvent(BaseEventData eventData)
	{
		pos=((PointerEventData)eventData).position;
	}

	/// <summary>
	/// Zeroing both fields on release stops the look at once; this needs
	/// CanvasPosSifirla.rootObjePlayer to be set.
	/// </summary>
	public void BirakmaEvent(BaseEventData eventData)
	{

		basla=false;
		oldPos=pos;
		CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().vertical=0;
		CanvasPosSifirla.rootObjePlayer.GetComponent<vp_FPInput>().horizontal=0;

	}



}
