/*
 * Reads and writes the player's saved strings through PlayerPrefs; Init links the cloud-save
 * singleton and logs.
 */
using UnityEngine;

/// <summary>
/// The player's saved values, kept in PlayerPrefs.
/// </summary>
public class ManagerPlayerPrefs : Singleton<ManagerPlayerPrefs> {

	private string TAG = "ManagerPlayerPrefs" ;

	public const string COPPA_ALREADY_SHOWED = "COPPA_ALREADY_SHOWED" ;

	public CloudManager cloudController ;

	public void Init(){
		cloudController = CloudManager.instance ;
		Logger.Log( TAG , "Init" );
	}

	/// <summary>
	/// Returns defaultValue when the key was never set.
	/// </summary>
	public string GetString( string key , string defaultValue ){
		return PlayerPrefs.GetString( key , defaultValue );
	}

	public void SetString( string key , string value ){
		PlayerPrefs.SetString( key , value );
	}
}
