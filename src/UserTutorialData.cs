/*
 * Serializable user data for tutorials: a reel-tutorial done flag, plus a clear flag for each
 * tutorial table id.
 */
using System.Collections.Generic;
using NLib;

public class UserTutorialData : DataSerializerData
{
    [System.Serializable]
    public class Data : SerializeData
    {
        public bool isDoneReelTutorial;
        public List<TutorialData> tutorialDatas = new List<TutorialData>();
    }

    public class TutorialData
    {
        public int tableId;
        public bool isClear;
    }
}
