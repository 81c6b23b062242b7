/// <summary>
/// Holds the player's state as one singleton built from per-topic components such as currency, rod,
/// quest and tutorial. Each property returns the component created with its field, and nothing here
/// replaces it, so callers can keep references. initialize prepares the components and sets
/// isInitialized. deserialize loads them from a UserDataSerializer by eUserDataKey and then
/// recalculates userStatus. saveAll writes them out, but only after initialize has run.
/// </summary>
public class User : NLib.NonMonoSingleton<User>
{
    /// <summary>
    /// The windows in this document read and reset fishingSuccessCount, caughtFishCount,
    /// isAskReview, isNoAds and fishingFailed through this component.
    /// </summary>
    private UserInfo m_userInfo = new UserInfo();
    public UserInfo userInfo
    {
        get
        {
            return m_userInfo;
        }
    }

    private UserCurrency m_userCurrency = new UserCurrency();
    public UserCurrency userCurrency
    {
        get
        {
            return m_userCurrency;
        }
    }

    private UserOptionItem m_userOptionItem = new UserOptionItem();
    public UserOptionItem userOptionItem
    {
        get
        {
            return m_userOptionItem;
        }
    }

    /// <summary>
    /// deserialize does not load this component. Its values come from calculate at the end of
    /// deserialize and from calls such as resetBaitSize, yet saveAll still saves it.
    /// </summary>
    private UserStatus m_userStatus = new UserStatus();
    public UserStatus userStatus
    {
        get
        {
            return m_userStatus;
        }
    }

    private UserChest m_userChest = new UserChest();
    public UserChest userChest
    {
        get
        {
            return m_userChest;
        }
    }

    private UserCrew m_userCrew = new UserCrew();
    public UserCrew userCrew
    {
        get
        {
            return m_userCrew;
        }
    }

    private UserBoat m_userBoat = new UserBoat();
    public UserBoat userBoat
    {
        get
        {
            return m_userBoat;
        }
    }

    private UserCarry m_userCarry = new UserCarry();
    public UserCarry userCarry
    {
        get
        {
            return m_userCarry;
        }
    }
    
    /// <summary>
    /// Holds the isShowedToast flag and receives the caught fish ids passed to addFishId.
    /// </summary>
    private UserQuest m_userQuest = new UserQuest();
    public UserQuest userQuest
    {
        get
        {
            return m_userQuest;
        }
    }
    
    /// <summary>
    /// Supplies level, power, upgradePrice, isMaxLevel and upgrade to the upgrade window.
    /// </summary>
    private UserRod m_userRod = new UserRod();
    public UserRod userRod
    {
        get
        {
            return m_userRod;
        }
    }

    private UserReel m_userReel = new UserReel();
    public UserReel userReel
    {
        get
        {
            return m_userReel;
        }
    }

    private UserFishLine m_userFishLine = new UserFishLine();
    public UserFishLine userFishLine
    {
        get
        {
            return m_userFishLine;
        }
    }

    private UserAquarium m_userAquarium = new UserAquarium();
    public UserAquarium userAquarium
    {
        get
        {
            return m_userAquarium;
        }
    }

    private UserCatalog m_userCatalog = new UserCatalog();
    public UserCatalog userCatalog
    {
        get
        {
            return m_userCatalog;
        }
    }

    private UserMap m_userMap = new UserMap();
    public UserMap userMap
    {
        get
        {
            return m_userMap;
        }
    }

    private UserDailyReserve m_userDailyReserve = new UserDailyReserve();
    public UserDailyReserve userDailyReserve
    {
        get
        {
            return m_userDailyReserve;
        }
    }

    private UserTutorial m_userTutorial = new UserTutorial();
    public UserTutorial userTutorial
    {
        get
        {
            return m_userTutorial;
        }
    }

    private UserShopFreeGold m_userShopFreeGold = new UserShopFreeGold();
    public UserShopFreeGold userShopFreeGold
    {
        get
        {
            return m_userShopFreeGold;
        }
    }

    private UserCoupon m_userCoupon = new UserCoupon();
    public UserCoupon userCoupon
    {
        get
        {
            return m_userCoupon;
        }
    }

    public bool isInitialized
    {
        get
        {
            return m_isInitialized;
        }
    }

    /// <summary>
    /// Set only at the end of initialize; nothing here sets it back to false.
    /// </summary>
    private bool m_isInitialized = false;

