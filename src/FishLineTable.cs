/*
 * Holds FishLineRow rows and adds nothing to its Table base.
 */
using NLib;

public class FishLineTable : Table<FishLineRow>
{
}
