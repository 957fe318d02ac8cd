/// <summary>
/// Times the rewarded ads from the last one watched.
/// </summary>
public class ManagerAdsChronometer : Singleton<ManagerAdsChronometer> {

	public Chronometer chrono = new Chronometer();
}
