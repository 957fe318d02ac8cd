using UnityEngine;

public class Chronometer {

	public float startTime ;

	/// <summary>
	/// Restarts from now.
	/// </summary>
	public void Reload(){
		startTime = Time.time ;
	}
}
