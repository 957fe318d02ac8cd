/// <summary>
/// The social sign-in. No sign-in service is on these machines.
/// </summary>
public class ManagerSocial : Singleton<ManagerSocial> {

	private string TAG = "ManagerSocial" ;

	public void Init(){
		Logger.Log( TAG , "Init" );
	}
}
