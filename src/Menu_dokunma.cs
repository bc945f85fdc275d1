/*
 * Handles pointer-up on its object by storing the release position in pos and logging the name;
 * drag events are received and ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Menu_dokunma : MonoBehaviour, IPointerUpHandler, IDragHandler {
private Vector2 pos;

	public GameObject adam;
	void Start () {
	
	}
	
public void OnPointerUp(PointerEventData pointerEventData)
	{pos= pointerEventData.position;

		Debug.Log(this.name + " Game Object Clicked!");
	}
	
	
	
	public void OnDrag(PointerEventData eventData)
	 {
			
		  			 
	 }
	 
}
