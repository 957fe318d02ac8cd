using UnityEngine;



/// <summary>
/// Main AdsController.
/// This class manage the sequence of redirecting the user to show an Ad
/// </summary>
public class CustomAdsController : MonoBehaviour, IAds  {

	private string TAG = "CustomAdsController" ;

	public GameObject pnInterstitialPurchase ;

	/// <summary>
	/// Parent for spawned pop-ups: the UICamera object under the first UIRoot. It throws when no
	/// UIRoot exists.
	/// </summary>
	GameObject currentUIRoot { get {return UIRoot.list[0].GetComponentInChildren<UICamera>().gameObject;} }


	/// <summary>
	/// Nothing to preload, since pop-ups are built from a prefab on demand.
	/// </summary>
	public void Init(){
	   
    }

	/// <summary>
    /// Loads the ad video.
    /// </summary>
    public 	 void LoadAdVideo( DoSomethingOnCloseAds doSomethingOnCloseAds ){

    	ShowAdVideo(doSomethingOnCloseAds);

    }

    /// <summary>
    /// Shows the video.
    /// </summary>
    public 	 void ShowAdVideo( DoSomethingOnCloseAds doSomethingOnCloseAds  ){

    	// When neither holds, no pop-up is created and the callback never runs.
    	if( AdsPlayerManager.instance.haveIntersticialAIM || ManagerAds.debugFlagToShowAds ){
    		Logger.Log( TAG , "Loading incentive video.." );
    		// The prefab may carry either pop-up component. Each one present receives the close
    		// callback.
    		GameObject go = NGUITools.AddChild( currentUIRoot , pnInterstitialPurchase );
    		if( go.GetComponent<GUIWdCustomAds>() ){
    			go.GetComponent<GUIWdCustomAds>().Init( doSomethingOnCloseAds );
    		}
    		if( go.GetComponent<GUIPnPopUpOffer>() ){
    			go.GetComponent<GUIPnPopUpOffer>().Init( doSomethingOnCloseAds );
    		}
		} else {
			Logger.Log( TAG , "User don't have video.." );
		}

    }

    /// <summary>
    /// Loads the ad video with post process.
    /// </summary>
    public void LoadAdVideoWithPostProcess( DoSomethingOnCloseAds doSomethingOnCloseAds ){
    	ShowAdVideoWithPostProcess( doSomethingOnCloseAds );
    }

    /// <summary>
    /// Shows the ad video with post process.
    /// </summary>
    public void ShowAdVideoWithPostProcess( DoSomethingOnCloseAds doSomethingOnCloseAds ){
    	// Unlike ShowAdVideo, this path is not gated on the player's ad settings.
    	Logger.Log( TAG , "Loading incentive video.." );
    	GameObject go = NGUITools.AddChild( currentUIRoot , pnInterstitialPurchase );
    	if( go.GetComponent<GUIWdCustomAds>() ){
    		go.GetComponent<GUIWdCustomAds>().Init( doSomethingOnCloseAds );
    	}
    	if( go.GetComponent<GUIPnPopUpOffer>() ){
    			go.GetComponent<GUIPnPopUpOffer>().Init( doSomethingOnCloseAds );
    	}
    }
}
