using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using NLib;
using UnityEngine;

/// <summary>
/// Save store of the user sections. Each section is JSON text kept in PlayerPrefs under its
/// eUserDataKey name; setData writes it through at once. The whole save travels to the cloud as
/// UTF-8 JSON of {key name: section JSON}, and the bytes constructor reads such a blob back.
/// </summary>
public class UserDataSerializer
{
    static readonly JsonSerializerSettings s_settings = new JsonSerializerSettings
    {
        TypeNameHandling = TypeNameHandling.None,
        ObjectCreationHandling = ObjectCreationHandling.Replace,
    };

    /// <summary>
    /// Sections read into this instance, by key name.
    /// </summary>
    private Dictionary<string, string> m_datas = new Dictionary<string, string>();

    /// <summary>
    /// Built from cloud bytes: sections come only from those bytes, never from PlayerPrefs.
    /// </summary>
    private bool m_isFromBytes = false;

    public UserDataSerializer()
    {
    }

    /// <summary>
    /// Reads back the bytes of getParseCloudDataToByte. Empty bytes give a serializer without
    /// sections.
    /// </summary>
    public UserDataSerializer(byte[] data)
    {
        m_isFromBytes = true;
        if (data != null && 0 < data.Length)
        {
            var datas = JsonConvert.DeserializeObject<Dictionary<string, string>>(Encoding.UTF8.GetString(data));
            if (datas != null)
            {
                m_datas = datas;
            }
        }
    }

    public void setData<TD, TS>(eUserDataKey key, TS data) where TD : DataSerializerData where TS : SerializeData
    {
        string json = JsonConvert.SerializeObject(data, s_settings);
        m_datas[key.ToString()] = json;
        PlayerPrefs.SetString(key.ToString(), json);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Null when the section was never saved.
    /// </summary>
    public TS getData<TD, TS>(eUserDataKey key) where TD : DataSerializerData where TS : SerializeData
    {
        string json;
        if (m_datas.TryGetValue(key.ToString(), out json) == false)
        {
            if (m_isFromBytes || PlayerPrefs.HasKey(key.ToString()) == false)
            {
                return null;
            }
            json = PlayerPrefs.GetString(key.ToString());
        }
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }
        return JsonConvert.DeserializeObject<TS>(json, s_settings);
    }

    /// <summary>
    /// Reads every saved section from PlayerPrefs into this instance.
    /// </summary>
    public void readAllData()
    {
        foreach (eUserDataKey key in Enum.GetValues(typeof(eUserDataKey)))
        {
            if (PlayerPrefs.HasKey(key.ToString()))
            {
                m_datas[key.ToString()] = PlayerPrefs.GetString(key.ToString());
            }
        }
    }

    /// <summary>
    /// Every section held by this instance (call readAllData first) as UTF-8 JSON bytes.
    /// </summary>
    public byte[] getParseCloudDataToByte()
    {
        return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(m_datas));
    }
}
