using UnityEngine;

/// <summary>
/// Base of every mission: its data from the data file, its progress, and the slot that shows it.
/// </summary>
public abstract class Mission : MonoBehaviour
{
	public MissionData missionData;
	public MissionDataPrefs missionDataPrefs;
	public MissionSlot missionSlot;

	public abstract void RecordProgress(float progress);

	public abstract bool CheckProgress();

	public virtual void ResetProgress()
	{
		missionDataPrefs.currentValue = 0f;
		missionDataPrefs.state = MissionState.IN_PROGRESS;
	}
}
