/// <summary>
/// The player's ad settings: true while the player has not paid to remove ads.
/// </summary>
public class AdsPlayerManager : Singleton<AdsPlayerManager> {

	public bool haveBanners = true ;
	public bool haveIntersticialAds = true ;
	public bool haveIntersticialAIM = true ;
}
