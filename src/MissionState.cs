/// <summary>
/// A mission is either still counting progress or completed.
/// </summary>
public enum MissionState
{
	IN_PROGRESS,
	COMPLETED
}
