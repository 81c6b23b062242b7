/*
 * Builds a toast's description text from a reward package. Each reward entry the package lists is
 * looked up in the reward table, and each gold or no-ads reward adds one acquire message line to
 * the window's description.
 */
using System.Text;

public class UIPackageToastWindow : UIToastWindow
{
    public override void initialize(NLib.UIWindowCreateData createData)
    {
        base.initialize(createData);

        // If the create data is of any other type, this is null and the package row lookup below
        // throws.
        var packageCreateData = createData as UIPackageToastWindowCreateData;

        var rewardTable = NLib.NonMonoSingleton<GameTableManager>.instance.getTable<RewardTable>((int)eTable.Reward);
        var rewardPackageRow = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardPackageRow>((int)eTable.RewardPackage, packageCreateData.rewardPackageId);

        var sb = new StringBuilder();
        var rewardEnumerator = rewardPackageRow.getPackageEnumerator();
        while (rewardEnumerator.MoveNext())
        {
            var rewardRow = rewardTable.getRow<RewardRow>(rewardEnumerator.Current.rewardItemId);
            // Rewards of any other type add no line. For gold, maxCount is joined directly before
            // the gold text, so 500 becomes "500" followed by that text.
            if (rewardRow.rewardType == eRewardType.Gold)
            {
                sb.AppendLine(StringHelper.get(eString.MsgAcquire, rewardRow.maxCount + StringHelper.get(eString.Gold)));
            }
            else if (rewardRow.rewardType == eRewardType.NoAds)
            {
                sb.AppendLine(StringHelper.get(eString.MsgAcquire, StringHelper.get(eString.NoAds)));
            }
        }
        m_desc.setText(sb.ToString());
    }
}
