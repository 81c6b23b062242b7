/// <summary>
/// CommonTable row ids.
/// </summary>
public enum eCommon
{
    /// <summary>
    /// Explicit values keep each name tied to its row id, whatever order the members are in.
    /// </summary>
    DefaultGold = 1,
    MaxChest = 2,
    ReelTimePerMeter = 3,
    HangTimePerMeter = 4,
    BasicBiteTime = 5,
    DailyReserveDeliveryMinute = 6,
    BoatMaxCarry = 7,
    BoatMaxSpeed = 8,
    BoatMaxMove = 9,
}
