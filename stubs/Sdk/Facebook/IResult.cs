// Stand-in for the Facebook.Unity result interfaces IResult, ILoginResult, IGraphResult (Facebook SDK for Unity 7.x).
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public interface IResult
	{
		string Error { get; }
		IDictionary<string, object> ResultDictionary { get; }
		string RawResult { get; }
		bool Cancelled { get; }
	}

	public interface ILoginResult : IResult
	{
	}

	public interface IGraphResult : IResult
	{
		Texture2D Texture { get; }
	}
}
