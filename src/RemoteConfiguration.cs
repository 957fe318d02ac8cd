/// <summary>
/// The remote settings. No remote-config service is on these machines, so these are the defaults.
/// </summary>
public class RemoteConfiguration : Singleton<RemoteConfiguration> {

	public bool globalBanner = true ;
}
