/*
 * Prints each message to the log as "tag: message".
 */
using UnityEngine;

public static class Logger {

	public static void Log( string tag , string message ){
		Debug.Log( tag + ": " + message );
	}
}
