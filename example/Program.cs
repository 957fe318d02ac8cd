using UnityEngine;

/// <summary>
/// The start: builds the scene, runs the frames, presses the consent panel's Accept when the panel is up, and, as
/// the game's screens would, shows the banner, plays a rewarded video for credits and records mission progress.
/// </summary>
public static class Program
{
	public static void Main()
	{
		GameScene scene = GameScene.Build();
		PlayerLoop.Run( 1 );
		if( scene.coppaPanel )
		{
			Debug.Log( "Example: the consent panel is up; pressing Accept" );
			scene.coppaPanel.Accept();
		}
		else
		{
			Debug.Log( "Example: consent was saved by an earlier run; ManagerAds.Start started the ads" );
		}
		Debug.Log( "Example: ten seconds of game time for AdMob to preload" );
		PlayerLoop.Run( 11 );

		Debug.Log( "Example: the garage screen shows the banner" );
		ManagerAds.instance.ShowAdBanner();
		PlayerLoop.Run( 1 );

		Debug.Log( "Example: the credit store plays a rewarded video for 50 credits" );
		NGUITools.SetActive( scene.creditStore.gameObject , true );
		ManagerAds.instance.LoadVideoReward_GiveCurrency( new Price { amount = 50 } , () => Debug.Log( "Example: follow-up after the reward" ) );
		PlayerLoop.Run( 1 );
		Debug.Log( "Example: rewarded views " + ManagerAds.instance.currentsAdsView + " of " + ManagerAds.instance.LIMIT_REWARDS_ADS_AVAILABLES
			+ ", credits " + ManagerPlayerPrefs.instance.GetString( ManagerBilling.KEY_CREDITS , "0" ) );

		Mission mission = scene.missionsManager.jumpCountMissions.Find( m => m.missionData.id == GameScene.SLOT_MISSION_ID );
		Debug.Log( "Example: the slot's mission " + mission.name + " is " + mission.missionDataPrefs.state + " at " + mission.missionDataPrefs.currentValue );
		for( int jump = 0; jump < 5; jump++ )
		{
			mission.RecordProgress( 0.8f );
		}
		Debug.Log( "Example: after five jumps of 0.8 s it is " + mission.missionDataPrefs.state + " at " + mission.missionDataPrefs.currentValue + " of " + mission.missionData.targetValue );
	}
}
