/// <summary>
/// The pop-up that offers the current bundle, closed as the custom ad pop-up is.
/// </summary>
public class GUIPnPopUpOffer : GUIWdCustomAds {
}
