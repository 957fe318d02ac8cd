using System;
using System.IO;
using System.Text.RegularExpressions;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

// The engine stand-in's scene, clock and saved values are shared by the whole process.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Each test starts with no scene and no saved values, and reads what the game printed.
/// </summary>
public abstract class SceneTest : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	protected GameScene scene;

	protected SceneTest()
	{
		PlayerLoop.Clear();
		PlayerPrefs.DeleteAll();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Console.SetOut( output );
	}

	public void Dispose()
	{
		Console.SetOut( console );
		PlayerLoop.Clear();
		ManagerAds.OnAdsRewardAvailable = null;
	}

	protected string Printed { get { return output.ToString(); } }

	protected int Count( string text ) { return Regex.Matches( Printed , Regex.Escape( text ) ).Count; }

	/// <summary>A launch of the game: the scene wakes and runs its first frame.</summary>
	protected void Launch()
	{
		scene = GameScene.Build();
		PlayerLoop.Run( 0.02f );
	}

	protected static void SaveConsent() { ObscuredPrefs.SetBool( ManagerPlayerPrefs.COPPA_ALREADY_SHOWED , true ); }

	/// <summary>A launch after consent, once AdMob's requests of ten seconds later have been answered.</summary>
	protected void LaunchWithAds()
	{
		SaveConsent();
		Launch();
		PlayerLoop.Run( PRELOAD );
	}

	protected const float PRELOAD = 10.1f;
}
