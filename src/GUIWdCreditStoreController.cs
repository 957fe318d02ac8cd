using UnityEngine;

/// <summary>
/// The credit store window.
/// </summary>
public class GUIWdCreditStoreController : MonoBehaviour {

	/// <summary>
	/// What the reward animation shows: a blank placeholder.
	/// </summary>
	public GameObject goReward ;

	public void RewardAnimation(){
		NGUITools.SetActive( goReward , true );
	}
}
