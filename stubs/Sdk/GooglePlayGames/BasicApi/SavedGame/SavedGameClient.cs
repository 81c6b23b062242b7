// Stand-in for the Google Play Games plugin's ISavedGameClient (Google Play Games plugin 0.9/0.10). The cloud is one JSON file
// of named blobs under Application.persistentDataPath; answers arrive on a later frame, as the plugin's do.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace GooglePlayGames.BasicApi.SavedGame
{
	internal class SavedGameClient : ISavedGameClient
	{
		public const string storeFileName = "PlayGamesSavedGames.json";

		readonly PlayGamesPlatform m_platform;

		internal SavedGameClient(PlayGamesPlatform platform) { m_platform = platform; }

		public static string storePath => Path.Combine(Application.persistentDataPath, storeFileName);

		// One copy is kept, so there is never a conflict to resolve; a name never saved opens empty.
		public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy,
			Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
		{
			SdkHost.post(() => {
				if (!m_platform.IsAuthenticated()) completedCallback(SavedGameRequestStatus.AuthenticationError, null);
				else if (string.IsNullOrEmpty(filename)) completedCallback(SavedGameRequestStatus.BadInputError, null);
				else
				{
					load().TryGetValue(filename, out SavedGameMetadata saved);
					completedCallback(SavedGameRequestStatus.Success, (saved ?? new SavedGameMetadata { Filename = filename }).copy(true));
				}
			});
		}

		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
		{
			var opened = metadata as SavedGameMetadata;
			SdkHost.post(() => {
				if (!m_platform.IsAuthenticated()) completedCallback(SavedGameRequestStatus.AuthenticationError, null);
				else if (opened == null || !opened.IsOpen) completedCallback(SavedGameRequestStatus.BadInputError, null);
				else completedCallback(SavedGameRequestStatus.Success, (byte[])opened.Data.Clone());
			});
		}

		// The commit closes the opened copy and stores the new data with the updated metadata.
		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData,
			Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			var opened = metadata as SavedGameMetadata;
			byte[] data = (byte[])updatedBinaryData?.Clone();
			SdkHost.post(() => {
				if (!m_platform.IsAuthenticated()) { callback(SavedGameRequestStatus.AuthenticationError, null); return; }
				if (opened == null || !opened.IsOpen || data == null) { callback(SavedGameRequestStatus.BadInputError, null); return; }

				opened.IsOpen = false;
				var saved = opened.copy(false);
				saved.Data = data;
				saved.LastModifiedTimestamp = DateTime.Now;
				if (updateForMetadata.IsDescriptionUpdated) saved.Description = updateForMetadata.UpdatedDescription;
				if (updateForMetadata.IsPlayedTimeUpdated) saved.TotalTimePlayed = updateForMetadata.UpdatedPlayedTime.Value;

				var store = load();
				store[saved.Filename] = saved;
				File.WriteAllText(storePath, JsonConvert.SerializeObject(store));
				callback(SavedGameRequestStatus.Success, saved.copy(false));
			});
		}

		static Dictionary<string, SavedGameMetadata> load()
		{
			if (!File.Exists(storePath)) return new Dictionary<string, SavedGameMetadata>();
			return JsonConvert.DeserializeObject<Dictionary<string, SavedGameMetadata>>(File.ReadAllText(storePath));
		}
	}
}
