/*
 * Serializable player settings and flags, such as the sound and vibration toggles, plus a running
 * count of caught fish.
 */
using NLib;

public class UserInfoData : DataSerializerData
{
    [System.Serializable]
    public class Data : SerializeData
    {
        public bool isActiveBgm;
        public bool isActiveSE;
        public bool isActiveVibration;
        public bool isAskReview;
        public bool isNoAds;
        public bool isShowCartoon;
        public long caughtFishCount;
    }
}
