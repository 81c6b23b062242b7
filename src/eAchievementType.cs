/// <summary>
/// AchievementsTable achievementType column.
/// </summary>
public enum eAchievementType
{
    CaughtFishCount = 0,
    CaughtFish = 1,
}
