using UnityEngine;

/// <summary>
/// Each bull's-eye hit adds its progress value directly, until the target is reached.
/// </summary>
public class MissionBullEyeCount : Mission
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

	/// <summary>
	/// Clamping keeps currentValue at or below targetValue once the mission is done.
	/// </summary>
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
