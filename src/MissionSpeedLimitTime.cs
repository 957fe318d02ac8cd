/*
 * Times how long progress stays at or above auxiliarValue: each qualifying call adds one fixed
 * timestep, any call below it resets the timer to zero, and reaching the target completes the
 * mission.
 */
using UnityEngine;

public class MissionSpeedLimitTime : Mission
{
	private bool tempcheck;
	public override void RecordProgress(float progress)
	{
		if (missionDataPrefs.state != MissionState.IN_PROGRESS)
		{
			return;
		}
		if (progress >= missionData.auxiliarValue)
		{
			// Adds Time.fixedDeltaTime rather than measured time, so the timer is right only at
			// one call per physics step; at 0.02 s a 3 s target needs 150 calls in a row.
			missionDataPrefs.currentValue += Time.fixedDeltaTime;
			tempcheck = CheckProgress();
			if (tempcheck && missionSlot != null)
			{
				missionSlot.MissionCompleted();
			}
		}
		else
		{
			// One low reading wipes the streak, while the state stays IN_PROGRESS.
			missionDataPrefs.currentValue = 0f;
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
