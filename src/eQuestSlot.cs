/// <summary>
/// QuestTable slot column; the player has one quest per value.
/// </summary>
public enum eQuestSlot
{
    Free = 0,
    Normal = 1,
    Hard = 2,
}
