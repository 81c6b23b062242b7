/*
 * Holds CommonRow rows and adds nothing to its Table base.
 */
using NLib;

public class CommonTable : Table<CommonRow>
{
}
