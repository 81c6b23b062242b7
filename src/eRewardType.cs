/// <summary>
/// RewardTable rewardType column.
/// </summary>
public enum eRewardType
{
    Gold = 0,
    OptionItem = 1,
    NoAds = 2,
    Package = 3,
}
