// Stand-in for the Google Play Games plugin's saved game metadata (Google Play Games plugin 0.9/0.10): one named blob with its
// description, played time and data, as kept in the store file.
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
	internal class SavedGameMetadata : ISavedGameMetadata
	{
		public bool IsOpen { get; set; }
		public string Filename { get; set; }
		public string Description { get; set; } = string.Empty;
		public TimeSpan TotalTimePlayed { get; set; }
		public DateTime LastModifiedTimestamp { get; set; }
		public byte[] Data { get; set; } = new byte[0];

		internal SavedGameMetadata copy(bool isOpen)
		{
			var metadata = (SavedGameMetadata)MemberwiseClone();
			metadata.IsOpen = isOpen;
			return metadata;
		}
	}
}
