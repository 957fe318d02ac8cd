/*
 * Gathers the missions from every typed list into one list and gives each one fresh progress. It
 * then pairs each scene slot with the mission whose data id matches the slot's mission id. A slot
 * with saved data hands its saved progress to that mission. A slot without saved data takes the
 * mission's fresh progress object, so both share one object, which MissionSlot.MissionCompleted
 * later saves. Init needs the lists filled and each mission's missionData set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Holds the missions that MissionInstantiater builds and puts each slot's mission in its slot.
/// </summary>
public class MissionsManager : MonoBehaviour
{
	public List<MissionDriveDistance> drivenDistanceMissions;
	public List<MissionDriftDistance> driftDistanceMissions;
	public List<MissionPhotoCount> photoCounterMissions;
	public List<MissionJumpTotalTime> jumpTimeMissions;
	public List<MissionJumpTimeAtOnce> jumpTimeAtOnceMissions;
	public List<MissionJumpCount> jumpCountMissions;
	public List<MissionCustomizeCar> customizeCarMissions;
	public List<MissionDestroyObject> destroyLampPost;
	public List<MissionSpeedLimitTime> speedLimitTimeMissions;
	public List<MissionScratchCount> scratchCounter;
	public List<MissionJumpTruck> jumpTruckMissions;
	public List<MissionJumpDoughnut> jumpDoughnutMissions;
	public List<MissionJumpTubePlatform> jumpTubePlatformMissions;
	public List<MissionCompleteChallengeCount> completeChallengeCountMissions;
	public List<MissionBullEyeCount> bullEyeCountMissions;
	public List<MissionBullEyeRewardCount> bullEyeRewardCountMissions;
	public List<MissionBurnoutTimeAtOnce> burnoutTimeAtOnceMissions;
	public List<MissionRepairCar> repairCarMissions;

	[Header("Slots")]
	public MissionSlot[] missionSlots;

	/// <summary>
	/// Every mission starts with fresh progress; a slot's mission then takes the slot and its saved progress.
	/// </summary>
	public void Init()
	{
		IEnumerable<Mission>[] lists = { drivenDistanceMissions, driftDistanceMissions, photoCounterMissions, jumpTimeMissions,
			jumpTimeAtOnceMissions, jumpCountMissions, customizeCarMissions, destroyLampPost, speedLimitTimeMissions, scratchCounter,
			jumpTruckMissions, jumpDoughnutMissions, jumpTubePlatformMissions, completeChallengeCountMissions, bullEyeCountMissions,
			bullEyeRewardCountMissions, burnoutTimeAtOnceMissions, repairCarMissions };
		List<Mission> missions = lists.SelectMany(list => list).ToList();
		foreach (Mission mission in missions)
		{
			// This runs before the slot loop, so missions outside any slot start at zero in
			// IN_PROGRESS, the enum's default value.
			mission.missionDataPrefs = new MissionDataPrefs();
		}
		foreach (MissionSlot slot in missionSlots)
		{
			// Load may replace missionSlotData, so the slot's mission id is read only after this
			// call.
			bool saved = slot.Load();
			Mission mission = missions.Find(m => m.missionData.id == slot.missionSlotData.missionId);
			mission.missionSlot = slot;
			if (saved)
			{
				// The mission now uses the saved object, so its progress continues from the last
				// save.
				mission.missionDataPrefs = slot.missionSlotData.missionDataPrefs;
			}
			else
			{
				// The object is shared, not copied, so progress recorded on the mission is what
				// the slot saves on completion.
				slot.missionSlotData.missionDataPrefs = mission.missionDataPrefs;
			}
		}
	}
}
