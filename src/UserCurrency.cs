/*
 * Holds the player's gold, starting from the table default, and runs the side effects of each
 * change: a counting text animation, a refresh message for acquire markers, a coin sound, an
 * analytics property and an immediate save.
 */
using NLib;

public class UserCurrency
{
    private long m_gold = 0L;
    
    public long gold
    {
        get { return m_gold; }
    }

    public void initialize ()
    {
        m_gold = NonMonoSingleton<GameTableManager>.instance.getCommonIntValue (eCommon.DefaultGold);
    }

    /// <summary>
    /// Only checks affordability and changes nothing. With 100 gold a cost of 150 gives -50, so
    /// false; a cost of 100 gives 0, so true.
    /// </summary>
    public bool canDecreaseGold (long _gold)
    {
        if (m_gold - _gold < 0L) return false;
        
        return true;
    }
        
    public void increaseGold (long _gold)
    {
        // The counter starts before the field changes, so it gets the old and new totals, e.g. 100
        // to 130 for a gain of 30.
        MonoSingleton<TextCounterManager>.instance.run<GoldTextCounterListener>(m_gold, m_gold + _gold);
        m_gold += _gold;
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());
        MonoSingleton<SoundManager>.instance.play(eResource.SeGetCoin, SoundType.SE, 0F, 0F, false, 3);
        FirebaseAnalytics.setUserPropertyGold(m_gold);
        saveData ();
    }

    public void decreaseGold (long _gold)
    {
        MonoSingleton<TextCounterManager>.instance.run<GoldTextCounterListener>(m_gold, m_gold - _gold);
        m_gold -= _gold;
        MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIRefreshCanAcquiresMarker());
        MonoSingleton<SoundManager>.instance.play(eResource.SeGetCoin, SoundType.SE, 0F, 0F, false, 3);
        FirebaseAnalytics.setUserPropertyGold(m_gold);
        saveData ();
    }

    public void setData (SerializeData data)
    {
        if (data == null)
            return;

        UserCurrencyData.Data currencyData = data as UserCurrencyData.Data;
        // Loading sets the value with no animation, messages or save.
        m_gold = currencyData.gold;
    }

    public void saveData ()
    {
        UserCurrencyData.Data userCurrencyData = new UserCurrencyData.Data();
        userCurrencyData.gold = m_gold;
        UserDataSerializer userDataSerializer = new UserDataSerializer ();
        userDataSerializer.setData<UserCurrencyData, UserCurrencyData.Data>(eUserDataKey.Currency, userCurrencyData);
    }
}
