/*
 * Holds DailyReserveRow rows and adds nothing to its Table base.
 */
using NLib;

public class DailyReserveTable : Table<DailyReserveRow>
{
}
