/// <summary>
/// Pool keys: the prefab file names of pooled effects (GamePoolManager).
/// </summary>
public class ePool
{
    public const string ChestGetEffect = "ChestGetEffect";
    public const string DisappearEffect = "DisappearEffect";
    public const string ExclamationEffect = "ExclamationEffect";
    public const string FeedEffect = "FeedEffect";
    public const string QuestionEffect = "QuestionEffect";
    public const string TapEffect = "TapEffect";
    public const string UITriggerTextEffect = "UITriggerTextEffect";
    public const string UITriggerDontMoveTextEffect = "UITriggerDontMoveTextEffect";
}
