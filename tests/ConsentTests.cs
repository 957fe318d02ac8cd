/*
 * Checks the consent panel shown on first launch. No ad code prints anything until the panel is
 * accepted. Accepting saves the flag in ObscuredPrefs, removes the panel and starts the services
 * in a set order, and the ads load about ten seconds later.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class ConsentTests : SceneTest
{
	[Fact]
	public void FirstLaunchShowsThePanelAndStartsNoAds()
	{
		Launch();
		Assert.True( scene.coppaPanel.widget.gameObject.activeSelf );
		// Eleven seconds is past the ad preload delay, so silence here means the ads never
		// started.
		PlayerLoop.Run( 11 );
		Assert.DoesNotContain( "GoogleMobileAds" , Printed );
	}

	[Fact]
	public void AcceptSavesConsentStartsTheServicesInOrderAndRemovesThePanel()
	{
		// A view count saved before launch must be read back once consent is accepted.
		PlayerPrefs.SetString( Application.bundleIdentifier + "_ManagerAds_key" , "3" );
		Launch();
		scene.coppaPanel.Accept();
		Assert.True( ObscuredPrefs.GetBool( ManagerPlayerPrefs.COPPA_ALREADY_SHOWED ) );
		Assert.False( scene.coppaPanel );
		Assert.Equal( 3 , scene.managerAds.currentsAdsView );
		Assert.Equal( 20 , scene.managerAds.LIMIT_REWARDS_ADS_AVAILABLES );
		string[] order = { "ManagerAnalitycs: Init" , "ManagerPlayerPrefs: Init" , "ManagerSocial: Init" , "CloudManager: Init" ,
			"ManagerChallenge: InitLogin" , "CloudManager: CheckConflict" };
		// Each service must print after the one before it, and the assert message names the one
		// out of place.
		for( int i = 1; i < order.Length; i++ )
		{
			Assert.True( Printed.IndexOf( order[i - 1] ) < Printed.IndexOf( order[i] ) , order[i] );
		}

		// Nothing has loaded just short of ten seconds, and all three kinds have loaded by
		// PRELOAD.
		PlayerLoop.Run( 9.9f );
		Assert.DoesNotContain( "loaded" , Printed );
		PlayerLoop.Run( PRELOAD - 9.9f );
		Assert.Contains( "interstitial loaded" , Printed );
		Assert.Contains( "rewarded video loaded" , Printed );
		Assert.Contains( "banner loaded" , Printed );
	}

	[Fact]
	public void ALaterLaunchRemovesThePanelAndStartsTheAds()
	{
		Launch();
		scene.coppaPanel.Accept();
		PlayerLoop.Clear();

		// Builds the scene without Launch's frame, so the saved consent alone must keep the panel
		// away.
		scene = GameScene.Build();
		Assert.False( scene.coppaPanel );
		PlayerLoop.Run( PRELOAD );
		Assert.Contains( "interstitial loaded" , Printed );
	}

	[Fact]
	public void ThePanelButtonsQuitAndOpenThePages()
	{
		Launch();
		scene.coppaPanel.ExitApp();
		scene.coppaPanel.OpenPolicy();
		scene.coppaPanel.OpenTerms();
		// The quit and both page openings print in the order the buttons were pressed.
		Assert.Contains( "Application.Quit\nApplication.OpenURL http://studio.example/privacy/\nApplication.OpenURL http://studio.example/terms/\n" , Printed );
	}
}
