// Stand-in for the anti-cheat toolkit's ObscuredPrefs, which is not on these machines: not the toolkit's code.
// It keeps the value as it is in PlayerPrefs, with no obscuring.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		public static bool GetBool( string key , bool defaultValue = false )
		{
			return PlayerPrefs.GetString( key , defaultValue ? "1" : "0" ) == "1";
		}

		public static void SetBool( string key , bool value ) { PlayerPrefs.SetString( key , value ? "1" : "0" ); }
	}
}
