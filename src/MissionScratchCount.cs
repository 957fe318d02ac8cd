/*
 * Counts one per report whose progress is at least the target, then compares that count with the
 * same target, so each qualifying report adds one regardless of its size.
 */
using UnityEngine;

public class MissionScratchCount : Mission
{
	private bool tempcheck;
	public override void RecordProgress(float progress)
	{
		if (missionDataPrefs.state != MissionState.IN_PROGRESS)
		{
			return;
		}
		// With a target of 3, reports of 2, 5, 3 and 4 give counts of 0, 1, 2 and 3, and the last
		// one completes the mission.
		if (progress >= missionData.targetValue)
		{
			missionDataPrefs.currentValue++;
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
