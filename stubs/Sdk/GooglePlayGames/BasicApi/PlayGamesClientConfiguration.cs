// Stand-in for GooglePlayGames.BasicApi.PlayGamesClientConfiguration and its Builder (Google Play Games plugin 0.9/0.10).
namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Holds only the saved-games flag; the plugin's configuration also holds sign-in requests such
	/// as email.
	/// </summary>
	public struct PlayGamesClientConfiguration
	{
		public static readonly PlayGamesClientConfiguration DefaultConfiguration = new Builder().Build();

		public bool EnableSavedGames { get; private set; }

		public class Builder
		{
			bool m_enableSavedGames;

			public Builder EnableSavedGames() { m_enableSavedGames = true; return this; }
			public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration { EnableSavedGames = m_enableSavedGames };
		}
	}
}
