// Stand-in for GooglePlayGames.BasicApi.SavedGame.SavedGameRequestStatus and ConflictResolutionStrategy (Google Play Games plugin 0.9/0.10).
namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus { Success = 1, AuthenticationError = -3, BadInputError = -4 }

	public enum ConflictResolutionStrategy { UseLongestPlaytime }
}
