/*
 * Adds reported progress to the saved value only while the mission is in progress and a slot is
 * attached; reaching the target completes the mission, caps the value and notifies the slot.
 */
using UnityEngine;

public class MissionPhotoCount : Mission
{
	private bool tempcheck;
	public override void RecordProgress(float progress)
	{
		if (missionDataPrefs.state != MissionState.IN_PROGRESS)
		{
			return;
		}
		if (missionSlot != null)
		{
			missionDataPrefs.currentValue += progress;
			tempcheck = CheckProgress();
			if (tempcheck && missionSlot != null)
			{
				missionSlot.MissionCompleted();
			}
		}
	}

	public override bool CheckProgress()
	{
		if (missionDataPrefs.currentValue >= missionData.targetValue)
		{
			missionDataPrefs.state = MissionState.COMPLETED;
			// E.g. a stored 9 plus 2 against a target of 10 is saved as 10.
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
