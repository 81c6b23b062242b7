/// <summary>
/// Asks once for a store review (UISuccessWindow.openReviewWindow). Its content (rate, later) comes
/// with the issue that fills the success flow.
/// </summary>
public class UIReviewWindow : UIGameWindow
{
}
