/*
 * Serves Google Mobile Ads interstitials, rewarded videos and a bottom smart banner, and runs the
 * caller's close callbacks once an ad finishes. Init schedules the first load of each ad 10
 * seconds later. The Load methods show a loaded ad or request a new one when none is ready. SDK
 * event handlers only log and raise the must… flags. Update then runs the follow-up work on a
 * later frame: the stored callbacks, the reward animation, a fresh load, or ManagerAds' failure
 * event. Each Request method detaches the old handlers before it attaches new ones, so no handler
 * is attached twice.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;


/// <summary>
/// Main AdsController.
/// This class manage the sequence of redirecting the user to show an Ad
/// </summary>
public class AdmobAdsController : MonoBehaviour, IAds  {

	private bool initialize = false;

	/// <summary>
	/// Callback for the rewarded video. Update runs it after OnAdRewarded fires, so it runs only
	/// when the user earned the reward.
	/// </summary>
	public DoSomethingOnCloseAds lastDoSomethingOnCloseAdsVideoRewarded ;
	/// <summary>
	/// Callback for the interstitial. Update runs it after any interstitial closes, whichever call
	/// stored it.
	/// </summary>
	public DoSomethingOnCloseAds lastDoSomethingOnCloseAdsVideo ; 

	private string TAG = "*** AdmobAdsController *** ";

	//PRODUCTIO ADS ID
	public string BANNER_ID = string.Empty ;
	public string INTERSTITIAL_ID = string.Empty;
	public string REWARDED_ID = string.Empty;

	//ADS
	private  InterstitialAd interstitialAd;
  	private  RewardBasedVideoAd rewardedVideoAd;
  	private BannerView bannerAd;

  	private bool isInitialized = false ;

	/// <summary>
	/// Guards against starting a second rewarded video while one is in progress. It is set when a
	/// video is shown or opens, and cleared on close, on a failed load, or after the reward is
	/// processed in Update.
	/// </summary>
	private bool securityFlag = false ;

  	//BOOLEAN POST PROCESS ADS
  	private bool mustCheckInterstitial = false ;
    private bool mustCheckRewarded 	   = false ;
    private  bool mustRequestRewarded   = false ;
    private bool mustLaunchAdsFailed    = false ;

    /// <summary>
    /// Only detaches handlers. The current ad objects are destroyed in OnDestroy.
    /// </summary>
    void OnDisable(){
    	UnsubscribeInterstitial();
        UnsubscribeRewarded();
        UnsubscribeBanner();
    }

    void OnDestroy(){
    	if(bannerAd != null){
    		bannerAd.Destroy();
    	}
    	if( interstitialAd != null ){
        	interstitialAd.Destroy();
    	}
    }
	


	/// <summary>
	/// Runs only once per instance. Invoke calls the private request methods by name after 10
	/// seconds, so ads are only available after that delay.
	/// </summary>
	public void Init(){
		if( !isInitialized ){
			isInitialized = true ;
			Invoke( "InterstitialRequest" 	, 10 );
			Invoke( "RewardedVideoRequest" 	, 10 );
			Invoke( "BannerRequest" 		, 10 );
		}
	}

	//USER PARAMETERS TO REQUEST ADs LOAD AND SHOW
    
    /// <summary>
    /// Loads the ad banner.
    /// </summary>
    public void LoadAdBanner(){
    	
    	Debug.Log( TAG + "Loading banner.." );

    	// IsBannerAdAvailable only checks that a BannerView exists, not that it loaded. When one
    	// exists, it is shown directly instead of requested again.
    	if( !IsBannerAdAvailable() ) {
        	BannerRequest();
        } else {
        	ShowAdBanner();
        }
    }

    public  void ShowAdBanner(){
        // ManagerAds.showBanner decides whether a banner should be visible. OnAdLoadedBanner also
        // calls this method, so a banner that finishes loading after ManagerAds turned banners off
        // is hidden instead of shown.
        if( ManagerAds.instance.showBanner ){
        	Debug.Log( TAG + "ShowAdBanner" );
        	if( IsBannerAdAvailable() ) {
        		bannerAd.Show();
    		}
        } else {
        	HideAdBanner();
        }

    }

    public void HideAdBanner(){
    	Debug.Log( TAG + "HideAdBanner: " + IsBannerAdAvailable() + ", banner: " + bannerAd );

        if( IsBannerAdAvailable() ) {
        	bannerAd.Hide();
        }

    }

	/// <summary>
    /// Loads the ad video.
    /// </summary>
    public 	 void LoadAdVideo( DoSomethingOnCloseAds doSomethingOnCloseAds ){

    	lastDoSomethingOnCloseAdsVideo = doSomethingOnCloseAds ;
    	
    	// When neither flag is set, nothing happens, although the callback is still stored.
    	if( AdsPlayerManager.instance.haveIntersticialAds || ManagerAds.debugFlagToShowAds ){
    		Debug.Log( TAG + "Loading video.." );
    		if( IsVideoAvailable() ) {
          		ShowAdVideo( doSomethingOnCloseAds );
    		} else {
    			Debug.Log( TAG + "Requesting video.." );
    			// Nothing is shown now. The stored callback runs only when an interstitial later
    			// closes.
    			InterstitialRequest();
    		}
    	}

    }

    /// <summary>
    /// Shows the video.
    /// </summary>
    public 	 void ShowAdVideo( DoSomethingOnCloseAds doSomethingOnCloseAds  ){
    	Debug.Log( TAG + "Showing video.." );
    	lastDoSomethingOnCloseAdsVideo = doSomethingOnCloseAds ;
        // Assumes IsVideoAvailable was true. The field is cleared after Show, so IsVideoAvailable
        // stays false until Update requests a replacement after the close.
        interstitialAd.Show();
        interstitialAd = null;
    }

    /// <summary>
    /// Loads the ad video with post process.
    /// </summary>
    public void LoadAdVideoWithPostProcess( DoSomethingOnCloseAds doSomethingOnCloseAds ){

    	Debug.Log( TAG + "Loading incentive video.." );

    	lastDoSomethingOnCloseAdsVideoRewarded = doSomethingOnCloseAds ;
        
        if( !IsVideoRewardAvailable() ) {
        	Debug.Log( TAG + "Reward video not available ... requesting incentive video..");
        	RewardedVideoRequest();
        	return ;
        } 
        
        // If a rewarded video is already in progress, the new request is logged and dropped, and
        // the callback stored above waits for the current video's reward.
        if( !securityFlag ){
	     	ShowAdVideoWithPostProcess( doSomethingOnCloseAds );
	     	securityFlag = true ;	
        } else {
        	Debug.LogError( TAG +  "Reward video available but bloqued"  );
        }
        

    }

    /// <summary>
    /// Shows the ad video with post process.
    /// </summary>
    public void ShowAdVideoWithPostProcess( DoSomethingOnCloseAds doSomethingOnCloseAds ){
    	
    	Debug.Log( TAG +  "Showing incentive video.."  );

    	lastDoSomethingOnCloseAdsVideoRewarded = doSomethingOnCloseAds ;
		
        // Assumes a loaded ad. The field is cleared here, and RewardedVideoRequest later reassigns
        // it from the SDK singleton.
        rewardedVideoAd.Show();
        rewardedVideoAd = null;

    }

    //ADS AVAILABLES

    /// <summary>
    /// Determines whether this instance is video available.
    /// </summary>
    public bool IsVideoAvailable(){
        return (interstitialAd != null && interstitialAd.IsLoaded() ) ;
    }

    /// <summary>
    /// Determines whether this instance is video reward available.
    /// </summary>
    public bool IsVideoRewardAvailable(){
        return (rewardedVideoAd != null && rewardedVideoAd.IsLoaded() ) ;
    }

    /// <summary>
    /// Determines whether this instance is banner ad available.
    /// </summary>
    public bool IsBannerAdAvailable(){
        return !( bannerAd == null );
    }

    /// <summary>
    /// PreLoad interstitial
    /// </summary>
    private void InterstitialRequest(){
        // Detaches the handlers from the old ad before replacing it, so an old ad's late events do
        // not reach this controller.
        UnsubscribeInterstitial();
        if( interstitialAd != null ){
        	interstitialAd.Destroy();
        }
        interstitialAd = new InterstitialAd(INTERSTITIAL_ID);
        interstitialAd.OnAdLoaded   += OnAdLoadedInterstitial;
        interstitialAd.OnAdOpening  += OnAdOpeningInterstitial;
        interstitialAd.OnAdClosed   += OnAdClosedInterstitial;
        interstitialAd.OnAdFailedToLoad +=OnAdFailedToLoadInterstitial ;
        AdRequest request = new AdRequest.Builder().Build();
        interstitialAd.LoadAd(request);

    }
    /// <summary>
    /// PreLoad rewarded video
    /// </summary>
    private void RewardedVideoRequest(){
        //Initialize RewardedVideoAd SingleTon
        rewardedVideoAd = RewardBasedVideoAd.Instance;
       UnsubscribeRewarded();
        rewardedVideoAd.OnAdLoaded   += OnAdLoadedRewarded;
        rewardedVideoAd.OnAdOpening  += OnAdOpeningRewarded;
        rewardedVideoAd.OnAdFailedToLoad += OnAdFailedToLoadRewarded;
        rewardedVideoAd.OnAdRewarded += OnAdRewarded;
        rewardedVideoAd.OnAdClosed   += OnAdClosedRewarded;
        //create new AdRequest
        AdRequest request = new AdRequest.Builder().Build();
        rewardedVideoAd.LoadAd( request, REWARDED_ID);

    }
    /// <summary>
    /// PreLoad banner
    /// </summary>
    private void BannerRequest(){
        Debug.Log( TAG + "Requesting banner.." );
        UnsubscribeBanner();
        // An existing banner is hidden and destroyed, so only one BannerView stays on screen.
        if(IsBannerAdAvailable()){
        	bannerAd.Hide();
        	bannerAd.Destroy();
        }
        bannerAd = new BannerView( BANNER_ID , AdSize.SmartBanner, AdPosition.Bottom);

        bannerAd.OnAdLoaded 		+= OnAdLoadedBanner ;
        bannerAd.OnAdFailedToLoad 	+= OnAdFailedToLoadBanner ;
        
       	
        AdRequest request = new AdRequest.Builder().Build();
        
        bannerAd.LoadAd( request );
        // The new banner starts hidden. OnAdLoadedBanner then shows it through ShowAdBanner, but
        // only while ManagerAds.showBanner is true.
        bannerAd.Hide();
    }

      

    private void UnsubscribeInterstitial(){
    	
    	    	
       	if (interstitialAd != null) {
        	interstitialAd.OnAdLoaded -= OnAdLoadedInterstitial;
        	interstitialAd.OnAdOpening -= OnAdOpeningInterstitial;
			interstitialAd.OnAdClosed -= OnAdClosedInterstitial;
        	interstitialAd.OnAdFailedToLoad -= OnAdFailedToLoadInterstitial;
   		}

    }
    
    private void UnsubscribeRewarded() {
       
        if( rewardedVideoAd != null ) {
       		rewardedVideoAd.OnAdLoaded -= OnAdLoadedRewarded;
        	rewardedVideoAd.OnAdOpening -= OnAdOpeningRewarded;
        	rewardedVideoAd.OnAdFailedToLoad -= OnAdFailedToLoadRewarded;
        	rewardedVideoAd.OnAdRewarded -= OnAdRewarded;
       		rewardedVideoAd.OnAdClosed   -= OnAdClosedRewarded;
                
        }
        
    }

    private void UnsubscribeBanner() {

        if( bannerAd != null ) {
       		bannerAd.OnAdLoaded -= OnAdLoadedBanner;
        	bannerAd.OnAdFailedToLoad -= OnAdFailedToLoadBanner;   
        }
        
    }


    //PROCESS CALLBACK BANNNERS

    private void OnAdLoadedBanner(object sender, EventArgs e) {
    	Debug.Log( TAG + "OnAdLoadedBanner" );

    	ShowAdBanner();


    }
    private void OnAdFailedToLoadBanner(object sender, AdFailedToLoadEventArgs e) {
       // Clearing the field makes IsBannerAdAvailable false, so the next LoadAdBanner requests a
       // new banner instead of showing a failed one.
       if( bannerAd != null ) {
       		bannerAd.Hide();
       		bannerAd.Destroy();
       		bannerAd = null ;
        }
        
        Debug.LogError( TAG + "OnAdFailedToLoadBanner: " + e.Message );
    }



    //PROCESS CALLBACK INTERSTICIAL

    private void OnAdLoadedInterstitial(object sender, EventArgs e) {
    	Debug.Log( TAG + "OnAdLoadedInterstitial");
    }
    private void OnAdOpeningInterstitial(object sender, EventArgs e) {
    	Debug.Log( TAG + "OnAdOpeningInterstitial");
    }
	private void OnAdClosedInterstitial(object sender, EventArgs e) {
    	Debug.Log( TAG + "OnAdClosedInterstitial");
    	// A shown interstitial cannot be shown again, so it is destroyed once closed.
    	((InterstitialAd)sender).Destroy();
    	// The callback and the replacement request run in Update.
    	mustCheckInterstitial = true ; 
    }

    private void OnAdFailedToLoadInterstitial(object sender, AdFailedToLoadEventArgs e) {
    	Debug.LogError( TAG + "OnAdFailedToLoadInterstitial: " + e.Message);
    	// Update raises ManagerAds' OnAdsFailed event on a later frame.
    	mustLaunchAdsFailed = true ;
    }

    //PROCESS CALLBACK REWARDED

    /// <summary>
    /// Raises the ad loaded event.
    /// </summary>
    private void OnAdLoadedRewarded(object sender, EventArgs e) {
    	Debug.Log( TAG + "OnAdLoadedRewarded");
    }

    private void OnAdOpeningRewarded(object sender, EventArgs e) {
    	Debug.Log( TAG +"OnAdOpeningRewarded");
    	// Also blocks new rewarded requests while the video is on screen, even when it was opened
    	// elsewhere.
    	securityFlag = true ;
    }

    /// <summary>
    /// Raises the rewarded event.
    /// </summary>
    void OnAdRewarded(object sender, Reward e) {
    	Debug.Log( TAG + "OnAdRewarded");	
    	// Only the earned reward triggers the rewarded callback. A video closed without a reward
    	// only leads to a new request.
    	mustCheckRewarded = true ; 

    }

    /// <summary>
    /// Raises the ad closed event.
    /// </summary>
    void OnAdClosedRewarded(object sender, EventArgs e) {
        Debug.Log( TAG + "OnAdClosedRewarded");
        // Update loads the next rewarded video after the current one closes.
        mustRequestRewarded = true ;
        securityFlag = false ; 
    }

    /// <summary>
    /// Raises the ad failed to load event.
    /// </summary>
    void OnAdFailedToLoadRewarded(object sender, AdFailedToLoadEventArgs e) {
        Debug.LogError( TAG + "OnAdFailedToLoadRewarded: " + e.Message);
        securityFlag = false ;
        mustLaunchAdsFailed = true ;
    }

    

    public static void LaunchAdsFailed(){
    	ManagerAds.LaunchAdsFailed();
    }

    /// <summary>
    /// Each flag is cleared before its work runs, so each event is handled once. Within a frame the
    /// reward is processed before the next rewarded video is requested.
    /// </summary>
    void Update(){
    	
    	if( mustCheckInterstitial ){

    		mustCheckInterstitial = false ; 
	    	if( lastDoSomethingOnCloseAdsVideo != null ){
	    		lastDoSomethingOnCloseAdsVideo();	
	    	}
	    	InterstitialRequest();

    	}

    	if( mustCheckRewarded ){

    		mustCheckRewarded = false ;
    		// The reward animation only plays when a credit store window is present in the scene.
    		GUIWdCreditStoreController wdc = FindObjectOfType<GUIWdCreditStoreController>();
    		if( wdc ){
    			wdc.RewardAnimation();
    		}
    		 
    		if( lastDoSomethingOnCloseAdsVideoRewarded != null ){
    			lastDoSomethingOnCloseAdsVideoRewarded();
    		}
    		// Restarts the ads chronometer after a rewarded view on this path. ManagerAds reloads
    		// it directly for the custom path.
    		Singleton<ManagerAdsChronometer>.instance.chrono.Reload();
    		securityFlag = false ;
			
    	}

    	if( mustRequestRewarded ){
    		mustRequestRewarded = false ;
    		RewardedVideoRequest();	
    	}

    	if( mustLaunchAdsFailed ){
    		mustLaunchAdsFailed = false ; 
    		LaunchAdsFailed();	
    	}
    	
    }

  
}
