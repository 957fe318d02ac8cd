/*
 * Drives the ad manager through a built game scene and checks what the ad controllers print and
 * which follow-up callbacks run. Consent is absent unless SaveConsent is called, and
 * PlayerLoop.Run advances the shared clock so that delayed loads and closes get answered. Banner,
 * interstitial, rewarded and custom popup paths are covered, along with the saved reward-view
 * count and the failure event.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
	[Fact]
	public void BannerShowsOnlyAfterConsentAndHides()
	{
		Launch();
		scene.managerAds.ShowAdBanner();
		PlayerLoop.Run( 0.1f );
		// Launch ran before any consent was saved, so asking for a banner must print nothing about
		// one.
		Assert.DoesNotContain( "banner" , Printed );

		// Consent is saved after launch here, and the same scene then lets the next banner request
		// through.
		SaveConsent();
		scene.managerAds.ShowAdBanner();
		PlayerLoop.Run( 0.1f );
		Assert.EndsWith( "banner shown at the Bottom\n" , Printed );
		scene.managerAds.HideAdBanner();
		Assert.EndsWith( "banner hidden\n" , Printed );
	}

	[Fact]
	public void AFailedBannerIsDroppedSoHidingWorksAndShowingRequestsANewOne()
	{
		SaveConsent();
		Launch();
		// An empty banner unit id makes the load fail, and the failed banner is expected to be
		// destroyed exactly once.
		scene.admobAdsController.BANNER_ID = string.Empty;
		scene.managerAds.ShowAdBanner();
		PlayerLoop.Run( 0.1f );
		Assert.Equal( 1 , Count( "banner destroyed" ) );

		scene.admobAdsController.BANNER_ID = "banner-ad-unit";
		// Hiding after the failure must not touch the dropped banner, and the next show asks for a
		// fresh one, so loaded prints once and destroyed stays at one.
		scene.managerAds.HideAdBanner();
		scene.managerAds.ShowAdBanner();
		PlayerLoop.Run( 0.1f );
		Assert.Equal( 1 , Count( "banner loaded" ) );
		Assert.Equal( 1 , Count( "banner destroyed" ) );
		Assert.EndsWith( "banner shown at the Bottom\n" , Printed );
	}

	[Fact]
	public void InterstitialIsRequestedWhenMissingThenShownWithTheFollowUpAfterClose()
	{
		SaveConsent();
		Launch();
		int closed = 0;
		// No interstitial is ready yet, so this call only requests one; its callback never runs,
		// since closed ends at one.
		scene.managerAds.ShowAdVideo( ADS_TYPE_CONTROLLER.HEYZAP , () => closed++ );
		PlayerLoop.Run( 0.1f );
		Assert.Equal( 1 , Count( "interstitial loaded" ) );
		Assert.Equal( 0 , Count( "interstitial shown" ) );

		// The loaded ad now shows at once, but the follow-up waits for the close on a later frame,
		// after which another interstitial is loaded.
		scene.managerAds.ShowAdVideo( ADS_TYPE_CONTROLLER.HEYZAP , () => closed++ );
		Assert.Equal( 1 , Count( "interstitial shown" ) );
		Assert.Equal( 0 , closed );
		PlayerLoop.Run( 0.1f );
		Assert.Equal( 1 , closed );
		Assert.Equal( 2 , Count( "interstitial loaded" ) );
	}

	[Fact]
	public void CustomAdNeedsTheNetworkAndShowsThePopUpOnlyForABundle()
	{
		Launch();
		int closed = 0;
		// With no network the custom path prints nothing about a video.
		Application.internetReachability = NetworkReachability.NotReachable;
		scene.managerAds.ShowAdVideo( ADS_TYPE_CONTROLLER.CUSTOM , () => closed++ );
		PlayerLoop.Run( 0.1f );
		Assert.DoesNotContain( "video" , Printed );

		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		scene.managerAds.ShowAdVideo( ADS_TYPE_CONTROLLER.CUSTOM , () => closed++ );
		PlayerLoop.Run( 0.1f );
		// With network but no current bundle, the request prints interstitial loaded and no
		// GUIWdCustomAds popup exists.
		Assert.Contains( "interstitial loaded" , Printed );
		Assert.Null( Object.FindObjectOfType<GUIWdCustomAds>() );

		// Once a bundle name is set, the popup appears and holds the follow-up until OnClose,
		// which also destroys it, so the object then compares false.
		ManagerBundle.instance.currentBundle = "starter_pack";
		scene.managerAds.ShowAdVideo( ADS_TYPE_CONTROLLER.CUSTOM , () => closed++ );
		GUIWdCustomAds popUp = Object.FindObjectOfType<GUIWdCustomAds>();
		Assert.Equal( 0 , closed );
		popUp.OnClose();
		Assert.Equal( 1 , closed );
		Assert.False( popUp );
	}

	[Fact]
	public void RewardedVideoPlaysOnceThenRunsTheFollowUpAnimationAndChronometer()
	{
		LaunchWithAds();
		scene.creditStore.gameObject.SetActive( true );
		int rewarded = 0;
		// Two calls show the video only once. The reward runs on the next frame, which also shows
		// the credit store's reward object and restarts the chronometer at the current time.
		scene.managerAds.LoadVideoReward( () => rewarded++ );
		scene.managerAds.LoadVideoReward( () => rewarded++ );
		Assert.Equal( 1 , Count( "rewarded video shown" ) );
		Assert.Equal( 0 , rewarded );

		PlayerLoop.Run( 0.02f );
		Assert.Equal( 1 , rewarded );
		Assert.True( scene.creditStore.goReward.activeSelf );
		Assert.Equal( Time.time , ManagerAdsChronometer.instance.chrono.startTime );
		PlayerLoop.Run( 0.1f );
		// Once the video has been shown, another is loaded within the next tenth of a second.
		Assert.True( scene.admobAdsController.IsVideoRewardAvailable() );
	}

	[Fact]
	public void WithNoRewardedVideoLoadedOnlyActionsGoOn()
	{
		SaveConsent();
		Launch();
		int done = 0;
		// Launch ran for less than the preload time, so no rewarded video is loaded. The actions
		// variant then runs its follow-up at once, the plain variant drops it, and a video still
		// gets requested.
		scene.managerAds.ShowRewardVideoForActions( ADS_TYPE_CONTROLLER.HEYZAP , () => done++ );
		Assert.Equal( 1 , done );
		scene.managerAds.ShowRewardVideo( ADS_TYPE_CONTROLLER.HEYZAP , () => done++ );
		PlayerLoop.Run( 0.1f );
		Assert.Equal( 1 , done );
		Assert.True( scene.admobAdsController.IsVideoRewardAvailable() );
	}

	[Fact]
	public void CustomRewardVideoShowsThePopUpAndRestartsTheChronometer()
	{
		Launch();
		// The clock runs one second first, so the restart time can be told apart from the launch
		// time.
		PlayerLoop.Run( 1 );
		int done = 0;
		scene.managerAds.ShowRewardVideo( ADS_TYPE_CONTROLLER.CUSTOM , () => done++ );
		Assert.Equal( Time.time , ManagerAdsChronometer.instance.chrono.startTime );
		Object.FindObjectOfType<GUIWdCustomAds>().OnClose();
		Assert.Equal( 1 , done );
	}

	[Fact]
	public void CreditsForAVideoCountTheViewGiveThePriceThenRunTheFollowUp()
	{
		LaunchWithAds();
		int told = 0;
		// Static hook; SceneTest.Dispose sets it back to null.
		ManagerAds.OnAdsRewardAvailable = () => told++;
		string creditsInFollowUp = null;
		// With mustShow false the 30 is credited and the follow-up runs at once. With it true,
		// both wait for the video, and 30 plus 50 gives 80.
		scene.managerAds.mustShow = false;
		scene.managerAds.LoadVideoReward_GiveCurrency( new Price { amount = 30 } , () => creditsInFollowUp = Credits() );
		Assert.Equal( "30" , creditsInFollowUp );

		scene.managerAds.mustShow = true;
		scene.managerAds.LoadVideoReward_GiveCurrency( new Price { amount = 50 } , () => creditsInFollowUp = Credits() );
		Assert.Equal( "30" , creditsInFollowUp );
		PlayerLoop.Run( 0.02f );
		Assert.Equal( "80" , creditsInFollowUp );
		// Both grants count as views and each one tells the listener, so both counts reach two.
		Assert.Equal( 2 , scene.managerAds.currentsAdsView );
		Assert.Equal( 2 , told );
		Assert.Contains( "IncentivedVideoPlayed CREDIT_STORE_VIDEO_REWARD 50" , Printed );
	}

	[Fact]
	public void TheRewardLimitComesFromTheDataFileAndTheViewCountIsSaved()
	{
		LaunchWithAds();
		ManagerAds ads = scene.managerAds;
		// The limit is twenty, and 19 plus one view reaches it. The check passed true refuses,
		// while the default check still allows.
		Assert.Equal( 20 , ads.LIMIT_REWARDS_ADS_AVAILABLES );
		ads.currentsAdsView = 19;
		ads.IncreaseVideoRewardView();
		Assert.False( ads.CanWathcVideoReward( true ) );
		Assert.True( ads.CanWathcVideoReward() );

		// A relaunch reads the saved count of 20 back. ResetVideoRewards followed by Load gives
		// zero, and a saved value that is not a number also loads as zero.
		PlayerLoop.Clear();
		Launch();
		Assert.Equal( 20 , scene.managerAds.currentsAdsView );
		scene.managerAds.ResetVideoRewards();
		scene.managerAds.Load();
		Assert.Equal( 0 , scene.managerAds.currentsAdsView );
		PlayerPrefs.SetString( Application.bundleIdentifier + "_ManagerAds_key" , "twenty" );
		scene.managerAds.Load();
		Assert.Equal( 0 , scene.managerAds.currentsAdsView );
	}

	[Fact]
	public void AFailedAdLoadTellsTheListeners()
	{
		SaveConsent();
		Launch();
		// An empty rewarded unit id makes the preload fail, which fires OnAdsFailed once. The
		// listener is removed before asserting so that it does not outlive the test.
		scene.admobAdsController.REWARDED_ID = string.Empty;
		int failed = 0;
		ManagerAds.AdsFailed listener = () => failed++;
		ManagerAds.OnAdsFailed += listener;
		PlayerLoop.Run( PRELOAD );
		ManagerAds.OnAdsFailed -= listener;
		Assert.Equal( 1 , failed );
	}

	/// <summary>
	/// Credits are saved as a string under the billing key, read as 0 when none is saved.
	/// </summary>
	static string Credits() { return PlayerPrefs.GetString( ManagerBilling.KEY_CREDITS , "0" ); }
}
