/*
 * Lazily finds and caches a scene object of type T, exposed through Instance.
 */
using UnityEngine;
/**
シーンにアタッチされているオブジェクトの MonoBehaviour を継承したクラスのシングルトンクラス
*/
public class SingletonMonoBehaviour<T>: MonoBehaviour where T:MonoBehaviour{
	private static T instance;
	public static T Instance{
		get{
			if(instance==null){
				instance=(T)FindObjectOfType(typeof(T));

				// If no object is found, it logs an error and returns null.
				if(instance==null){
					Debug.LogError(typeof(T)+ "is nothing");
				}
			}

			return instance;
		}
	}
}
