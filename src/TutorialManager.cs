using NLib;

/// <summary>
/// Runs the tutorials of the tutorial table and keeps the one on screen. The runner itself (showing
/// a step's view, chaining nextId) comes with the tutorial issue: until then no tutorial is shown
/// and current stays null.
/// </summary>
public class TutorialManager : NonMonoSingleton<TutorialManager>
{
    private Tutorial m_current;

    public Tutorial current { get { return m_current; } }

    public void runTutorial(int tableId, bool isChain = true)
    {
    }

    /// <summary>
    /// Marks every tutorial as done (UITutorialSkipWindow.onSkip).
    /// </summary>
    public void skipAll()
    {
        NonMonoSingleton<User>.instance.userTutorial.completeAll();
    }

    /// <summary>
    /// Removes the tutorial on screen, if any.
    /// </summary>
    public void Dispose()
    {
        if (m_current != null)
        {
            m_current.Dispose();
            m_current = null;
        }
    }
}
