/// <summary>
/// The cloud save. No cloud-save service is on these machines, so there is never a cloud copy.
/// </summary>
public class CloudManager : Singleton<CloudManager> {

	private string TAG = "CloudManager" ;

	public void Init(){
		Logger.Log( TAG , "Init" );
	}

	public void CheckConflict(){
		Logger.Log( TAG , "CheckConflict: no cloud copy, so no conflict with the local save" );
	}
}
