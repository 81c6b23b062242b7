/*
 * Holds AchievementsRow rows and adds nothing to its Table base.
 */
using NLib;

public class AchievementsTable : Table<AchievementsRow>
{
}
