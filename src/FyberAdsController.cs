using UnityEngine;


/// <summary>
/// Main AdsController.
/// This class manage the sequence of redirecting the user to show an Ad
/// </summary>
public class FyberAdsController : MonoBehaviour {

	/// <summary>
	/// Holds fields only. It has no methods and does not implement IAds.
	/// </summary>
	public	 string  appId 			= string.Empty ;
	public   string  securityToken  = string.Empty ;

	private bool initialize = false;

	private string userId ;

	public DoSomethingOnCloseAds lastDoSomethingOnCloseAdsVideoRewarded ;
	public DoSomethingOnCloseAds lastDoSomethingOnCloseAdsVideo ; 

	private string TAG = "FyberAdsController" ;
	
}
