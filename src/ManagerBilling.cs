/// <summary>
/// The player's credits.
/// </summary>
public class ManagerBilling : Singleton<ManagerBilling> {

	private string TAG = "ManagerBilling" ;

	public const string KEY_CREDITS = "credits" ;

	public void Give( Price price ){
		// Credits are stored as a decimal string, and a missing key reads as "0". With nothing
		// saved, giving 50 stores "50".
		int credits = int.Parse( ManagerPlayerPrefs.instance.GetString( KEY_CREDITS , "0" ) ) + price.amount ;
		ManagerPlayerPrefs.instance.SetString( KEY_CREDITS , credits + string.Empty );
		Logger.Log( TAG , "Gave " + price.amount + " credits, now " + credits );
	}
}
