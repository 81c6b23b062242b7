// Stand-in for Firebase.Analytics.Parameter (Firebase Unity SDK).
using System;
using System.Globalization;

namespace Firebase.Analytics
{
	public class Parameter
	{
		public string Name { get; }
		public object Value { get; }

		public Parameter(string parameterName, string parameterValue) { Name = parameterName; Value = parameterValue; }
		public Parameter(string parameterName, long parameterValue) { Name = parameterName; Value = parameterValue; }
		public Parameter(string parameterName, double parameterValue) { Name = parameterName; Value = parameterValue; }

		public override string ToString() => Name + "=" + Convert.ToString(Value, CultureInfo.InvariantCulture);
	}
}
