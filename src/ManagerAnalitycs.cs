/// <summary>
/// The game's analytics. No analytics service is on these machines, so the events are logged.
/// </summary>
public class ManagerAnalitycs : Singleton<ManagerAnalitycs> {

	private string TAG = "ManagerAnalitycs" ;

	public void Init(){
		Logger.Log( TAG , "Init" );
	}

	public void IncentivedVideoPlayed( Analitycs_INCENTIVE_VIDEO_TYPE type , int amount ){
		Logger.Log( TAG , "IncentivedVideoPlayed " + type + " " + amount );
	}
}
