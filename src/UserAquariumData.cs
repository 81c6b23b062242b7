using System;
using System.Collections.Generic;
using NLib;

public class UserAquariumData : DataSerializerData
{
    [Serializable]
    public class Data : SerializeData
    {
        public List<AquariumData> aquariums = new List<AquariumData>();
    }

    public class AquariumData
    {
        public int aquariumId;
        public long safeGold;
        /// <summary>
        /// When the last feeding runs out; DateTime.MinValue when never fed.
        /// </summary>
        public DateTime feedEndTime;
        public List<SlotData> slots = new List<SlotData>();
    }

    public class SlotData
    {
        public int slotId;
        public int fishId;
        public bool isAcquired;
        /// <summary>
        /// Start of the fish's current income period; gold up to here is already in the safe.
        /// </summary>
        public DateTime collectTime;
    }
}
