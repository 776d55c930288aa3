using UnityEngine;

public class AttachRoom8Blender2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Level 0 keeps the scene's material; other levels swap in a lighter mobile shader.
		if(DataManager.LoadData2.GameLightweightLv == 0){
			//最高レベルだった場合以降の設定に従う
		}else{
			//最高レベルではない場合
			GetComponent<Renderer>().material.shader=Shader.Find("Mobile/Bumped Diffuse");
		}
	}

}
