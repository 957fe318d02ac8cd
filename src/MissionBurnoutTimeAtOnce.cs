using UnityEngine;

/// <summary>
/// Only a single burnout at least as long as the target counts. Shorter burnouts leave currentValue
/// unchanged instead of adding up.
/// </summary>
public class MissionBurnoutTimeAtOnce : Mission
{
	private bool tempcheck;
	public override void RecordProgress(float progress)
	{
		if (missionDataPrefs.state != MissionState.IN_PROGRESS)
		{
			return;
		}
		if (progress >= missionData.targetValue)
		{
			missionDataPrefs.currentValue = progress;
			tempcheck = CheckProgress();
			if (tempcheck && missionSlot != null)
			{
				missionSlot.MissionCompleted();
			}
		}
	}

	/// <summary>
	/// No clamp is applied here, so currentValue keeps the qualifying burnout's real length. For
	/// example, 4.2 against a target of 3 stays 4.2.
	/// </summary>
	public override bool CheckProgress()
	{
		if (missionDataPrefs.currentValue >= missionData.targetValue)
		{
			missionDataPrefs.state = MissionState.COMPLETED;
			return true;
		}
		return false;
	}

	public override void ResetProgress()
	{
		base.ResetProgress();
	}
}
