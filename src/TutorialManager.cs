using NLib;
using UnityEngine;

/// <summary>
/// Runs the tutorials of the tutorial table and keeps the one on screen. A tutorial's view is
/// "UI/Tutorial/" + its row's prefabName, put on the scene's root canvas; when it closes, the
/// next row of its chain (nextId) runs. One tutorial is on screen at a time: a request while one
/// runs, or for a completed one, is dropped.
/// </summary>
public class TutorialManager : NonMonoSingleton<TutorialManager>
{
    const string c_path = "UI/Tutorial/";

    private Tutorial m_current;
    private bool m_isChain;
    private bool m_isPrevTimeStop;

    public Tutorial current { get { return m_current; } }

    public void runTutorial(int tableId, bool isChain = true)
    {
        if (m_current != null || NonMonoSingleton<User>.instance.userTutorial.isCompleted(tableId))
            return;

        TutorialRow row = NonMonoSingleton<GameTableManager>.instance.getRow<TutorialRow>(eTable.Tutorial, tableId);
        Canvas canvas = MonoSingleton<GameUIManager>.instance.getCanvas();
        if (row == null || canvas == null)
            return;

        m_current = MonoSingleton<ResourceManager>.instance.instantiate<Tutorial>(c_path + row.prefabName, canvas.transform);
        if (m_current == null)
            return;

        m_isChain = isChain;
        m_isPrevTimeStop = Time.timeScale <= 0f;
        TutorialCreateData createData = new TutorialCreateData();
        createData.tutorialRow = row;
        createData.closeCallback = onClose;
        m_current.initialize(createData);
    }

    /// <summary>
    /// Marks every tutorial as done (UITutorialSkipWindow.onSkip).
    /// </summary>
    public void skipAll()
    {
        NonMonoSingleton<User>.instance.userTutorial.completeAll();
    }

    /// <summary>
    /// Removes the tutorial on screen, if any, without going on to the next one. A tutorial that
    /// stopped time gives it back.
    /// </summary>
    public void Dispose()
    {
        if (m_current != null)
        {
            Tutorial tutorial = m_current;
            m_current = null;
            tutorial.Dispose();
            if (m_isPrevTimeStop == false)
                Time.timeScale = 1f;
        }
    }

    /// <summary>
    /// A tutorial finished closing: it goes, and the next of its chain runs.
    /// </summary>
    void onClose(Tutorial tutorial)
    {
        int nextId = tutorial.nextTableId;
        if (m_current == tutorial)
            m_current = null;
        tutorial.Dispose();

        if (m_isChain && 0 < nextId)
            runTutorial(nextId, true);
    }
}
