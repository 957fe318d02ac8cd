/*
 * Adds each reported progress amount to the saved current value, but only while the mission is in
 * progress and a slot is attached; reports arriving without a slot are dropped.
 */
using UnityEngine;

public class MissionCompleteChallengeCount : Mission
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
			// Clamping keeps the stored value at the target, e.g. 4 plus 3 against a target of 5
			// stores 5.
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
