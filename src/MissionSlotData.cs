/// <summary>
/// Serializable per-slot save record holding timers, saved progress and mission id.
/// </summary>
[System.Serializable]
public class MissionSlotData  {
    public float timeWaitLeft;
    public float timeGameLeft;
    public MissionDataPrefs missionDataPrefs;
    public int missionId;
}
