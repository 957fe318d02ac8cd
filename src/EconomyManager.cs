using UnityEngine;

/// <summary>
/// The game's economy, loaded when it wakes from the data file Resources/Economy.json.
/// </summary>
public class EconomyManager : Singleton<EconomyManager> {

	public MissionDAO missionDAO ;
	public AdsDAO adsDAO ;

	void Awake(){
		JsonUtility.FromJsonOverwrite( Resources.Load<TextAsset>( "Economy" ).text , this );
		AdsDAO.LaunchReloadAdsParams();
	}
}
