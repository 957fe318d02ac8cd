/// <summary>
/// The ads params of the game's data file, loaded by EconomyManager.
/// </summary>
[System.Serializable]
public class AdsDAO {

	public delegate void ReloadAdsParams();
	/// <summary>
	/// Raised whenever the ads params are loaded.
	/// </summary>
	public static event ReloadAdsParams OnReloadAdsParams ;

	public int maxVideoRewardsAvailable ;

	public int MaxVideoRewardsAvailable(){
		return maxVideoRewardsAvailable ;
	}

	public static void LaunchReloadAdsParams(){
		if( OnReloadAdsParams != null ){
			OnReloadAdsParams();
		}
	}
}
