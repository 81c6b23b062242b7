/// <summary>
/// ResourceTable row ids of the sounds the code plays by name. 0 means no sound.
/// </summary>
public enum eResource
{
    SeBite = 1,
    SeFail = 2,
    SeFishFlap = 3,
    SeGetCoin = 4,
    SePositive = 5,
    SeSuccess = 6,
    SeUpgrade = 7,
    BgmCartoon = 8,
}
