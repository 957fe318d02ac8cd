/*
 * Sums the length of each reported jump of at least 0.5 while in progress, discarding shorter
 * ones; when the total reaches the target the mission completes and the value is capped.
 */
using UnityEngine;

public class MissionJumpTotalTime : Mission
{
	private const float minimunTimeToBeJump = 0.5f;

	private bool tempcheck;
	public override void RecordProgress(float progress)
	{
		if (missionDataPrefs.state != MissionState.IN_PROGRESS)
		{
			return;
		}
		// With a target of 3, reports of 0.4, 1.5 and 2.0 give totals of 0, 1.5, then 3.5 capped
		// to 3.
		if (progress >= 0.5f)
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
