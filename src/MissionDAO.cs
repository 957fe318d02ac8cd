/// <summary>
/// The missions of the game's data file, loaded by EconomyManager.
/// </summary>
[System.Serializable]
public class MissionDAO
{
	public MissionData[] missions;

	public MissionData[] GetMissionsDataByType(MissionType type)
	{
		return System.Array.FindAll(missions, data => data.mission == type);
	}
}
