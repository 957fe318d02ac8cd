/*
 * Adds reported progress to the saved value while in progress, with or without a slot; crossing
 * the target sets COMPLETED, caps the value and notifies the slot if one is attached.
 */
using UnityEngine;

public class MissionJumpTruck : Mission
{
	private bool tempcheck;
	public override void RecordProgress(float progress)
	{
		if (missionDataPrefs.state != MissionState.IN_PROGRESS)
		{
			return;
		}
		// Reports of 1 each against a target of 3 complete the mission on the third call.
		missionDataPrefs.currentValue += progress;
		tempcheck = CheckProgress();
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
