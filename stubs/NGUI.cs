// Stand-in for NGUI, which is not on these machines: not NGUI's code. Only the members the game's scripts call;
// nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	/// <summary>The roots that are enabled in the scene.</summary>
	public static List<UIRoot> list = new List<UIRoot>();

	void OnEnable() { list.Add( this ); }

	void OnDisable() { list.Remove( this ); }
}

public class UICamera : MonoBehaviour { }

public class UIWidget : MonoBehaviour { }

public static class NGUITools
{
	/// <summary>A clone of the prefab, under the parent.</summary>
	public static GameObject AddChild( GameObject parent , GameObject prefab )
	{
		GameObject go = (GameObject)Object.Instantiate( prefab , parent.transform.position , Quaternion.identity );
		go.transform.SetParent( parent.transform );
		return go;
	}

	public static void SetActive( GameObject go , bool state ) { go.SetActive( state ); }
}