    /// <summary>
    /// The components are initialized in this fixed order. isInitialized turns true only after the
    /// last call returns, so an exception partway through leaves saving disabled.
    /// </summary>
    public void initialize()
    {
        m_userInfo.initialize();
        m_userCurrency.initialize();
        m_userOptionItem.initialize();
        m_userStatus.initialize();
        m_userChest.initialize();
        m_userCrew.initialize();
        m_userBoat.initialize();
        m_userCarry.initialize();
        m_userCatalog.initialize();
        m_userMap.initialize();
        m_userQuest.initialize();
        m_userRod.initialize();
        m_userReel.initialize();
        m_userFishLine.initialize();
        m_userAquarium.initialize();
        m_userDailyReserve.initialize();
        m_userTutorial.initialize();
        m_userShopFreeGold.initialize();

        m_isInitialized = true;
    }

    public void deserialize(UserDataSerializer deserializer, bool isCloudData = false)
    {
        // Each component is loaded from the serializer entry under its own eUserDataKey, with
        // Catalog loaded before Carry, unlike in initialize. This method neither checks nor
        // changes isInitialized.
        m_userInfo.setData(deserializer.getData<UserInfoData, UserInfoData.Data>(eUserDataKey.Info));
        m_userCurrency.setData(deserializer.getData<UserCurrencyData, UserCurrencyData.Data>(eUserDataKey.Currency));
        m_userOptionItem.setData(deserializer.getData<UserOptionItemData, UserOptionItemData.Data>(eUserDataKey.OptionItem));
        m_userChest.setData(deserializer.getData<UserChestData, UserChestData.Data>(eUserDataKey.Chest));
        m_userCrew.setData(deserializer.getData<UserCrewData, UserCrewData.Data>(eUserDataKey.Crew));
        m_userBoat.setData(deserializer.getData<UserBoatData, UserBoatData.Data>(eUserDataKey.Boat));
        m_userCatalog.setData(deserializer.getData<UserCatalogData, UserCatalogData.Data>(eUserDataKey.Catalog));
        m_userCarry.setData(deserializer.getData<UserCarryData, UserCarryData.Data>(eUserDataKey.Carry));
        m_userMap.setData(deserializer.getData<UserMapData, UserMapData.Data>(eUserDataKey.Map));
        m_userQuest.setData(deserializer.getData<UserQuestData, UserQuestData.Data>(eUserDataKey.Quest));
        m_userRod.setData(deserializer.getData<UserRodData, UserRodData.Data>(eUserDataKey.Rod));
        m_userReel.setData(deserializer.getData<UserReelData, UserReelData.Data>(eUserDataKey.Reel));
        m_userFishLine.setData(deserializer.getData<UserFishLineData, UserFishLineData.Data>(eUserDataKey.FishLine));
        m_userAquarium.setData(deserializer.getData<UserAquariumData, UserAquariumData.Data>(eUserDataKey.Aquarium));
        m_userDailyReserve.setData(deserializer.getData<UserDailyReserveData, UserDailyReserveData.Data>(eUserDataKey.DailyReserve));
        m_userTutorial.setData(deserializer.getData<UserTutorialData, UserTutorialData.Data>(eUserDataKey.Tutorial));
        m_userShopFreeGold.setData(deserializer.getData<UserShopFreeGoldData, UserShopFreeGoldData.Data>(eUserDataKey.ShopFreeGold));

        // userStatus gets no setData call; calculate runs once, after all the loaded components
        // are in place.
        m_userStatus.calculate();
    }

    public void saveAll()
    {
        // Before initialize nothing is saved, so a save requested early cannot write components
        // that were never prepared.
        if(m_isInitialized == false)
        {
            return;
        }

        m_userInfo.saveData();
        m_userCurrency.saveData();
        m_userOptionItem.saveData();
        m_userStatus.saveData();
        m_userChest.saveData();
        m_userCrew.saveData();
        m_userBoat.saveData();
        m_userCarry.saveData();
        m_userMap.saveData();
        m_userQuest.saveData();
        m_userRod.saveData();
        m_userReel.saveData();
        m_userFishLine.saveData();
        m_userAquarium.saveData();
        m_userCatalog.saveData();
        m_userDailyReserve.saveData();
        m_userTutorial.saveData();
        m_userShopFreeGold.saveData();
    }

}
