/*
 * Keeps settings in one key-to-object map, which init fills in two passes. The first pass reads
 * the JSON resource, whose values keep the JSON type found (string, int, long, double, bool, or
 * raw JSON text otherwise). The second pass reads the saved file, whose entries overwrite the same
 * keys. setData changes only the map, and Flush writes every non-null value with its type's full
 * name and invariant-culture text, which init turns back through Type.GetType and
 * Convert.ChangeType. Instance does not call init, so reads made before init find an empty map and
 * get their defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The game's settings: defaults from the shipped "Config" resource, then what was saved on the
/// device. Each value is saved with its type, so it reads back as the type it was stored as.
/// </summary>
public class ConfigMgr
{
    private const string CONFIG_RESOURCE = "Config";
    private const string CONFIG_FILE = "config.json";

    private static ConfigMgr _instance;

    public static ConfigMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ConfigMgr();
            }
            return _instance;
        }
    }

    private Dictionary<string, object> mData = new Dictionary<string, object>();

    public void init()
    {
        // Clearing first makes init repeatable; values set since the last Flush are lost on a
        // second call.
        mData.Clear();
        TextAsset settings = Resources.Load(CONFIG_RESOURCE) as TextAsset;
        if (settings != null)
        {
            JsonData json = JsonMapper.ToObject(settings.text);
            foreach (string key in json.Keys)
            {
                mData[key] = toValue(json[key]);
            }
        }

        string path = getFilePath();
        if (File.Exists(path))
        {
            JsonData json = JsonMapper.ToObject(File.ReadAllText(path));
            foreach (string key in json.Keys)
            {
                // The saved name is a full type name without an assembly, so it must be one
                // Type.GetType can resolve alone, as System types like Int32 and Boolean are.
                Type type = Type.GetType((string)json[key]["type"]);
                mData[key] = Convert.ChangeType((string)json[key]["value"], type, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }

    public object GetData(string key)
    {
        object value;
        mData.TryGetValue(key, out value);
        return value;
    }

    public T GetData<T>(string key, T def)
    {
        object value = GetData(key);
        if (value == null)
        {
            return def;
        }
        if (value is T)
        {
            return (T)value;
        }
        // A value of another type is converted, e.g. an int 0 or 1 from the resource read as bool
        // gives false or true; a value that can't be converted throws InvalidCastException or
        // FormatException.
        return (T)Convert.ChangeType(value, typeof(T));
    }

    public void setData(string key, object value)
    {
        mData[key] = value;
    }

    public void Flush()
    {
        JsonData json = new JsonData();
        json.SetJsonType(JsonType.Object);
        foreach (KeyValuePair<string, object> kv in mData)
        {
            // A key set to null is not written, so after the next init it has the resource's value
            // again, or none.
            if (kv.Value == null)
            {
                continue;
            }
            JsonData entry = new JsonData();
            entry["type"] = kv.Value.GetType().FullName;
            // Invariant culture writes 1.5 as "1.5" on every device, matching the parse in init;
            // true becomes "True", which Convert.ChangeType reads back.
            entry["value"] = Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture);
            json[kv.Key] = entry;
        }
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(getFilePath(), json.ToJson());
    }

    /// <summary>
    /// The update server's base URL.
    /// </summary>
    public string GetUrlPath()
    {
        return GetData("UrlPath", string.Empty);
    }

    private static string getFilePath()
    {
        return Path.Combine(Application.persistentDataPath, CONFIG_FILE);
    }

    private static object toValue(JsonData json)
    {
        if (json.IsString) return (string)json;
        if (json.IsInt) return (int)json;
        if (json.IsLong) return (long)json;
        if (json.IsDouble) return (double)json;
        if (json.IsBoolean) return (bool)json;
        // Arrays and objects are kept as their JSON text, so GetData on such a key returns a
        // string.
        return json.ToJson();
    }
}
