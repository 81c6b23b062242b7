using UnityEngine;
using NLib;
using System;
using Debug = NLib.Debug;

public enum eChest
{
    None            = 0,

    BigWood         = 1000,
    NormalWood      = 1001,
    BigBronze       = 1002,
    NormalBronze    = 1003,
    BigSilver       = 1004,
    NormalSilver    = 1005,
    BigGold         = 1006,
    NormalGold      = 1007,
    BigDiamond      = 1008,
    NormalDiamond   = 1009,
    
    WoodTutorial    = 9999
}

public class Chest : MonoBehaviour
{
    [SerializeField]
    private int         m_uid       = 0;
    public int uid
    {
        get { return m_uid; }
        set { m_uid = value; }
    }
    
    [SerializeField]
    private eChest      m_eChest    = eChest.None;
    public eChest eChest
    {
        get { return m_eChest; }
    }
    private Vector3     m_defaultPos;
    
    [SerializeField]
    private float       m_respawnTime   = 60;
    
    [SerializeField]
    private Transform   m_root          = null;
    public Transform root
    {
        get { return m_root; }
    }
    
    private Transform   m_cachedTransform;
    public Transform cachedTransform
    {
        get { return m_cachedTransform; }
    }

    void Awake()
    {
        m_cachedTransform   = transform;
        m_defaultPos        = m_cachedTransform.position;
        
        NLib.Console.assert(m_eChest != eChest.None);
        NLib.Console.assert(m_root != null);
    }

    public void initialize()
    {
    }

    public void OnTriggerEnter(Collider collision)
    {
        NLib.Console.trace("TriggerEnter : Chest");
        if (collision.tag == eTag.Hook || collision.tag == eTag.Boat)
        {
            NLib.Console.trace("TriggerEnter : Chest");
            acquire();
        }
    }

    public void acquire()
    {
#if UNITY_EDITOR
        Debug.writeLogColor(eLogColor.red, "보상 O");
#endif
        NLib.NonMonoSingleton<TutorialManager>.instance.runTutorial(900, false);
        
        int     chestUID        = 0;
        int optionItemId = 0;
        int getGold      = 0;
        ChestRow    row     = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<ChestRow>(eTable.Chest, (int)m_eChest);
        RewardRow   reward  = NLib.NonMonoSingleton<GameTableManager>.instance.getRow<RewardRow>(eTable.Reward, row.rewardId);
    
        if (row.chestType == eChestType.None)
        {
            NLib.Console.error("ChestType is None");
            return;
        }
        else if (reward.rewardType == eRewardType.Gold)
        {
            getGold = SystemRandom.range(reward.minCount, reward.maxCount);
        }
        else if (reward.rewardType == eRewardType.OptionItem)
        {
            var optionItemTable = NLib.NonMonoSingleton<GameTableManager>.instance.getTable<OptionItemTable>(eTable.OptionItem);
            optionItemId = optionItemTable.getRandId();
        }
        
        if (NLib.NonMonoSingleton<User>.instance.userChest.acquireChest((int)m_eChest, out chestUID, optionItemId, getGold))
        {
            gameObject.SetActive(false);
            
            UIPlayChestNotificatorItemCreateData    itemCreateData      = new UIPlayChestNotificatorItemCreateData();
            itemCreateData.uid              = chestUID;
            itemCreateData.tableId          = (int)m_eChest;
            itemCreateData.itemPrefabIndex  = row.notificatorPrefabIndex;
        
            UIPlayChestNotificator    notificator     = NLib.MonoSingleton<GameSceneManager>.instance.getCurrentUI<UIPlayScene>().uiPlayTop.uiPlayChestNotificator;
            UIPlayChestNotificatorItem                notificatorItem = notificator.addItem<UIPlayChestNotificatorItem>(itemCreateData);
            
            PlayScene   playScene;
            if (NLib.MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out playScene))
            {
                if (playScene.fishingMgr.getCurStateCase() == FishingStateMachine.eCase.Idle)
                {
                    notificatorItem.interactable = true;
                }
                else
                {
                    notificatorItem.interactable = false;
                }
            }
            notificatorItem.runGainEvent(m_cachedTransform.position);
            GameBasePool objChestGetEffect = NLib.MonoSingleton<GamePoolManager>.instance.pop<GameBasePool>(ePool.ChestGetEffect);
            if(objChestGetEffect != null)
            {
                objChestGetEffect.transform.position = m_cachedTransform.position;
            }
            // 리스폰
            MonoSingleton<GameSchedulerManager>.instance.CreateScheduler(eScheduleType.OpenChest, m_uid, DateTime.Now, TimeSpan.FromSeconds(m_respawnTime), (int result) =>
            {
                {
                    PlayScene fieldScene;
                    if (NLib.MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out fieldScene))
                    {
                        FishingFieldMap         fishingFieldMap = fieldScene.mapMgr.getFieldMap<FishingFieldMap>();
                        if (fishingFieldMap != null)
                        {
                            Chest       chest = fishingFieldMap.getChest(m_uid);
                            if (chest != null)
                            {
                                chest.respawn();
                            }
                        }
                    }
                }
            }, false);
            NLib.MonoSingleton<SoundManager>.instance.play(eResource.SePositive, SoundType.SE, 0, 0, false, 3);
        }
        else
        {
#if UNITY_EDITOR
            Debug.writeLogColor(eLogColor.red, "보상 X");
#endif
            // {0} 보관함이 가득찼습니다.
            NLib.MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIPopTriggerTextEffect(UITriggerTextEffect.Type.Fishing, StringHelper.get(eString.ChestFull)));
            NLib.MonoSingleton<SoundManager>.instance.play(eResource.SeFail, SoundType.SE, 0, 0, false, 3);
        }
    }

    public void respawn()
    {
        gameObject.SetActive(true);
        m_cachedTransform.position = m_defaultPos;
    }
}
