/// <summary>
/// A shop tab: its marker lights when something on its page can be bought with the gold at hand,
/// as the bottom bar's shop marker does (UIPlayBottom.refreshShopMarker).
/// </summary>
public class UIShopTabItem : UIWindowTabItem
{
    public override void refreshMarker()
    {
        if (id == (int)eShopTab.Crew)
        {
            setActiveMarker(User.instance.userCrew.canAcquires());
        }
        else if (id == (int)eShopTab.Boat)
        {
            setActiveMarker(User.instance.userBoat.canAcquires());
        }
        else if (id == (int)eShopTab.OptionItem)
        {
            setActiveMarker(User.instance.userOptionItem.canAcquires());
        }
        else
        {
            setActiveMarker(false);
        }
    }
}
