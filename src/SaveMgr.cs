/*
 * Writes the script's variable and array dictionaries to one JSON file shaped as
 * {vars:{name:{type,value}}, arrays:{name:[{type,value},...]}}, and reads that file back. load
 * clears VarMgr's and ArrayMgr's dictionaries in place rather than replacing them, so code holding
 * those dictionaries sees the new content. save reads them as they are. toJson and toVarData turn
 * each value into text and back, parsing numbers with the invariant culture so a file reads the
 * same under any device locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// Saves and loads the story script's variables (VarMgr) and arrays (ArrayMgr) under
/// Application.persistentDataPath; each value keeps its type (int, float, bool, string).
/// </summary>
public class SaveMgr
{
    private const string SAVE_FILE = "save.json";

    private static SaveMgr _instance;

    public static SaveMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SaveMgr();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Replaces the variables and arrays with the saved ones; with no file both are empty.
    /// </summary>
    public void load()
    {
        Dictionary<string, VarData> vars = VarMgr.Instance.m_varDic;
        Dictionary<string, List<VarData>> arrays = ArrayMgr.Instance.m_arrayDic;
        // The dictionaries are cleared before reading, so if parsing throws partway they are left
        // empty or only partly filled.
        vars.Clear();
        arrays.Clear();
        string path = getFilePath();
        if (!File.Exists(path))
        {
            return;
        }
        JsonData json = JsonMapper.ToObject(File.ReadAllText(path));
        JsonData jsonVars = json["vars"];
        foreach (string name in jsonVars.Keys)
        {
            vars[name] = toVarData(jsonVars[name]);
        }
        JsonData jsonArrays = json["arrays"];
        foreach (string name in jsonArrays.Keys)
        {
            List<VarData> list = new List<VarData>();
            // Order is kept: element i of the JSON array becomes index i of the list.
            for (int i = 0; i < jsonArrays[name].Count; i++)
            {
                list.Add(toVarData(jsonArrays[name][i]));
            }
            arrays[name] = list;
        }
    }

    public void save()
    {
        JsonData jsonVars = new JsonData();
        jsonVars.SetJsonType(JsonType.Object);
        foreach (KeyValuePair<string, VarData> kv in VarMgr.Instance.m_varDic)
        {
            jsonVars[kv.Key] = toJson(kv.Value);
        }
        JsonData jsonArrays = new JsonData();
        jsonArrays.SetJsonType(JsonType.Object);
        foreach (KeyValuePair<string, List<VarData>> kv in ArrayMgr.Instance.m_arrayDic)
        {
            JsonData list = new JsonData();
            list.SetJsonType(JsonType.Array);
            foreach (VarData data in kv.Value)
            {
                list.Add(toJson(data));
            }
            jsonArrays[kv.Key] = list;
        }
        JsonData json = new JsonData();
        json["vars"] = jsonVars;
        json["arrays"] = jsonArrays;
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(getFilePath(), json.ToJson());
    }

    /// <summary>
    /// The value as its type's name and its text; a reference is saved as the value it gives now.
    /// </summary>
    static JsonData toJson(VarData data)
    {
        // After load, such an entry holds a plain copy of the value and is no longer tied to what
        // it referred to.
        VarData value = data.getValueVar();
        string text;
        switch (value.m_type)
        {
            case VarType.VAR_int:
                text = value.intValue.ToString(CultureInfo.InvariantCulture);
                break;
            case VarType.VAR_float:
                // "R" writes a float as text that parses back to the same float.
                text = value.floatValue.ToString("R", CultureInfo.InvariantCulture);
                break;
            default:
                // Bools also go through getString, and toVarData reads them with bool.Parse, which
                // takes "True" or "False" in any case, so getString must give one of those for a
                // bool.
                text = value.getString();
                break;
        }
        JsonData json = new JsonData();
        // The member's name is written, e.g. "VAR_int", so renaming a VarType member makes older
        // files fail in Enum.Parse, while reordering the members does not.
        json["type"] = value.m_type.ToString();
        json["value"] = text;
        return json;
    }

    static VarData toVarData(JsonData json)
    {
        VarData data = new VarData();
        // Enum.Parse throws ArgumentException for a name that VarType does not have.
        data.m_type = (VarType)Enum.Parse(typeof(VarType), (string)json["type"]);
        string text = (string)json["value"];
        switch (data.m_type)
        {
            case VarType.VAR_int:
                data.intValue = int.Parse(text, CultureInfo.InvariantCulture);
                break;
            case VarType.VAR_float:
                data.floatValue = float.Parse(text, CultureInfo.InvariantCulture);
                break;
            case VarType.VAR_bool:
                data.boolValue = bool.Parse(text);
                break;
            // Any type other than int, float and bool keeps its text in strValue.
            default:
                data.strValue = text;
                break;
        }
        return data;
    }

    static string getFilePath()
    {
        return Path.Combine(Application.persistentDataPath, SAVE_FILE);
    }
}
