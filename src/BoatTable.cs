/*
 * Holds BoatRow rows and adds nothing to its Table base.
 */
using NLib;

public class BoatTable : Table<BoatRow>
{
}
