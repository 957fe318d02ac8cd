using UnityEngine;

/// <summary>
/// The custom ad pop-up: it keeps the follow-up until its close button runs it.
/// </summary>
public class GUIWdCustomAds : MonoBehaviour {

	private DoSomethingOnCloseAds doSomethingOnCloseAds ;

	public void Init( DoSomethingOnCloseAds doSomethingOnCloseAds ){
		this.doSomethingOnCloseAds = doSomethingOnCloseAds ;
	}

	/// <summary>
	/// The close button: runs the follow-up once and removes the pop-up.
	/// </summary>
	public void OnClose(){
		DoSomethingOnCloseAds followUp = doSomethingOnCloseAds ;
		doSomethingOnCloseAds = null ;
		if( followUp != null ){
			followUp();
		}
		Destroy( gameObject );
	}
}
