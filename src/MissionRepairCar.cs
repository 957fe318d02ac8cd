/*
 * Records reported progress only while the mission is in progress and a mission slot is attached,
 * adding it to the saved value; reaching the target completes the mission and notifies the slot.
 */
using UnityEngine;

public class MissionRepairCar : Mission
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
			// Capping keeps the saved value equal to the target, e.g. 2 plus 2 against 3 stores 3.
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
