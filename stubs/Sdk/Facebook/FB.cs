// Stand-in for Facebook.Unity.FB (Facebook SDK for Unity 7.x). No network: init and login succeed as the local player and
// the Graph API answers from that player; answers arrive on a later frame, as the SDK's do.
using System;
using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		public const string localUserId = "local";
		public const string localUserName = "Player";

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;
		/// <summary>How many app activations ActivateApp reported.</summary>
		public static int activateAppCount { get; private set; }

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			SdkHost.post(() => {
				IsInitialized = true;
				onInitComplete?.Invoke();
			});
		}

		public static void ActivateApp() { activateAppCount++; }

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			var granted = new List<string>(permissions ?? new[] { "public_profile" });
			SdkHost.post(() => {
				FBResult result = errorResult("FB.Init() has not been called");
				if (IsInitialized)
				{
					var token = new AccessToken("local-access-token", localUserId, DateTime.Now.AddDays(60), granted);
					AccessToken.CurrentAccessToken = token;
					result = new FBResult(Json.Serialize(new Dictionary<string, object> {
						{ "access_token", token.TokenString }, { "user_id", token.UserId }, { "permissions", string.Join(",", granted) } }));
				}
				callback?.Invoke(result);
			});
		}

		public static void LogOut() { AccessToken.CurrentAccessToken = null; }

		/// <summary>Graph request for the logged-in player: "/me", "/me/picture" (a blank picture), "/me/friends" and
		/// "/me/invitable_friends" (no friends); any other path is unknown.</summary>
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
		{
			SdkHost.post(() => {
				FBResult result = graph(query);
				callback?.Invoke(result);
			});
		}

		static FBResult graph(string query)
		{
			if (!IsLoggedIn) return errorResult("An active access token must be used to query information about the current user.");
			string path = query.Split('?')[0].Trim('/');
			switch (path)
			{
				case "me":
					return new FBResult(Json.Serialize(new Dictionary<string, object> { { "id", localUserId }, { "name", localUserName } }));
				case "me/picture":
					return new FBResult("{\"data\":{\"is_silhouette\":true,\"url\":\"\"}}", new Texture2D(100, 100));
				case "me/friends":
				case "me/invitable_friends":
					return new FBResult("{\"data\":[]}");
				default:
					return errorResult("Unknown path components: /" + path);
			}
		}

		static FBResult errorResult(string message)
		{
			return new FBResult(Json.Serialize(new Dictionary<string, object> {
				{ "error", new Dictionary<string, object> { { "message", message }, { "type", "OAuthException" }, { "code", 2500 } } } }));
		}

		internal static void reset()
		{
			IsInitialized = false;
			activateAppCount = 0;
			AccessToken.CurrentAccessToken = null;
		}
	}
}
