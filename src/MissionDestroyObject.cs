/*
 * Counts one unit per report whose progress, cast to int, equals the mission's auxiliarValue, and
 * only while a slot is attached; the count completes the mission and stops at the target.
 */
using UnityEngine;

public class MissionDestroyObject : Mission
{
	private bool tempcheck;
	public override void RecordProgress(float progress)
	{
		if (missionDataPrefs.state != MissionState.IN_PROGRESS)
		{
			return;
		}
		// The cast truncates toward zero, so a report of 2.9 compares as 2 against auxiliarValue.
		if (missionSlot != null && (int)progress == missionData.auxiliarValue)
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
