/*
 * Entry point for ads. It routes banner, interstitial and rewarded requests to the Admob or custom
 * controller according to ADS_TYPE_CONTROLLER. It counts rewarded views against a limit taken from
 * the ads DAO and saves the count in player prefs. When mustShow is false, the reward methods run
 * the caller's callback as if the video had been watched. The other paths show nothing.
 * Initialisation, and so any ads, waits until the COPPA prompt has been shown.
 */
using UnityEngine;

/// <summary>
/// Ads entry point.
/// </summary>
public class ManagerAds : Singleton<ManagerAds> {

 	private string TAG = "ManagerAds";

    /// <summary>
    /// Price stored by LoadVideoReward_GiveCurrency and granted later by GiveCurrencyAds.
    /// </summary>
    private Price  lastPrice ;
    [Header("Controllers") ]
    public AdmobAdsController  admobAdsController ;
    public CustomAdsController customAdsController ;

    [Header("Paneles") ]
    public GameObject pnAdsFade  ;
    [HideInInspector]
    public GameObject goAdsFadeInstance;

    [Header("Limits Ads/Hour")]
    public  GameObject pnNoAdsAvailable ;

    /// <summary>
    /// The default of 20 is overwritten by Load and OnReloadAdsParams with the DAO's maximum.
    /// </summary>
    public int LIMIT_REWARDS_ADS_AVAILABLES = 20 ;
    public int currentsAdsView = 0;

    /// <summary>
    /// True while a banner has been requested. AdmobAdsController reads it to decide whether a
    /// loaded banner is shown or hidden.
    /// </summary>
    public bool showBanner ;

    public   bool mustShow = true ;

    /// <summary>
    /// Caller's callback, run by GiveCurrencyAds after the currency is granted.
    /// </summary>
    private DoSomethingOnCloseAds doSomethingOnCloseAds ;

    private bool flagGodzilla ;

    public  delegate void AdsFailed();
    public  static event AdsFailed OnAdsFailed ;

    private void OnEnable(){
        // Load rereads both the limit and the saved view count on each auto-load signal.
        AutoLoad.OnAutoLoadSignal+= Load ;
        AdsDAO.OnReloadAdsParams += OnReloadAdsParams;
    }


    private void OnDisable(){
        AutoLoad.OnAutoLoadSignal-= Load ;
        AdsDAO.OnReloadAdsParams -= OnReloadAdsParams;
    }

    public static void LaunchAdsFailed(){
        if( OnAdsFailed != null ){
            OnAdsFailed();
        }
    }

    void Start(){
        // Without the COPPA flag, ads are not initialised here and Init must be called elsewhere.
        if( CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool( ManagerPlayerPrefs.COPPA_ALREADY_SHOWED , false ) ){
            Init();
        }
    }

    GameObject currentUIRoot { get {return UIRoot.list[0].GetComponentInChildren<UICamera>().gameObject;} }
    
    public void Init(){
        // Resetting showBanner lets the next ShowAdBanner request a banner.
        showBanner = false; 
        Load();
        admobAdsController.Init();
        customAdsController.Init();  
    }

    public delegate void AdsRewardAvailableCallBack();
    public static AdsRewardAvailableCallBack OnAdsRewardAvailable = null ;  

    public void ShowAdBanner(){

        if( CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool( ManagerPlayerPrefs.COPPA_ALREADY_SHOWED , false ) ){
            // The !showBanner check stops repeated requests while a banner is already requested.
            // HideAdBanner clears it again.
            if( mustShow && RemoteConfiguration.instance.globalBanner && AdsPlayerManager.instance.haveBanners && !showBanner ){
                showBanner = true ;
                admobAdsController.LoadAdBanner(); 
            } else {
                Logger.Log( TAG , "No se mostraran banners -> mustShow: " + mustShow + ", globalBanner:" + RemoteConfiguration.instance.globalBanner + ", haveBanners:" + AdsPlayerManager.instance.haveBanners);
            }  
        }
    }

    public void HideAdBanner() {
        if( mustShow && showBanner ){
            showBanner = false ;
            admobAdsController.HideAdBanner();
        }
        
    }

    public void ShowAdVideo( ADS_TYPE_CONTROLLER adsType , DoSomethingOnCloseAds doSomethingOnClose  ) {

        // Unlike the reward methods, this path returns without running the callback when ads are
        // off.
        if( !mustShow ) return ;

        switch( adsType ){
            case ADS_TYPE_CONTROLLER.HEYZAP :
                admobAdsController.LoadAdVideo(doSomethingOnClose);
                break;
            case ADS_TYPE_CONTROLLER.CUSTOM :
                // With no connection the custom ad is skipped and the callback is not run.
                if( !ManagerTime.instance.isInternetAvailable ) {
                    return ;
                }
                // The custom panel is used only when a bundle is current. Otherwise an Admob
                // interstitial is used.
                if( ManagerBundle.instance.currentBundle != null ){
                    customAdsController.LoadAdVideo(doSomethingOnClose);     
                } else {
                    admobAdsController.LoadAdVideo( doSomethingOnClose );
                }
                break;
        }
            
        
    }

    //Videos with Reward

