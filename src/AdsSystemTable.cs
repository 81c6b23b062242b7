/*
 * Holds AdsSystemRow rows and adds nothing to its Table base.
 */
using NLib;

public class AdsSystemTable : Table<AdsSystemRow>
{
}
