using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The story's place, kept under Application.persistentDataPath: the block running
/// (lastBlock), the pending choice or timed jump as its script line (lastChoiceProc,
/// lastDelayJumpProc), and the rows shown so far. Changes are written by Flush.
/// </summary>
public class StoryConfigMgr
{
    private const string STORY_FILE = "story.json";

    private static StoryConfigMgr _instance;

    public static StoryConfigMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new StoryConfigMgr();
            }
            return _instance;
        }
    }

    Dictionary<string, string> m_data = new Dictionary<string, string>();

    List<SayItemRecord> m_records = new List<SayItemRecord>();

    /// <summary>
    /// Reads the saved place; with no file the story has none.
    /// </summary>
    public void init()
    {
        m_data.Clear();
        m_records.Clear();
        string path = getFilePath();
        if (!File.Exists(path))
        {
            return;
        }
        JsonData json = JsonMapper.ToObject(File.ReadAllText(path));
        JsonData data = json["data"];
        foreach (string key in data.Keys)
        {
            m_data[key] = (string)data[key];
        }
        JsonData records = json["records"];
        for (int i = 0; i < records.Count; i++)
        {
            SayItemRecord record = new SayItemRecord();
            record.itemType = (SayItemType)(int)records[i]["itemType"];
            record.strParam = (string)records[i]["strParam"];
            record.p1 = (float)(double)records[i]["p1"];
            m_records.Add(record);
        }
    }

    /// <summary>
    /// The value saved under key, or "" when there is none.
    /// </summary>
    public string GetData(string key)
    {
        string value;
        if (m_data.TryGetValue(key, out value))
        {
            return value;
        }
        return string.Empty;
    }

    public void setData(string key, string value)
    {
        m_data[key] = value;
    }

    /// <summary>
    /// A copy of the saved rows, oldest first.
    /// </summary>
    public List<SayItemRecord> GetRecords()
    {
        return new List<SayItemRecord>(m_records);
    }

    /// <summary>
    /// Keeps a copy of the rows as they are now; rows added later are not saved until the next call.
    /// </summary>
    public void SetRecords(List<SayItemRecord> records)
    {
        m_records = new List<SayItemRecord>(records);
    }

    public void Flush()
    {
        JsonData data = new JsonData();
        data.SetJsonType(JsonType.Object);
        foreach (KeyValuePair<string, string> kv in m_data)
        {
            data[kv.Key] = kv.Value;
        }
        JsonData records = new JsonData();
        records.SetJsonType(JsonType.Array);
        foreach (SayItemRecord record in m_records)
        {
            JsonData item = new JsonData();
            item["itemType"] = (int)record.itemType;
            item["strParam"] = record.strParam ?? string.Empty;
            item["p1"] = (double)record.p1;
            records.Add(item);
        }
        JsonData json = new JsonData();
        json["data"] = data;
        json["records"] = records;
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(getFilePath(), json.ToJson());
    }

    static string getFilePath()
    {
        return Path.Combine(Application.persistentDataPath, STORY_FILE);
    }
}
