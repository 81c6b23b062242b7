/*
 * Holds AquariumRow rows and adds nothing to its Table base.
 */
using NLib;

public class AquariumTable : Table<AquariumRow>
{
}
