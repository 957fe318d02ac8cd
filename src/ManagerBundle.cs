public class ManagerBundle : Singleton<ManagerBundle> {

	/// <summary>
	/// The id of the bundle on offer, null when there is none.
	/// </summary>
	public string currentBundle ;
}
