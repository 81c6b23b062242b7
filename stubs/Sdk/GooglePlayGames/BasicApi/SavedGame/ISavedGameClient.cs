// Stand-in for GooglePlayGames.BasicApi.SavedGame.ISavedGameClient (Google Play Games plugin 0.9/0.10).
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
	/// <summary>
	/// Only open, read and commit; the plugin's interface also lists and deletes saves.
	/// </summary>
	public interface ISavedGameClient
	{
		void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
			Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);

		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
			Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
	}
}
