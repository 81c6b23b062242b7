/// <summary>
/// Text languages. The value is the text column offset in StringTable, so the order is the column
/// order.
/// </summary>
public enum eLanguage
{
    Kr = 0,
    En,
    Jp,
    Cn,
    Tw,
    Vn,
    Th,
    Ru,
    Id,
    Ni,
    It,
    Pt,
    Tr,
    Ar,
    De,
    Es,
    Fr,
    Hi,
    My,
}
