/*
 * Holds AquariumSlotRow rows and adds nothing to its Table base.
 */
using NLib;

public class AquariumSlotTable : Table<AquariumSlotRow>
{
}
