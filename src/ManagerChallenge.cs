/// <summary>
/// The challenges of the game's backend. No backend is on these machines.
/// </summary>
public class ManagerChallenge : Singleton<ManagerChallenge> {

	private string TAG = "ManagerChallenge" ;

	public void InitLogin(){
		Logger.Log( TAG , "InitLogin" );
	}
}
