/*
 * Purchase confirmation window built from create data holding a price, a description and two
 * optional callbacks. Initialization picks one of two modes. If an ads callback is given, the
 * window shows a price of "0" and only the ads button. Otherwise it shows the price with comma
 * formatting and the yes and no buttons. The button handlers call the stored callback with this
 * window, or close the window when no callback was supplied.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using NLib;

public class UIBuyWindowCreateData : UIGameWindowCreateData
{
    public int price;
    public string desc;
    public Action<UIGameWindow> yesCallback;
    public Action<UIGameWindow> adsCallback;
}

public class UIBuyWindow : UIGameWindow
{
    [SerializeField]
    private Text m_price;
    [SerializeField]
    private Text m_desc;
    [SerializeField]
    private Button m_btnAds;
    [SerializeField]
    private Button m_btnYes;
    [SerializeField]
    private Button m_btnNo;

    private Action<UIGameWindow> yesCallback;
    private Action<UIGameWindow> adsCallback;

    private void Awake()
    {
        NLib.Console.assert(m_price != null);
        NLib.Console.assert(m_desc != null);
        NLib.Console.assert(m_btnAds != null);
        NLib.Console.assert(m_btnYes != null);
        NLib.Console.assert(m_btnNo != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        var uiBuyWindowCreateData = createData as UIBuyWindowCreateData;

        // The callbacks are copied out of the create data so the button handlers can reach them
        // after initialization.
        yesCallback = uiBuyWindowCreateData.yesCallback;
        adsCallback = uiBuyWindowCreateData.adsCallback;

        m_desc.setText(uiBuyWindowCreateData.desc);

        // Whether an ads callback is present decides the mode on its own. The price field is
        // ignored in ads mode.
        if (adsCallback != null)
        {
            m_price.setText("0");
            m_btnAds.gameObject.SetActive(true);
            m_btnYes.gameObject.SetActive(false);
            m_btnNo.gameObject.SetActive(false);
        }
        else
        {
            m_price.setText(ExtensionHelper.intComma(uiBuyWindowCreateData.price));
            m_btnAds.gameObject.SetActive(false);
            m_btnYes.gameObject.SetActive(true);
            m_btnNo.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// With no yes callback, pressing yes only closes the window.
    /// </summary>
    public void onYes()
    {
        if (yesCallback != null)
        {
            yesCallback(this);
        }
        else
        {
            onClose();
        }
    }

    /// <summary>
    /// With no ads callback, this closes the window. That can only happen if the ads button is
    /// shown some other way, because initialization hides it in that case.
    /// </summary>
    public void onAds()
    {
        if (adsCallback != null)
        {
            adsCallback(this);
        }
        else
        {
            onClose();
        }
    }
}