    public void ShowRewardVideo( ADS_TYPE_CONTROLLER adsType , DoSomethingOnCloseAds doSomethingOnClose ){

        // With ads off, the callback still runs, so reward flows continue without a video.
        if( !mustShow ) {
            if( doSomethingOnClose != null ){
                doSomethingOnClose();
            }
            return;
        };
        switch( adsType ){
            case ADS_TYPE_CONTROLLER.HEYZAP :
                admobAdsController.LoadAdVideoWithPostProcess(doSomethingOnClose);
                break;
            case ADS_TYPE_CONTROLLER.CUSTOM :
                customAdsController.LoadAdVideoWithPostProcess(doSomethingOnClose);
                // The custom path restarts the chronometer immediately. The Admob path restarts it
                // in AdmobAdsController.Update after the reward.
                ManagerAdsChronometer.instance.chrono.Reload();
                break;
        }
    }

    public void ShowRewardVideoForActions( ADS_TYPE_CONTROLLER adsType , DoSomethingOnCloseAds doSomethingOnClose ){
        
        if( !mustShow ) {
            if( doSomethingOnClose != null ){
                doSomethingOnClose();
            }
            return;
        };
        switch( adsType ){
            case ADS_TYPE_CONTROLLER.HEYZAP :
                // If no rewarded ad is loaded, the callback runs at once so the action goes ahead.
                // ShowRewardVideo would instead only start a load.
                if( admobAdsController.IsVideoRewardAvailable() ) {
                    admobAdsController.LoadAdVideoWithPostProcess(doSomethingOnClose);
                } else {
                    if( doSomethingOnClose != null ){
                        doSomethingOnClose();
                    }
                }
                break;
            case ADS_TYPE_CONTROLLER.CUSTOM :
                customAdsController.LoadAdVideoWithPostProcess(doSomethingOnClose);
                ManagerAdsChronometer.instance.chrono.Reload();
                break;
        } 
    }

    //LOAD VIDEOS WITH REWARD

    public void LoadVideoReward( DoSomethingOnCloseAds doSomethingOnCloseAds ){ 
        ShowRewardVideo( ADS_TYPE_CONTROLLER.HEYZAP , doSomethingOnCloseAds );
    }

    /// <summary>
    /// With needLimit, for example with a limit of 20 and 20 views, this returns false even when a
    /// video is loaded.
    /// </summary>
    public bool CanWathcVideoReward( bool needLimit = false ){
        if( needLimit ){
            return ( currentsAdsView < LIMIT_REWARDS_ADS_AVAILABLES && admobAdsController.IsVideoRewardAvailable() );
        } else {
            return admobAdsController.IsVideoRewardAvailable();
        }
    }

    public void LoadVideoReward_GiveCurrency( Price price , DoSomethingOnCloseAds doSomethingOnCloseAds ){

        this.doSomethingOnCloseAds = doSomethingOnCloseAds ;
        lastPrice = price ;

        if( !mustShow ) {
            GiveCurrencyAds();
            return ;
        }

        
        // The view limit is not checked here. If no video is loaded, no currency is given and the
        // callback does not run.
        if( CanWathcVideoReward() ){
            // GiveCurrencyAds runs as the callback after the reward, then calls the stored caller
            // callback.
            ShowRewardVideo(  ADS_TYPE_CONTROLLER.HEYZAP ,  new DoSomethingOnCloseAds( GiveCurrencyAds ) );
        } 
        // The analytics event is logged even when no video was shown.
        ManagerAnalitycs.instance.IncentivedVideoPlayed( Analitycs_INCENTIVE_VIDEO_TYPE.CREDIT_STORE_VIDEO_REWARD , price.amount ); 
        
    }

    public void IncreaseVideoRewardView (){
        currentsAdsView++;
        // Listeners are notified so they can refresh the remaining view count.
        if( OnAdsRewardAvailable != null )OnAdsRewardAvailable();
        Save();
    }


    public void ResetVideoRewards(){
        currentsAdsView = 0;
        if( OnAdsRewardAvailable != null )OnAdsRewardAvailable();
        Save();
    }

    private string KEY_PLAYER_PREFS {
        get {
            // The key is per application bundle id.
            return Application.bundleIdentifier + "_ManagerAds_key" ;
        }
    }

    public void Save(){
        ManagerPlayerPrefs.instance.SetString( KEY_PLAYER_PREFS , currentsAdsView + string.Empty );
    }

    public void Load(){

       LIMIT_REWARDS_ADS_AVAILABLES = EconomyManager.instance.adsDAO.MaxVideoRewardsAvailable();

        // A missing or unparsable saved value resets the count to 0.
        if( !int.TryParse( ManagerPlayerPrefs.instance.GetString( KEY_PLAYER_PREFS , "0" ) , out currentsAdsView  ) ) {
            currentsAdsView = 0 ;
        }
        
    }

    void OnReloadAdsParams(){
        LIMIT_REWARDS_ADS_AVAILABLES = EconomyManager.instance.adsDAO.MaxVideoRewardsAvailable();
    }



    /// <summary>
    /// When true, the interstitial paths ignore the player's ad eligibility flags.
    /// </summary>
    internal static bool debugFlagToShowAds ;

    public void GiveCurrencyAds(){
        // The view counts toward the limit before the price is given.
        IncreaseVideoRewardView();
        ManagerBilling.instance.Give( lastPrice );
        if( doSomethingOnCloseAds != null ){
           doSomethingOnCloseAds();
        }
    }
}
