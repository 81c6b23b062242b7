// Stand-in for UnityEngine.WWW (Unity engine): there is no network, so every request ends at once with an error.
namespace UnityEngine
{
	public class WWW : CustomYieldInstruction
	{
		public WWW(string url)
		{
			this.url = url;
			Debug.Log("WWW " + url + ": no network");
		}

		public string url { get; }
		public string error => "Cannot resolve destination host";
		public string text => "";
		public Texture2D texture => new Texture2D(2, 2);
		public override bool keepWaiting => false;
	}
}
