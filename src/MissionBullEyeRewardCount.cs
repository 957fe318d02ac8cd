/*
 * Adds each recorded amount to the progress while the mission is in progress. Reaching the target
 * marks it completed and saves its slot.
 */
using UnityEngine;

public class MissionBullEyeRewardCount : Mission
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
			// The value is clamped to the target, so 2.5 plus 1 against a target of 3 stores 3.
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
