using System.Collections.Generic;

/// <summary>
/// The story script's variables ($name), by name. SaveMgr saves and loads them.
/// </summary>
public class VarMgr
{
    private static VarMgr _instance;

    public static VarMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new VarMgr();
            }
            return _instance;
        }
    }

    public Dictionary<string, VarData> m_varDic = new Dictionary<string, VarData>();

    /// <summary>
    /// The variable's value, or null when it was never set.
    /// </summary>
    public VarData GetVarData(string name)
    {
        VarData data;
        m_varDic.TryGetValue(name, out data);
        return data;
    }

    public void SetVarData(string name, VarData data)
    {
        m_varDic[name] = data;
    }
}
