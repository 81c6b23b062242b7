// Stand-in for Facebook.MiniJSON.Json (MiniJSON in the Facebook SDK for Unity): objects become Dictionary<string, object>,
// arrays List<object>, numbers long or double; bad JSON gives null.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try { return toObject(JToken.ReadFrom(new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })); }
			catch (Exception e) when (e is JsonException || e is OverflowException) { return null; }
		}

		/// <summary>
		/// Newtonsoft writes the public members of any object, unlike MiniJSON, which writes a type
		/// it does not know as the string from its ToString.
		/// </summary>
		public static string Serialize(object obj) => JsonConvert.SerializeObject(obj);

		static object toObject(JToken token)
		{
			switch (token.Type)
			{
				case JTokenType.Object:
					var dictionary = new Dictionary<string, object>();
					foreach (var property in ((JObject)token).Properties()) dictionary[property.Name] = toObject(property.Value);
					return dictionary;
				case JTokenType.Array:
					var list = new List<object>();
					foreach (var item in token) list.Add(toObject(item));
					return list;
				case JTokenType.Integer: return (long)token;
				case JTokenType.Float: return (double)token;
				case JTokenType.Boolean: return (bool)token;
				case JTokenType.Null: return null;
				default: return (string)token;
			}
		}
	}
}
