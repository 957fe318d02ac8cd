/*
 * Counts jumps: each report of at least 0.5 made while in progress adds exactly one to the saved
 * value whatever its size, and reaching the target completes the mission and caps the count.
 */
using UnityEngine;

public class MissionJumpCount : Mission
{
	private const float minimunTimeToBeJump = 0.5f;

	private bool tempcheck;
	public override void RecordProgress(float progress)
	{
		if (missionDataPrefs.state != MissionState.IN_PROGRESS)
		{
			return;
		}
		// The literal matches minimunTimeToBeJump: a report of 0.4 adds nothing, while 2.0 adds
		// one.
		if (progress >= 0.5f)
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
