using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The functions a story script may call in a value, e.g. &lt;&lt;set $n = either(1, 6)&gt;&gt;.
/// </summary>
public class FunctionMgr
{
    public delegate VarData ScriptFunction(List<VarData> args);

    private static FunctionMgr _instance;

    public static FunctionMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new FunctionMgr();
            }
            return _instance;
        }
    }

    Dictionary<string, ScriptFunction> m_functions = new Dictionary<string, ScriptFunction>();

    public void init()
    {
        m_functions.Clear();
        m_functions.Add("either", either);
    }

    /// <summary>
    /// Runs the function by name. An unknown name is logged and gives int 0, so the line goes on.
    /// </summary>
    public VarData Call(string name, List<VarData> args)
    {
        ScriptFunction func;
        if (!m_functions.TryGetValue(name, out func))
        {
            LogMgr.LogError("未知函数:" + name);
            VarData zero = new VarData();
            zero.m_type = VarType.VAR_int;
            zero.intValue = 0;
            return zero;
        }
        return func(args);
    }

    /// <summary>
    /// either(a, b, ...): one of its arguments, picked at random.
    /// </summary>
    static VarData either(List<VarData> args)
    {
        return args[Random.Range(0, args.Count)].getValueVar();
    }
}
