/*
 * Turns the attached Light on only when the saved lightweight level is zero.
 */
using UnityEngine;

public class AttachLightToGameWight : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(DataManager.LoadData2.GameLightweightLv == 0){
			//強いスペックの端末等なら影を表示
			GetComponent<Light>().enabled=true;
		}else{
			GetComponent<Light>().enabled=false;
		}
	}
	

}
