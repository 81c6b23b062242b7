/*
 * Map window that adds no behaviour of its own: initialize and onClose defer to UIGameWindow, and
 * refresh does nothing.
 */
using DG.Tweening;
using NLib;
using UnityEngine;

public class UIMapWindow : UIGameWindow
{
    void Awake()
    {
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);
    }

    public override void refresh()
    {
    }

    public override void onClose()
    {
        base.onClose();
    }

    protected override void Dispose(bool disposing)
    {
        // Base disposal runs only when disposing is true.
        if (disposing)
        {
            base.Dispose(disposing);
        }
    }
}
