/// <summary>
/// A credit amount, marked serializable so it can be read from and written to data.
/// </summary>
[System.Serializable]
public class Price {
	public int amount ;
}
