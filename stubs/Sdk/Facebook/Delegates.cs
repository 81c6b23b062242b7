// Stand-in for the Facebook.Unity delegate types and HttpMethod (Facebook SDK for Unity 7.x).
namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod
	{
		GET
	}
}
