/*
 * Adds every reported amount to the saved value while the mission is in progress, with no slot
 * check; when the sum reaches the target the state becomes COMPLETED and the value is capped.
 */
using UnityEngine;

public class MissionDriftDistance : Mission
{
	private bool tempcheck;
	public override void RecordProgress(float progress)
	{
		if (missionDataPrefs.state != MissionState.IN_PROGRESS)
		{
			return;
		}
		missionDataPrefs.currentValue += progress;
		tempcheck = CheckProgress();
		// Completion is already stored at this point; without a slot only the notification is
		// skipped.
		if (tempcheck && missionSlot != null)
		{
			missionSlot.MissionCompleted();
		}
	}

	public override bool CheckProgress()
	{
		if (missionDataPrefs.currentValue >= missionData.targetValue)
		{
			missionDataPrefs.state = MissionState.COMPLETED;
			missionDataPrefs.currentValue = missionData.targetValue;
			return true;
		}
		return false;
	}

	public override void ResetProgress()
	{
		base.ResetProgress();
	}
}
