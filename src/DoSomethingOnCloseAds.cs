/// <summary>
/// The follow-up that an ad runs once it is over.
/// </summary>
public delegate void DoSomethingOnCloseAds();
