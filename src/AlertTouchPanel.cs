/*
 * Destroys its own game object when a press on it is released.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AlertTouchPanel : MonoBehaviour,
	IPointerDownHandler,IPointerUpHandler {
	
	public void OnPointerDown(PointerEventData eventData){}
	
	public void OnPointerUp(PointerEventData eventData){
		Destroy(gameObject);
	}

	
	
}
