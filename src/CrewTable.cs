/*
 * Holds CrewRow rows and adds nothing to its Table base.
 */
using NLib;

public class CrewTable : Table<CrewRow>
{
}
