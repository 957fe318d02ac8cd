// Stand-in for the Google Mobile Ads SDK (namespace GoogleMobileAds.Api), which is not on these machines: not
// Google's code. No network and no ad is drawn: a load answers on the next frame, loaded unless the ad unit id is
// empty, and what an ad does is printed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public enum AdSize { SmartBanner }

	public enum AdPosition { Bottom }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class Reward : EventArgs { }

	/// <summary>The stand-in's own base: loading, shared by every kind of ad.</summary>
	public class Ad
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		protected readonly string kind;
		protected bool loaded;

		protected Ad( string kind ) { this.kind = kind; }

		/// <summary>Loaded from the answer to the last load until Show.</summary>
		public bool IsLoaded() { return loaded; }

		protected void Load( string adUnitId )
		{
			loaded = false;
			PlayerLoop.NextFrame( () => {
				if( string.IsNullOrEmpty( adUnitId ) )
				{
					OnAdFailedToLoad?.Invoke( this , new AdFailedToLoadEventArgs { Message = "GoogleMobileAds: no ad unit id for the " + kind } );
					return;
				}
				Debug.Log( "GoogleMobileAds: " + kind + " loaded" );
				loaded = true;
				OnAdLoaded?.Invoke( this , EventArgs.Empty );
			} );
		}
	}

	/// <summary>The stand-in's own base: a full-screen ad, loaded until it is shown.</summary>
	public class FullScreenAd : Ad
	{
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;

		protected FullScreenAd( string kind ) : base( kind ) { }

		/// <summary>Plays a loaded ad: it opens, rewards where it has a reward, and closes.</summary>
		public void Show()
		{
			if( !loaded ) return;
			loaded = false;
			Debug.Log( "GoogleMobileAds: " + kind + " shown" );
			OnAdOpening?.Invoke( this , EventArgs.Empty );
			Rewarded();
			OnAdClosed?.Invoke( this , EventArgs.Empty );
		}

		protected virtual void Rewarded() { }
	}

	public class InterstitialAd : FullScreenAd
	{
		readonly string adUnitId;

		public InterstitialAd( string adUnitId ) : base( "interstitial" ) { this.adUnitId = adUnitId; }

		public void LoadAd( AdRequest request ) { Load( adUnitId ); }

		public void Destroy() { }
	}

	public class RewardBasedVideoAd : FullScreenAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

		public event EventHandler<Reward> OnAdRewarded;

		RewardBasedVideoAd() : base( "rewarded video" ) { }

		public void LoadAd( AdRequest request , string adUnitId ) { Load( adUnitId ); }

		protected override void Rewarded() { OnAdRewarded?.Invoke( this , new Reward() ); }
	}

	public class BannerView : Ad
	{
		readonly string adUnitId;
		readonly AdPosition position;

		public BannerView( string adUnitId , AdSize adSize , AdPosition position ) : base( "banner" )
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd( AdRequest request ) { Load( adUnitId ); }

		public void Show() { Debug.Log( "GoogleMobileAds: banner shown at the " + position ); }

		public void Hide() { Debug.Log( "GoogleMobileAds: banner hidden" ); }

		public void Destroy() { Debug.Log( "GoogleMobileAds: banner destroyed" ); }
	}
}
