/*
 * Forwards each touch release on this panel to the MainManager's balloon method.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class BalloonTouchPanel : MonoBehaviour,
	IPointerDownHandler,IPointerUpHandler {
	public MainManager mainManager;
	
	public void OnPointerDown(PointerEventData eventData){}
	
	public void OnPointerUp(PointerEventData eventData){
		
		// Passes no callback and true; throws if mainManager is unassigned.
		mainManager.BalloonMethodWithCallBack(null, true);
	}

	
	
}
