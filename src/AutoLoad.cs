using UnityEngine;

/// <summary>
/// Asks the saved data to load when the scene starts.
/// </summary>
public class AutoLoad : MonoBehaviour {

	public delegate void AutoLoadSignal();
	public static event AutoLoadSignal OnAutoLoadSignal ;

	void Start(){
		if( OnAutoLoadSignal != null ){
			OnAutoLoadSignal();
		}
	}
}
