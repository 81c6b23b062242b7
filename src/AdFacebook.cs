/// <summary>
/// Audience Network units report FacebookBidding as their network.
/// </summary>
public class AdFacebook : NLib.AdsUnit
{
    public override eCom comType
    {
        get { return eCom.FacebookBidding; }
    }
}
