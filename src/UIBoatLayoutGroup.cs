/*
 * Adds one boat item for each entry in the user's boat collection, passing the entry's key as the
 * boat table id.
 */
using NLib;

public class UIBoatLayoutGroup : UILayoutGroup
{
    public override void initialize(UILayoutGroupCreateData createData)
    {
        base.initialize(createData);

        var boats = NonMonoSingleton<User>.instance.userBoat.getBoatsEnumerator();
        while (boats.MoveNext())
        {
            UIBoatLayoutGroupItemCreateData itemCreateData = new UIBoatLayoutGroupItemCreateData();
            itemCreateData.tableId = boats.Current.Key;
            addItem<UIBoatLayoutGroupItem>(itemCreateData);
        }
    }
}
