/*
 * Sums reported progress into the saved value only while the mission is in progress and a mission
 * slot is set, so reports made with no slot attached are lost rather than stored.
 */
using UnityEngine;

public class MissionCustomizeCar : Mission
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
			// Once the target is met the state becomes COMPLETED, which makes RecordProgress
			// ignore every later report.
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
