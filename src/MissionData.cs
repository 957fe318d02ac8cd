/// <summary>
/// One mission of the data file.
/// </summary>
[System.Serializable]
public class MissionData
{
	public MissionType mission;
	public int id;
	public float targetValue;
	public int auxiliarValue;
}
