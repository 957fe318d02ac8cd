using UnityEngine;

/// <summary>
/// A manager reached through its static instance: the T in the scene, else a new GameObject holding a new T.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T _instance ;

	public static T instance {
		get {
			if( !_instance ){
				_instance = FindObjectOfType<T>();
				if( !_instance ){
					_instance = new GameObject( typeof( T ).Name ).AddComponent<T>();
				}
			}
			return _instance ;
		}
	}
}
