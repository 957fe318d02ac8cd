/*
 * Builds the scene's mission objects at startup and hands them to the MissionsManager on the same
 * GameObject. Awake caches that manager; Start asks the EconomyManager singleton's missionDAO for
 * the records of each mission type, clones that type's prefab once per record under the type's
 * parent, and collects the resulting components into typed lists. Every list is assigned to the
 * manager before Init is called, so the manager receives the full set in one step. The private
 * Instantiate overload picks which Mission component to read from each clone by the record's
 * mission type and attaches the record to it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Needs a MissionsManager on the same GameObject, since Awake fetches it with GetComponent and
/// Start uses it without a null check.
/// </summary>
public class MissionInstantiater : MonoBehaviour {

    /// <summary>
    /// One prefab per mission type; each must carry the Mission subclass that the Instantiate
    /// switch reads for that type, or the returned mission is null and setting its data throws.
    /// </summary>
    [Header("Prefab references")]
    public GameObject prefabMissionDriven;
    public GameObject prefabMissionDrift;
    public GameObject prefabMissionPhoto;
    public GameObject prefabMissionJump;
    public GameObject prefabMissionJumpAtOnce;
    public GameObject prefabMissionJumpCounter;
    public GameObject prefabMissionCustomizeCar;
    public GameObject prefabMissionDestroyLampPosts;
    public GameObject prefabMissionScratchCount;
    public GameObject prefabMissionJumpTruck;
    public GameObject prefabMissionJumpDoughnut;
    public GameObject prefabMissionJumpTubePlatform;
    public GameObject prefabMissionSpeedLimitTime;
    public GameObject prefabMissionCompleteChallengeCount;
    public GameObject prefabMissionBullEyeCount;
    public GameObject prefabMissionBullEyeRewardCount;
    public GameObject prefabMissionBurnoutTimeAtOnce;
    public GameObject prefabMissionRepairCar;

    /// <summary>
    /// Containers the clones are parented under, one per type; Instantiate reads parent.transform,
    /// so each must be assigned in the Inspector for every type that has records.
    /// </summary>
    [Header("Parents to instantiate")]
    public GameObject parentDriven;
    public GameObject parentDrift;
    public GameObject parentPhoto;
    public GameObject parentJump;
    public GameObject parentJumpAtOnce;
    public GameObject parentJumpCounter;
    public GameObject parentCustomizeCar;
    public GameObject parentDestroyLampPosts;
    public GameObject parentMissionScratchCount;
    public GameObject parentMissionsJumpTruck;
    public GameObject parentMissionsJumpDoughnut;
    public GameObject parentMissionsJumpTubePlatform;
    public GameObject parentMissionsSpeedLimitTime;
    public GameObject parentMissionsCompleteChallengeCount;
    public GameObject parentMissionBullEyeCount;
    public GameObject parentMissionBullEyeRewardCount;
    public GameObject parentMissionBurnoutTimeAtOnce;
    public GameObject parentMissionRepairCar;

    /// <summary>
    /// Set in Awake; Start fills its list fields and then calls Init.
    /// </summary>
    private MissionsManager manager;

	/// <summary>
	/// Fetching in Awake makes the reference available before Start runs on this same object.
	/// </summary>
	void Awake () 
    {
        manager = GetComponent<MissionsManager>();
	}

    /// <summary>
    /// Runs once; every step builds on the manager cached in Awake, and the final Init call depends
    /// on all the list assignments before it.
    /// </summary>
    void Start ()
    {
        // Eighteen queries, one per MissionType the switch handles; an empty array simply yields
        // an empty list below, and the order of fetches is free since each list is built
        // independently.
        MissionData[] arrayDriven = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.DRIVEN_DISTANCE);
        MissionData[] arrayDrift = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.DRIFT_DISTANCE);
        MissionData[] arrayPhoto = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.PHOTO_COUNTER);
        MissionData[] arrayJump = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.JUMP_TIME);
        MissionData[] arrayJumpAtOnce = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.JUMP_TIME_AT_ONCE);
        MissionData[] arrayJumpCount = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.JUMP_COUNT);
        MissionData[] arrayCustomize = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.CUSTOMIZE_CAR);
        MissionData[] arrayDestroyLampPosts = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.DESTROY_BREAKABLES);
        MissionData[] arraySpeedLimitTime = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.SPEED_LIMIT_TIME);
        MissionData[] arrayScratchCount = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.SCRATCH_COUNT);
        MissionData[] arrayJumpTruck = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.JUMP_TRUCK);
        MissionData[] arrayJumpDoughnut = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.JUMP_DOUGHNUT);
        MissionData[] arrayJumpTubePlatform = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.JUMP_TUBE_PLATFORM);
        MissionData[] arrayCompleteChallengeCount = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.COMPLETE_CHALLENGE_COUNT);
        MissionData[] arrayBullEyeCount = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.BULLEYE_COUNT);
        MissionData[] arrayBullEyeRewardCount = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.BULLEYE_REWARD_COUNT);
        MissionData[] arrayBurnoutTimeAtOnce = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.BURNOUT_TIME_AT_ONCE);
        MissionData[] arrayRepairCar = Singleton<EconomyManager>.instance.missionDAO.GetMissionsDataByType(MissionType.REPAIR_CAR);

        // Each loop clones one prefab per record and casts the returned Mission to the list's
        // type; the cast succeeds as long as the DAO returns records whose mission field matches
        // the requested type, because that field is what the switch in Instantiate keys on.
        List<MissionDriveDistance> drivenList = new List<MissionDriveDistance>();
        for (int i = 0; i < arrayDriven.Length; i++)
        {
            drivenList.Add((MissionDriveDistance)Instantiate(arrayDriven[i], prefabMissionDriven, parentDriven));
        }

        List<MissionDriftDistance> driftList = new List<MissionDriftDistance>();
        for (int i = 0; i < arrayDrift.Length; i++)
        {
			driftList.Add((MissionDriftDistance)Instantiate(arrayDrift[i], prefabMissionDrift, parentDrift));
        }

        List<MissionPhotoCount> photoCountList = new List<MissionPhotoCount>();
        for (int i = 0; i < arrayPhoto.Length; i++)
        {
			photoCountList.Add((MissionPhotoCount)Instantiate(arrayPhoto[i], prefabMissionPhoto, parentPhoto));
        }

        List<MissionJumpTotalTime> jumpList = new List<MissionJumpTotalTime>();
        for (int i = 0; i < arrayJump.Length; i++)
        {
            jumpList.Add((MissionJumpTotalTime)Instantiate(arrayJump[i], prefabMissionJump, parentJump));
        }

        List<MissionJumpTimeAtOnce> jumpAtOnceList = new List<MissionJumpTimeAtOnce>();
        for (int i = 0; i < arrayJumpAtOnce.Length; i++)
        {
            jumpAtOnceList.Add((MissionJumpTimeAtOnce)Instantiate(arrayJumpAtOnce[i], prefabMissionJumpAtOnce, parentJumpAtOnce));
        }

        List<MissionJumpCount> jumpCountList = new List<MissionJumpCount>();
        for (int i = 0; i < arrayJumpCount.Length; i++)
        {
            jumpCountList.Add((MissionJumpCount)Instantiate(arrayJumpCount[i], prefabMissionJumpCounter, parentJumpCounter));
        }

        List<MissionCustomizeCar> customizeCarList = new List<MissionCustomizeCar>();
        for (int i = 0; i < arrayCustomize.Length; i++)
        {
            customizeCarList.Add((MissionCustomizeCar)Instantiate(arrayCustomize[i], prefabMissionCustomizeCar, parentCustomizeCar));
        }

        // DESTROY_BREAKABLES records use the lamp-post prefab and parent and end up in
        // manager.destroyLampPost; each clone then counts only reports matching its record's
        // auxiliarValue.
        List<MissionDestroyObject> destroyLampPostList = new List<MissionDestroyObject>();
        for (int i = 0; i < arrayDestroyLampPosts.Length; i++)
        {
            destroyLampPostList.Add((MissionDestroyObject)Instantiate(arrayDestroyLampPosts[i], prefabMissionDestroyLampPosts, parentDestroyLampPosts));
        }

        List<MissionSpeedLimitTime> speedLimitTimeList = new List<MissionSpeedLimitTime>();
        for (int i = 0; i < arraySpeedLimitTime.Length; i++)
        {
            speedLimitTimeList.Add((MissionSpeedLimitTime)Instantiate(arraySpeedLimitTime[i], prefabMissionSpeedLimitTime, parentMissionsSpeedLimitTime));
        }

        List<MissionScratchCount> scratchCountList = new List<MissionScratchCount>();
        for (int i = 0; i < arrayScratchCount.Length; i++)
        {
            scratchCountList.Add((MissionScratchCount)Instantiate(arrayScratchCount[i], prefabMissionScratchCount, parentMissionScratchCount));
        }

        List<MissionJumpTruck> jumpTruckList = new List<MissionJumpTruck>();
        for (int i = 0; i < arrayJumpTruck.Length; i++)
        {
            jumpTruckList.Add((MissionJumpTruck)Instantiate(arrayJumpTruck[i], prefabMissionJumpTruck, parentMissionsJumpTruck));
        }

        List<MissionJumpDoughnut> jumpDoughnutList = new List<MissionJumpDoughnut>();
        for (int i = 0; i < arrayJumpDoughnut.Length; i++)
        {
            jumpDoughnutList.Add((MissionJumpDoughnut)Instantiate(arrayJumpDoughnut[i], prefabMissionJumpDoughnut, parentMissionsJumpDoughnut));
        }

        List<MissionJumpTubePlatform> jumpTubePlatformList = new List<MissionJumpTubePlatform>();
        for (int i = 0; i < arrayJumpTubePlatform.Length; i++)
        {
            jumpTubePlatformList.Add((MissionJumpTubePlatform)Instantiate(arrayJumpTubePlatform[i], prefabMissionJumpTubePlatform, parentMissionsJumpTubePlatform));
        }

		List<MissionCompleteChallengeCount> completeChallengeCountList = new List<MissionCompleteChallengeCount>();
		for (int i = 0; i < arrayCompleteChallengeCount.Length; i++)
		{
			completeChallengeCountList.Add((MissionCompleteChallengeCount)Instantiate(arrayCompleteChallengeCount[i], prefabMissionCompleteChallengeCount, parentMissionsCompleteChallengeCount));
		}

		List<MissionBullEyeCount> bullEyeCountList = new List<MissionBullEyeCount>();
		for (int i = 0; i < arrayBullEyeCount.Length; i++)
		{
			bullEyeCountList.Add((MissionBullEyeCount)Instantiate(arrayBullEyeCount[i], prefabMissionBullEyeCount, parentMissionBullEyeCount));
		}

		List<MissionBullEyeRewardCount> bullEyeRewardCountList = new List<MissionBullEyeRewardCount>();
		for (int i = 0; i < arrayBullEyeRewardCount.Length; i++)
		{
			bullEyeRewardCountList.Add((MissionBullEyeRewardCount)Instantiate(arrayBullEyeRewardCount[i], prefabMissionBullEyeRewardCount, parentMissionBullEyeRewardCount));
		}

		List<MissionBurnoutTimeAtOnce> burnoutTimeAtOnceList = new List<MissionBurnoutTimeAtOnce>();
		for (int i = 0; i < arrayBurnoutTimeAtOnce.Length; i++)
		{
			burnoutTimeAtOnceList.Add((MissionBurnoutTimeAtOnce)Instantiate (arrayBurnoutTimeAtOnce[i], prefabMissionBurnoutTimeAtOnce, parentMissionBurnoutTimeAtOnce));
		}

		List<MissionRepairCar> repairCarList = new List<MissionRepairCar>();
		for (int i = 0; i < arrayRepairCar.Length; i++)
		{
			repairCarList.Add((MissionRepairCar)Instantiate(arrayRepairCar[i], prefabMissionRepairCar, parentMissionRepairCar));
		}

        // Assignments follow the building of all lists, so no manager field is touched if a clone
        // fails partway through.
        manager.drivenDistanceMissions          = drivenList;
        manager.driftDistanceMissions           = driftList;
        manager.photoCounterMissions            = photoCountList;
        manager.jumpTimeMissions                = jumpList;
        manager.jumpTimeAtOnceMissions          = jumpAtOnceList;
        manager.jumpCountMissions               = jumpCountList;
        manager.customizeCarMissions            = customizeCarList;
        manager.destroyLampPost                 = destroyLampPostList;
        manager.speedLimitTimeMissions              = speedLimitTimeList;
        manager.scratchCounter                  = scratchCountList;
        manager.jumpTruckMissions               = jumpTruckList;
        manager.jumpDoughnutMissions            = jumpDoughnutList;
        manager.jumpTubePlatformMissions        = jumpTubePlatformList;
		manager.completeChallengeCountMissions	= completeChallengeCountList;
		manager.bullEyeCountMissions 			= bullEyeCountList;
		manager.bullEyeRewardCountMissions		= bullEyeRewardCountList;
		manager.burnoutTimeAtOnceMissions		= burnoutTimeAtOnceList;
		manager.repairCarMissions				= repairCarList;

		// Init comes last so it runs with every list field already set; if an earlier step throws,
		// for example on a missing parent, Init is never reached.
		manager.Init();
	}

	/// <summary>
	/// Clones prefabMission at this object's position with no rotation, reparents it, picks the
	/// Mission subclass for data.mission, names the clone and attaches the record; the caller casts
	/// the result to its list type.
	/// </summary>
	private Mission Instantiate(MissionData data, GameObject prefabMission, GameObject parent)
	{
        // This overload name shadows Unity's Instantiate, but the (GameObject, Vector3,
        // Quaternion) arguments do not fit the private signature, so the call resolves to
        // Object.Instantiate, whose Object result is cast to GameObject.
        GameObject go = (GameObject)Instantiate(prefabMission, transform.position, Quaternion.identity);
		// SetParent keeps world position by default, so the clone stays at this object's position
		// under its new parent.
		go.transform.SetParent(parent.transform);

		Mission mission = null;

		// The switch only decides which component type GetComponent looks for; a prefab lacking
		// that component yields null, and the missionData assignment below then throws.
		switch (data.mission)
		{
		    // Each case pairs a MissionType with the subclass whose list Start puts it in; a new
		    // type needs a case here and a list there.
		    case MissionType.DRIVEN_DISTANCE:
			    mission = go.GetComponent<MissionDriveDistance>();
		        break;
		    case MissionType.DRIFT_DISTANCE:
				mission = go.GetComponent<MissionDriftDistance>();
				break;
		    case MissionType.PHOTO_COUNTER:
				mission = go.GetComponent<MissionPhotoCount>();
				break;
		    case MissionType.JUMP_TIME:
				mission = go.GetComponent<MissionJumpTotalTime>();
				break;
		    case MissionType.JUMP_TIME_AT_ONCE:
                mission = go.GetComponent<MissionJumpTimeAtOnce>();
		        break;
		    case MissionType.JUMP_COUNT:
				mission = go.GetComponent<MissionJumpCount>();
				break;
		    case MissionType.CUSTOMIZE_CAR:
				mission = go.GetComponent<MissionCustomizeCar>();
				break;
		    case MissionType.DESTROY_BREAKABLES:
				mission = go.GetComponent<MissionDestroyObject>();
				break;
		    case MissionType.SPEED_LIMIT_TIME:
				mission = go.GetComponent<MissionSpeedLimitTime>();
				break;
		    case MissionType.SCRATCH_COUNT:
				mission = go.GetComponent<MissionScratchCount>();
				break;
		    case MissionType.JUMP_TRUCK:
                mission = go.GetComponent<MissionJumpTruck>();
		        break;
		    case MissionType.JUMP_DOUGHNUT:
                mission = go.GetComponent<MissionJumpDoughnut>();
		        break;
		    case MissionType.JUMP_TUBE_PLATFORM:
                mission = go.GetComponent<MissionJumpTubePlatform>();
		        break;
		    case MissionType.COMPLETE_CHALLENGE_COUNT:
				mission = go.GetComponent<MissionCompleteChallengeCount>();
				break;
		    case MissionType.BULLEYE_COUNT:
				mission = go.GetComponent<MissionBullEyeCount>();
                break;
		    case MissionType.BULLEYE_REWARD_COUNT:
				mission = go.GetComponent<MissionBullEyeRewardCount>();
                break;
		    case MissionType.BURNOUT_TIME_AT_ONCE:
				mission = go.GetComponent<MissionBurnoutTimeAtOnce>();
                break;
		    case MissionType.REPAIR_CAR:
				mission = go.GetComponent<MissionRepairCar>();
                break;
			// Unlisted types read a MissionDriftDistance component; Start requests only the
			// eighteen listed types, so this branch runs only if a record's type differs from the
			// one it was fetched by.
			default:
				mission = go.GetComponent<MissionDriftDistance>();
		        break;
		}

		// The name is the enum name, an underscore and the record id, e.g. DRIFT_DISTANCE_7 for id
		// 7.
		go.name                 = data.mission.ToString() + "_" + data.id;
		// The record is attached after cloning, so any Awake or OnEnable on an active prefab's
		// Mission component has already run without missionData set.
		mission.missionData     = data;
		return                  mission;
	}
}
