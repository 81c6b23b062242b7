// Stand-in for UnityEngine.JsonUtility (Unity engine): Newtonsoft.Json over public and [SerializeField] fields only.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	public static class JsonUtility
	{
		sealed class FieldsOnly : DefaultContractResolver
		{
			protected override List<MemberInfo> GetSerializableMembers(Type type)
			{
				List<MemberInfo> r = new List<MemberInfo>();
				// GetFields leaves out private fields declared on base classes, so their
				// [SerializeField] values are skipped, though Unity writes them.
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized) r.Add(f);
				return r;
			}
			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization ms)
			{
				JsonProperty p = base.CreateProperty(member, ms);
				p.Readable = p.Writable = true;
				return p;
			}
		}

		static readonly JsonSerializerSettings s_settings = new JsonSerializerSettings { ContractResolver = new FieldsOnly() };

		public static string ToJson(object obj) => ToJson(obj, false);
		public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, s_settings);
		public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, s_settings);
	}
}
