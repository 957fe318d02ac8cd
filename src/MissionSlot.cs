using UnityEngine;

/// <summary>
/// A place in the missions screen that holds one mission. Its data is saved when the mission is completed.
/// </summary>
public class MissionSlot : MonoBehaviour
{
	private string TAG = "MissionSlot";

	/// <summary>
	/// Set in the scene with the id of the slot's mission; replaced by the saved data by Load.
	/// </summary>
	public MissionSlotData missionSlotData;

	private string KEY_PLAYER_PREFS
	{
		get { return "MissionSlot_" + name; }
	}

	/// <summary>
	/// Reads the saved data, and says whether there was any.
	/// </summary>
	public bool Load()
	{
		string json = ManagerPlayerPrefs.instance.GetString(KEY_PLAYER_PREFS, string.Empty);
		if (json == string.Empty)
		{
			return false;
		}
		missionSlotData = JsonUtility.FromJson<MissionSlotData>(json);
		return true;
	}

	public void MissionCompleted()
	{
		ManagerPlayerPrefs.instance.SetString(KEY_PLAYER_PREFS, JsonUtility.ToJson(missionSlotData));
		Logger.Log(TAG, name + ": mission " + missionSlotData.missionId + " completed");
	}
}
