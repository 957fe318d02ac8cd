/*
 * Exercises the mission manager on a launched scene, feeding progress values straight into
 * missions and reading their saved state and current value. Missions are gathered by reflecting
 * over the manager's public fields that hold Mission sequences. The tests cover building from the
 * economy data, summing, counting, at-once and speed-limit rules, the slot requirement, reset and
 * what survives a relaunch.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : SceneTest
{
	MissionsManager manager { get { return scene.missionsManager; } }

	List<Mission> AllMissions()
	{
		// Reads every public field and keeps only the values that are Mission sequences,
		// flattening them into one list; other fields drop out at OfType.
		return typeof( MissionsManager ).GetFields().Select( f => f.GetValue( manager ) ).OfType<IEnumerable<Mission>>().SelectMany( l => l ).ToList();
	}

	static void Record( Mission mission , params float[] progress )
	{
		foreach( float p in progress ) mission.RecordProgress( p );
	}

	static void AssertProgress( Mission mission , MissionState state , float value )
	{
		Assert.Equal( state , mission.missionDataPrefs.state );
		// Compares to three decimal places, since progress is summed in floats.
		Assert.Equal( value , mission.missionDataPrefs.currentValue , 3 );
	}

	[Fact]
	public void StartBuildsOneMissionPerDataUnderItsParentAndInitRuns()
	{
		Launch();
		List<Mission> missions = AllMissions();
		// The built missions must match the data records one to one by id, across 18 distinct
		// mission kinds.
		Assert.Equal( EconomyManager.instance.missionDAO.missions.OrderBy( d => d.id ) , missions.Select( m => m.missionData ).OrderBy( d => d.id ) );
		Assert.Equal( 18 , missions.Select( m => m.missionData.mission ).Distinct().Count() );
		Assert.All( missions , m => Assert.Equal( m.missionData.mission + "_" + m.missionData.id , m.name ) );
		Assert.All( missions , m => AssertProgress( m , MissionState.IN_PROGRESS , 0 ) );
		// Names are kind plus id, so the two jump-count records give these names. Both sit under
		// the jump counter, and the first is bound to slot 0.
		Assert.Equal( new[] { "JUMP_COUNT_6" , "JUMP_COUNT_12" } , manager.jumpCountMissions.Select( m => m.name ) );
		Assert.All( manager.jumpCountMissions , m => Assert.Same( scene.missionInstantiater.parentJumpCounter.transform , m.transform.parent ) );
		Assert.Same( manager.missionSlots[0] , manager.jumpCountMissions[0].missionSlot );
	}

	[Fact]
	public void SummingMissionsClampAtTheTargetTellTheirSlotOnceAndStop()
	{
		Launch();
		Mission[] summing = { manager.drivenDistanceMissions[0] , manager.driftDistanceMissions[0] , manager.photoCounterMissions[0] ,
			manager.customizeCarMissions[0] , manager.jumpTruckMissions[0] , manager.jumpDoughnutMissions[0] , manager.jumpTubePlatformMissions[0] ,
			manager.completeChallengeCountMissions[0] , manager.bullEyeCountMissions[0] , manager.bullEyeRewardCountMissions[0] , manager.repairCarMissions[0] };
		foreach( Mission mission in summing )
		{
			float target = mission.missionData.targetValue;
			// A slot is set because some of these missions drop progress without one. Recording
			// 0.6 and then 0.6 again would reach 1.2 times the target, which must clamp to the
			// target and complete, and the extra target value must not add more. Each mission
			// prints completed once.
			mission.missionSlot = manager.missionSlots[0];
			Record( mission , target * 0.6f );
			AssertProgress( mission , MissionState.IN_PROGRESS , target * 0.6f );
			Record( mission , target * 0.6f , target );
			AssertProgress( mission , MissionState.COMPLETED , target );
		}
		Assert.Equal( summing.Length , Count( "completed" ) );
	}

	[Fact]
	public void WithoutASlotOnlyTheSlotBoundMissionsDropProgress()
	{
		Launch();
		Mission[] slotBound = { manager.photoCounterMissions[0] , manager.customizeCarMissions[0] , manager.completeChallengeCountMissions[0] ,
			manager.repairCarMissions[0] , manager.destroyLampPost[0] };
		foreach( Mission mission in slotBound )
		{
			// Even the target value leaves these missions at zero without a slot. Driven distance
			// completes without one, and, having no slot, prints no completion.
			Record( mission , mission.missionData.auxiliarValue , mission.missionData.targetValue );
			AssertProgress( mission , MissionState.IN_PROGRESS , 0 );
		}
		Mission driven = manager.drivenDistanceMissions[0];
		Record( driven , driven.missionData.targetValue );
		AssertProgress( driven , MissionState.COMPLETED , driven.missionData.targetValue );
		Assert.Equal( 0 , Count( "completed" ) );
	}

	[Fact]
	public void CountingMissionsCountOnlyTheEventsTheirFilterLetsThrough()
	{
		Launch();
		Mission jumps = manager.jumpCountMissions[0];
		// Three jump events count as two, so the filter drops one of them. Airtime ends at 0.8 and
		// the lamp-post counter at two of three, while the scratch counter completes at 3.
		Record( jumps , 0.4f , 0.5f , 3f );
		AssertProgress( jumps , MissionState.IN_PROGRESS , 2 );

		Mission airtime = manager.jumpTimeMissions[0];
		Record( airtime , 0.4f , 0.4f , 0.8f );
		AssertProgress( airtime , MissionState.IN_PROGRESS , 0.8f );

		Mission breakables = manager.destroyLampPost[0];
		breakables.missionSlot = manager.missionSlots[0];
		Record( breakables , 3f , 2.7f , 2f );
		AssertProgress( breakables , MissionState.IN_PROGRESS , 2 );

		Mission scratches = manager.scratchCounter[0];
		Record( scratches , 2f , 3f , 3f , 2.9f , 4f );
		AssertProgress( scratches , MissionState.COMPLETED , 3 );
	}

	[Fact]
	public void AtOnceMissionsNeedOneLongEnoughEventAndKeepItsValue()
	{
		Launch();
		Mission jump = manager.jumpTimeAtOnceMissions[0];
		// Two events of 2 leave the mission at zero, so time is not summed. A single 4.2 completes
		// it and keeps 4.2 rather than the target; burnout likewise keeps 5.
		Record( jump , 2f , 2f );
		AssertProgress( jump , MissionState.IN_PROGRESS , 0 );
		Record( jump , 4.2f );
		AssertProgress( jump , MissionState.COMPLETED , 4.2f );

		Mission burnout = manager.burnoutTimeAtOnceMissions[0];
		Record( burnout , 3f , 3f );
		AssertProgress( burnout , MissionState.IN_PROGRESS , 0 );
		Record( burnout , 5f );
		AssertProgress( burnout , MissionState.COMPLETED , 5 );
	}

	[Fact]
	public void SpeedLimitTimeCountsPhysicsStepsAboveTheLimitAndRestartsBelowIt()
	{
		Launch();
		Mission speed = manager.speedLimitTimeMissions[0];
		// Each call above the limit adds one fixed time step, so 100 calls give 100 times
		// fixedDeltaTime. One call at 99 resets the value to zero, and 160 calls at 100 run past
		// three seconds and hold at 3.
		for( int step = 0; step < 100; step++ ) speed.RecordProgress( 120 );
		AssertProgress( speed , MissionState.IN_PROGRESS , 100 * Time.fixedDeltaTime );
		Record( speed , 99 );
		AssertProgress( speed , MissionState.IN_PROGRESS , 0 );
		for( int step = 0; step < 160; step++ ) speed.RecordProgress( 100 );
		AssertProgress( speed , MissionState.COMPLETED , 3 );
	}

	[Fact]
	public void ResetProgressStartsAMissionOver()
	{
		Launch();
		Mission drift = manager.driftDistanceMissions[0];
		Record( drift , 600 );
		// Reset returns the mission to in progress at zero, and later progress counts from there.
		drift.ResetProgress();
		AssertProgress( drift , MissionState.IN_PROGRESS , 0 );
		Record( drift , 100 );
		AssertProgress( drift , MissionState.IN_PROGRESS , 100 );
	}

	[Fact]
	public void ACompletedSlotMissionIsStillCompletedAfterARestart()
	{
		Launch();
		// Five jumps complete the first mission, and it is still completed at 5 after the
		// relaunch. The second mission's single jump is not restored.
		Record( manager.jumpCountMissions[0] , 1 , 1 , 1 , 1 , 1 );
		Record( manager.jumpCountMissions[1] , 1 );
		PlayerLoop.Clear();

		Launch();
		AssertProgress( manager.jumpCountMissions[0] , MissionState.COMPLETED , 5 );
		AssertProgress( manager.jumpCountMissions[1] , MissionState.IN_PROGRESS , 0 );
	}
}
