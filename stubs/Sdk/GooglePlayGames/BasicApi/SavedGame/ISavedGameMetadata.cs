// Stand-in for GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata (Google Play Games plugin 0.9/0.10).
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
	public interface ISavedGameMetadata
	{
		TimeSpan TotalTimePlayed { get; }
	}
}
