/// <summary>
/// TutorialTable row ids the code names: the first step of the first-play chain.
/// </summary>
public enum eTutorial
{
    Fishing_Start = 1,
}

/// <summary>
/// TutorialTable row ids that mark progress: once Charged is done the main play UI is shown.
/// </summary>
public enum eTutorialProgress
{
    Charged = 6,
}

/// <summary>
/// TutorialTable row ids passed as plain ints.
/// </summary>
public static class TutorialCode
{
    public const int UICarry = 100;
    public const int InGameQuest = 200;
}
