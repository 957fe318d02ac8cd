/*
 * Accumulates reported amounts into the saved value while in progress, even without a slot;
 * CheckProgress marks completion and caps the value, and the slot is told only if present.
 */
using UnityEngine;

public class MissionDriveDistance : Mission
{
	private bool tempcheck;
	public override void RecordProgress(float progress)
	{
		if (missionDataPrefs.state != MissionState.IN_PROGRESS)
		{
			return;
		}
		// E.g. 80 stored plus 30 against a target of 100 leaves 100 after CheckProgress.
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
