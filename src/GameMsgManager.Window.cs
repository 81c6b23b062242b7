/*
 * Requests for message windows that build a UIMessageWindowCreateData and open it through
 * GameUIManager while being constructed. The detailed constructors pass their trailing _priority
 * and _delay to the Msg base but still open the window at once, whereas the two-argument
 * constructor only forwards to the base. The variants differ in messageType and in which callbacks
 * they fill. Ok keeps yes and close, YesNo adds no, Toast adds a close duration, and None keeps
 * only close. MsgOpenReserveWindow instead reads the user's daily reserve data to choose which
 * daily reserve window, if any, to open.
 */
using System;
using NLib;

public class MsgOKMessageWindow : Msg
{
    public MsgOKMessageWindow(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgOKMessageWindow(string desc, Action yesCallback, Action closeCallback, bool userBlur = false, bool lastWindowDeactive = false, int _priority = 0, float _delay = 0) : base(_priority, _delay)
    {
        var createData = new UIMessageWindowCreateData();
        createData.lastWindowDeactive = lastWindowDeactive;
        createData.messageType = UIMessageWindow.eType.Ok;
        createData.yesCallback = yesCallback;
        createData.closeCallback = closeCallback;
        createData.desc = desc;
        // The userBlur argument becomes useBlur in every variant.
        createData.useBlur = userBlur;

        MonoSingleton<GameUIManager>.instance.openMessageWindow(createData);
    }
}

public class MsgYesNoMessageWindow : Msg
{
    public MsgYesNoMessageWindow(int _priority, float _delay) : base(_priority, _delay) { }

    /// <summary>
    /// noCallback and closeCallback default to null, so a plain yes/no prompt needs only the text
    /// and the yes action.
    /// </summary>
    public MsgYesNoMessageWindow(string desc, Action yesCallback, Action noCallback = null, Action closeCallback = null, bool userBlur = false, bool lastWindowDeactive = false, int _priority = 0, float _delay = 0) : base(_priority, _delay)
    {
        var createData = new UIMessageWindowCreateData();
        createData.lastWindowDeactive = lastWindowDeactive;
        createData.messageType = UIMessageWindow.eType.YesNo;
        createData.yesCallback = yesCallback;
        createData.noCallback = noCallback;
        createData.closeCallback = closeCallback;
        createData.desc = desc;
        createData.useBlur = userBlur;

        MonoSingleton<GameUIManager>.instance.openMessageWindow(createData);
    }
}

public class MsgUpdateMessageWindow : Msg
{
    public MsgUpdateMessageWindow(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgUpdateMessageWindow(string desc, Action yesCallback, Action noCallback, Action closeCallback, bool userBlur = false, bool lastWindowDeactive = false, int _priority = 0, float _delay = 0) : base(_priority, _delay)
    {
        var createData = new UIMessageWindowCreateData();
        createData.lastWindowDeactive = lastWindowDeactive;
        // Uses the same YesNo type as MsgYesNoMessageWindow, but turns useBlockTouchToClose off
        // and opens through openUpdateMessageWindow. It has no callback defaults, so all three
        // callbacks must be passed.
        createData.messageType = UIMessageWindow.eType.YesNo;
        createData.yesCallback = yesCallback;
        createData.noCallback = noCallback;
        createData.closeCallback = closeCallback;
        createData.desc = desc;
        createData.useBlur = userBlur;
        createData.useBlockTouchToClose = false;

        MonoSingleton<GameUIManager>.instance.openUpdateMessageWindow(createData);
    }
}

public class MsgToastMessageWindow : Msg
{
    public MsgToastMessageWindow(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgToastMessageWindow(string desc, float duration, Action closeCallback, bool userBlur = false, bool lastWindowDeactive = false, int _priority = 0, float _delay = 0) : base(_priority, _delay)
    {
        var createData = new UIMessageWindowCreateData();
        createData.lastWindowDeactive = lastWindowDeactive;
        createData.messageType = UIMessageWindow.eType.Toast;
        createData.closeCallback = closeCallback;
        // duration is stored as closeToastDuration, and a toast sets no yes or no callback.
        createData.closeToastDuration = duration;
        createData.desc = desc;
        createData.useBlur = userBlur;

        MonoSingleton<GameUIManager>.instance.openMessageWindow(createData);
    }
}

public class MsgMessageWindow : Msg
{
    public MsgMessageWindow(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgMessageWindow(string desc, Action closeCallback, bool userBlur = false, bool lastWindowDeactive = false, int _priority = 0, float _delay = 0) : base(_priority, _delay)
    {
        var createData = new UIMessageWindowCreateData();
        createData.lastWindowDeactive = lastWindowDeactive;
        // Type None with only a close callback, so neither Ok nor YesNo handling applies.
        createData.messageType = UIMessageWindow.eType.None;
        createData.closeCallback = closeCallback;
        createData.desc = desc;
        createData.useBlur = userBlur;

        MonoSingleton<GameUIManager>.instance.openMessageWindow(createData);
    }
}

public class MsgOpenReserveWindow : Msg
{
    public MsgOpenReserveWindow(int _priority, float _delay) : base(_priority, _delay) { }

    public MsgOpenReserveWindow() : base()
    {
        // Nothing opens until tutorial step 300 is completed, or while any window is already open,
        // meaning windowCount is above zero.
        if (NonMonoSingleton<User>.instance.userTutorial.isCompleted(300) == false)
        {
            return;
        }

        if (0 < MonoSingleton<GameUIManager>.instance.windowCount)
        {
            return;
        }

        // An empty reserveEndTime takes this branch. With a positive curTableId, table 1 whose
        // reward is not yet taken opens AcquireFirst, and any other table opens Reserve; a
        // curTableId of 0 or below opens nothing. Example: curTableId 1 with isGetReward false
        // gives AcquireFirst, and curTableId 2 gives Reserve.
        if (string.IsNullOrEmpty(NonMonoSingleton<User>.instance.userDailyReserve.reserveEndTime) == true)
        {
            if (0 < NonMonoSingleton<User>.instance.userDailyReserve.curTableId)
            {
                if (NonMonoSingleton<User>.instance.userDailyReserve.curTableId == 1 &&
                    NonMonoSingleton<User>.instance.userDailyReserve.isGetReward == false)
                {
                    MonoSingleton<GameUIManager>.instance.openDailyReserveWindow(UIDailyReserveWindow.eReserveType.AcquireFirst);
                }
                else
                {
                    MonoSingleton<GameUIManager>.instance.openDailyReserveWindow(UIDailyReserveWindow.eReserveType.Reserve);
                }
            }
        }
        else
        {
            // When an end time is set, Acquire opens only if isDoneReserve is true, curTableId is
            // positive and the reward is not yet taken. Otherwise nothing opens.
            if (NonMonoSingleton<User>.instance.userDailyReserve.isDoneReserve() == true &&
                0 < NonMonoSingleton<User>.instance.userDailyReserve.curTableId &&
                NonMonoSingleton<User>.instance.userDailyReserve.isGetReward == false)
            {
                MonoSingleton<GameUIManager>.instance.openDailyReserveWindow(UIDailyReserveWindow.eReserveType.Acquire);
            }
        }
    }
}
