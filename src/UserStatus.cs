/*
 * Caches derived fishing stats: line length, rod power, reel speeds, bait hit points and boat
 * stats. calculate builds them from the Common table and from the fish line, reel, rod and boat
 * held on the User singleton, so it must run again whenever one of those changes, as UserReel and
 * UserRod upgrades do. Bait size and current bait hp are runtime state; setData and saveData
 * persist nothing.
 */
using NLib;

public class UserStatus
{
    private float m_power;
    public float power { get { return m_power; } }

    private float m_length;
    public float length { get { return m_length; } }

    private float m_reelSpeed;
    public float reelSpeed { get { return m_reelSpeed; } }

    private float m_hangedReelSpeed;
    public float hangedReelSpeed { get { return m_hangedReelSpeed; } }

    /// <summary>
    /// m_baitHp is the full value set by calculate; m_curBaitHp counts down in setDamage and is
    /// restored by resetBaitHp or calculate.
    /// </summary>
    private int m_baitHp;
    public int baitHp { get { return m_baitHp; } }
    private int m_curBaitHp;
    public int curBaitHp { get { return m_curBaitHp; } }

    private float m_boatSpeed;
    public float boatSpeed { get { return m_boatSpeed; } }

    private float m_boatMove;
    public float boatMove { get { return m_boatMove; } }


    private int m_maxCarry;
    public int maxCarry { get { return m_maxCarry; } }

    private eSizeType m_eBaitSize;

    //cheat
    public float cheatPower { set { m_power = value; } }
    public float cheatLength { set { m_length = value; } }

    /// <summary>
    /// The setter queues MsgRefreshBaitColor on every assignment, even when the value does not
    /// change.
    /// </summary>
    public eSizeType eBaitSize {
        get {
            return m_eBaitSize;
        }
        set {
            m_eBaitSize = value;
            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgRefreshBaitColor(m_eBaitSize));
        }
    }

    public void initialize()
    {
    }

    /// <summary>
    /// Each bite lowers hp by one and plays the bite sound; above zero it shows the remaining hp,
    /// e.g. 3 becomes 2 and shows "2", while 1 becomes 0 with no text and never goes negative.
    /// </summary>
    public void setDamage()
    {
        m_curBaitHp--;
        MonoSingleton<SoundManager>.instance.play(eResource.SeBite, SoundType.SE);
        if (0 < m_curBaitHp)
        {
            MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIPopTriggerTextEffect(UITriggerTextEffect.Type.Damage, m_curBaitHp.ToString()));
        }
        else
        {
            m_curBaitHp = 0;
        }
    }

    /// <summary>
    /// Goes through the eBaitSize property so the bait color message is still queued.
    /// </summary>
    public void resetBaitSize()
    {
        eBaitSize = eSizeType.None;
        Console.trace(string.Format("{0}", m_eBaitSize));
    }

    public void resetBaitHp()
    {
        m_curBaitHp = m_baitHp;
    }

    /// <summary>
    /// Length grows by the reel percent: a 100 line with lengthPercent 0.2 gives 100 + 20 = 120.
    /// Current bait hp is reset to the full value, so a call mid-fight restores it.
    /// </summary>
    public void calculate()
    {
        m_reelSpeed = NonMonoSingleton<GameTableManager>.instance.getRow<CommonRow>(eTable.Common, (int)eCommon.ReelTimePerMeter).floatVlaue;
        m_hangedReelSpeed = NonMonoSingleton<GameTableManager>.instance.getRow<CommonRow>(eTable.Common, (int)eCommon.HangTimePerMeter).floatVlaue;
        float lineLength = NonMonoSingleton<User>.instance.userFishLine.length;
        float reelPercent = NonMonoSingleton<User>.instance.userReel.lengthPercent;
        m_length = lineLength + (lineLength * reelPercent);

        m_power = NonMonoSingleton<User>.instance.userRod.power;
        m_baitHp= NonMonoSingleton<GameTableManager>.instance.getRow<CommonRow>(eTable.Common, (int)eCommon.BasicBiteTime).intValue;
        m_curBaitHp = m_baitHp;

        // Speed, carry and move come from the Boat row of the equipped boat id.
        BoatRow _row = NonMonoSingleton<GameTableManager>.instance.getRow<BoatRow>(eTable.Boat, NonMonoSingleton<User>.instance.userBoat.equipId);
        m_boatSpeed = _row.speed;
        m_maxCarry = _row.carry;
        m_boatMove = _row.move;
    }

    public void setData(SerializeData data)
    {
        if(null==data)
        {
            return;
        }
    }

    public void saveData()
    {

    }
}
