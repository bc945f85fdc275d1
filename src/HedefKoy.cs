/*
 * Moves the object tagged "Nokta" to the world point under a press on the map graphic. Start finds
 * that object and the "BigMapCam" camera by tag, then registers BasmaEvent as a PointerDown
 * listener on the map's EventTrigger. BasmaEvent converts each press into world space through that
 * camera.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HedefKoy : MonoBehaviour
{
	private GameObject kamera;
	private GameObject nokta;

	public Graphic map;
	public GameObject yonlendirme;

	// Use this for initialization
	void Start()
	{
		nokta = GameObject.FindGameObjectWithTag("Nokta");
		kamera = GameObject.FindGameObjectWithTag("BigMapCam");

		EventTrigger trigger = map.gameObject.GetComponent<EventTrigger>();
		// Reuses an existing EventTrigger so listeners already set on the map are kept, and
		// creates the list if it is missing, so Add below always has a target.
		if (trigger == null)
		{
			trigger = map.gameObject.AddComponent<EventTrigger>();
		}
		if (trigger.triggers == null)
		{
			trigger.triggers = new List<EventTrigger.Entry>();
		}

		EventTrigger.Entry entry = new EventTrigger.Entry();
		EventTrigger.TriggerEvent callback = new EventTrigger.TriggerEvent();
		UnityEngine.Events.UnityAction<BaseEventData> call = new UnityEngine.Events.UnityAction<BaseEventData>(BasmaEvent);
		callback.AddListener(call);
		entry.eventID = EventTriggerType.PointerDown;
		entry.callback = callback;
		trigger.triggers.Add(entry);
	}

	public void BasmaEvent(BaseEventData eventData)
	{
		Vector2 basilanNokta = ((PointerEventData)eventData).position;
		// The offset between the yonlendirme image and the map is subtracted from the press. For
		// example, a press at (500,300) with an offset of (100,50) becomes screen point (400,250).
		Vector2 merkezlemeKaydirma = yonlendirme.GetComponent<Image>().GetComponent<RectTransform>().position - map.GetComponent<RectTransform>().position;
		// The z of 10 is the distance in front of the camera at which ScreenToWorldPoint places
		// the point.
		Vector3 yeni = new Vector3(basilanNokta.x - merkezlemeKaydirma.x, basilanNokta.y - merkezlemeKaydirma.y, 10.0f);
		nokta.transform.position = kamera.GetComponent<Camera>().ScreenToWorldPoint(yeni);
	}
}
