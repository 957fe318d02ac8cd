/// <summary>
/// A mission's progress, saved with its slot.
/// </summary>
[System.Serializable]
public class MissionDataPrefs
{
	public MissionState state;
	public float currentValue;
}
