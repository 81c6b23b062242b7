/*
 * Saved summon progress, holding one condition count per summon table id.
 */
using NLib;
using System;
using System.Collections.Generic;

public class UserSummonData : DataSerializerData {
	[Serializable]
	public class Data : SerializeData {
		public List<SummonData> summonDatas = new List<SummonData>();
	}

	public class SummonData {
		public int tableId = 0;
		public int conditionCount = 0;
	}
}
