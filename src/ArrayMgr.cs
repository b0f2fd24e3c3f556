using System.Collections.Generic;

/// <summary>
/// The story script's arrays ($name[index]), by name. SaveMgr saves and loads them.
/// </summary>
public class ArrayMgr
{
    private static ArrayMgr _instance;

    public static ArrayMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ArrayMgr();
            }
            return _instance;
        }
    }

    public Dictionary<string, List<VarData>> m_arrayDic = new Dictionary<string, List<VarData>>();

    /// <summary>
    /// The element at index, or null (logged) when the array or the index does not exist.
    /// </summary>
    public VarData GetVarData(string name, int index)
    {
        List<VarData> list;
        if (!m_arrayDic.TryGetValue(name, out list) || index < 0 || index >= list.Count)
        {
            LogMgr.LogError(string.Format("数组越界: {0}[{1}]", name, index));
            return null;
        }
        return list[index];
    }

    /// <summary>
    /// Puts the value in front of the array, making the array when it is new; the value is taken
    /// now, so a variable given here is copied, not referenced.
    /// </summary>
    public void unshift(string name, VarData value)
    {
        List<VarData> list;
        if (!m_arrayDic.TryGetValue(name, out list))
        {
            list = new List<VarData>();
            m_arrayDic.Add(name, list);
        }
        list.Insert(0, value.getValueVar());
    }
}
