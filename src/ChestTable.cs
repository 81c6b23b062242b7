/*
 * Holds ChestRow rows and adds nothing to its Table base.
 */
using NLib;

public class ChestTable : Table<ChestRow>
{
}
