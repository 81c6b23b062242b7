/*
 * Tracks a login streak capped at seven days. doneLogin advances the day count, stores the daily
 * reserve end time as the next login moment, then saves. isLoginDone reports whether that moment
 * has passed. setData restores saved state and resets the streak to zero when the reward isn't yet
 * earned and over 48 hours have passed since the stored moment.
 */
using NLib;
using System;
using UnityEngine;

public class UserContinuousLoginBaitData : DataSerializerData {
	[Serializable]
	public class Data : SerializeData {
		public int day = 0;
		public string nextLoginTime = null;
	}
}

public class UserContinuousLoginBait : UserBase {
	public int day { get { return m_day; } }
	public int rewardDay { get { return m_rewardDay; } }
	public bool isGetReward { get { return m_rewardDay <= m_day; } }
	public string nextLoginTime { get { return m_nextLoginTime; } set { m_nextLoginTime = value; } }

	int m_day = 0;
	string m_nextLoginTime = null;
	int m_rewardDay = 7;

	public override void initialize() {
		base.initialize();
	}

	public bool isLoginDone() {
		float l_remainSeconds = SystemHelper.getRemainSecondFromNow(nextLoginTime);
		// A positive remainder means the next login moment is still ahead.
		if(0.0f < l_remainSeconds) {
			return false;
		}
		return true;
	}

	public void doneLogin() {
		// Once day reaches rewardDay, further calls neither change nor save anything.
		if(m_day < m_rewardDay) {
			++m_day;
			m_nextLoginTime = User.instance.userDailyReserve.reserveEndTime;
			saveData();
		}
	}

	public override void setData(SerializeData data) {
		if(!isInitialized) {
			return;
		}
		if(data == null) {
			return;
		}

		UserContinuousLoginBaitData.Data l_data = data as UserContinuousLoginBaitData.Data;
		this.m_day = l_data.day;
		this.m_nextLoginTime = l_data.nextLoginTime;

		DateTime l_last;
		// An unparsable or empty time skips the lapse check.
		if(!isGetReward && DateTime.TryParse(m_nextLoginTime, out l_last)) {
			TimeSpan l_difference = DateTime.Now - l_last;
			// For example, a stored time 49 hours ago exceeds 48 and resets the streak.
			if(48d < l_difference.TotalHours) {
				this.m_day = 0;
				this.m_nextLoginTime = string.Empty;
			}
		}
	}

	public override void saveData() {
		if(!isInitialized) {
			return;
		}

		UserContinuousLoginBaitData.Data l_data = new UserContinuousLoginBaitData.Data();
		l_data.day = m_day;
		l_data.nextLoginTime = m_nextLoginTime;

		UserDataSerializer l_userDataSerializer = new UserDataSerializer();
		l_userDataSerializer.setData<UserContinuousLoginBaitData, UserContinuousLoginBaitData.Data>(eUserDataKey.ContinuousLoginBait, l_data);
	}
}
