// Stand-in for the Facebook.Unity result classes (Facebook SDK for Unity 7.x): one class answers login and Graph calls.
using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine;

namespace Facebook.Unity
{
	internal class FBResult : ILoginResult, IGraphResult
	{
		public string Error { get; }
		public IDictionary<string, object> ResultDictionary { get; }
		public string RawResult { get; }
		public bool Cancelled => false;
		public Texture2D Texture { get; }

		// The result of a raw JSON answer; an "error" object in it gives the Error text, as the SDK does.
		internal FBResult(string rawResult, Texture2D texture = null)
		{
			RawResult = rawResult;
			ResultDictionary = Json.Deserialize(rawResult) as Dictionary<string, object> ?? new Dictionary<string, object>();
			Texture = texture;
			if (ResultDictionary.TryGetValue("error", out object error))
				Error = error is IDictionary<string, object> e && e.ContainsKey("message") ? (string)e["message"] : rawResult;
		}
	}
}
