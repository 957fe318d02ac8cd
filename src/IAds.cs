/// <summary>
/// What every ads controller offers ManagerAds.
/// </summary>
public interface IAds {

	void Init();

	void LoadAdVideo( DoSomethingOnCloseAds doSomethingOnCloseAds );

	void ShowAdVideo( DoSomethingOnCloseAds doSomethingOnCloseAds );

	void LoadAdVideoWithPostProcess( DoSomethingOnCloseAds doSomethingOnCloseAds );

	void ShowAdVideoWithPostProcess( DoSomethingOnCloseAds doSomethingOnCloseAds );
}
