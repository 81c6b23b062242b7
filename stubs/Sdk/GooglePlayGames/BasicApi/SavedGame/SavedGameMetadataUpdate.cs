// Stand-in for GooglePlayGames.BasicApi.SavedGame.SavedGameMetadataUpdate and its Builder (Google Play Games plugin 0.9/0.10).
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
	/// <summary>
	/// Has no cover image update, which the plugin's struct offers alongside description and played
	/// time.
	/// </summary>
	public struct SavedGameMetadataUpdate
	{
		public string UpdatedDescription { get; private set; }
		public TimeSpan? UpdatedPlayedTime { get; private set; }
		public bool IsDescriptionUpdated => UpdatedDescription != null;
		public bool IsPlayedTimeUpdated => UpdatedPlayedTime.HasValue;

		public struct Builder
		{
			string m_description;
			TimeSpan? m_playedTime;

			public Builder WithUpdatedDescription(string description) { m_description = description; return this; }
			public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime) { m_playedTime = newPlayedTime; return this; }
			public SavedGameMetadataUpdate Build() => new SavedGameMetadataUpdate { UpdatedDescription = m_description, UpdatedPlayedTime = m_playedTime };
		}
	}
}
