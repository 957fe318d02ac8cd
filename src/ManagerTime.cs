/*
 * Reports internet as available for any reachability except NotReachable.
 */
using UnityEngine;

public class ManagerTime : Singleton<ManagerTime> {

	public bool isInternetAvailable {
		get { return Application.internetReachability != NetworkReachability.NotReachable ; }
	}
}
