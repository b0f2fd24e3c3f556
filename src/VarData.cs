/*
 * Holds one value of a small story scripting language. It is either a literal bool, int, float or
 * string, or a reference resolved when read: a VarMgr variable, an ArrayMgr element, a FunctionMgr
 * call, or a BinaryExpression. parse turns one text token into such a value, and parseArgs splits
 * an argument list into several. The typed getters, getValueVar, the comparisons and add all
 * follow references recursively until they reach a literal. Every read of a variable or function
 * therefore evaluates it again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;


public class VarData {


   

    #region 字段


    /// <summary>
    /// Decides which of the fields below is meaningful and which branch every getter and operator
    /// takes.
    /// </summary>
    public VarType m_type;
	/// <summary>
	/// Only intValue's getter reads this flag, negating its result; the other getters ignore it.
	/// </summary>
	public bool isNeg = false; 

    bool m_bool;
    string m_string;
    int m_int;
    float m_float;
    /// <summary>
    /// Used when m_type is VAR_var; also printed in the boolValue and intValue error logs.
    /// </summary>
    public string m_varName;

    /// <summary>
    /// Name and index of the ArrayMgr element that is resolved when m_type is VAR_array.
    /// </summary>
    public string m_arrayName;
    public int arrayIndex;

    string m_functionName;

    /// <summary>
    /// Arguments passed to FunctionMgr.Call when m_type is VAR_function; built by parseArgs.
    /// </summary>
    public List<VarData> m_argsList;

    public BinaryExpression m_binaryExpression;

    /// <summary>
    /// Whole token is an optional minus sign followed by digits, e.g. -12.
    /// </summary>
    Regex m_reg_number = new Regex(@"^(-?\d+)$");

    /// <summary>
    /// Each end must be a double quote, a single quote or a pipe, checked independently; group 1 is
    /// the text between them.
    /// </summary>
    Regex m_reg_string = new Regex("^[\"|']([\\s\\S]*)[\"|']$");

    /// <summary>
    /// A dollar sign followed by word characters, e.g. $gold; group 1 is the name without the
    /// dollar.
    /// </summary>
    Regex m_reg_var = new Regex(@"^\$(\w+)$");
  
    /// <summary>
    /// A name followed by a parenthesized list. It is not anchored, and its lazy group ends at the
    /// first closing parenthesis; group 2 holds the raw argument text.
    /// </summary>
    Regex m_reg_function_call = new Regex(@"\s*(\w+)\s*\(([\s\S]*?)\)\s*");

    #endregion

    #region 字段 属性
    /// <summary>
    /// Variables and function results are resolved and read recursively. An int counts as true when
    /// nonzero, so 3 gives true and 0 gives false. Other types log an error and give false. The
    /// setter stores m_bool without changing m_type.
    /// </summary>
    public bool boolValue
    {
        get
        {
            if (this.m_type == VarType.VAR_var)
            {
                VarData a = VarMgr.Instance.GetVarData(this.m_varName);
                return a.boolValue;
            }
            if (this.m_type == VarType.VAR_function)
            {
                VarData a = FunctionMgr.Instance.Call(this.m_functionName, this.m_argsList);
                return a.boolValue;
            }
            else
                if (this.m_type == VarType.VAR_bool)
            {
                return this.m_bool;
            }
                else
                    if (this.m_type == VarType.VAR_int)
            {
                if (this.intValue == 0)
                {
                    return false;
                }
                return true;
            }
            Debug.LogError("boolValue  type =  " + m_type.ToString() + "   varName:" + this.m_varName);
            return false;
        }
        set
        {
            this.m_bool = value;
        }
    }
    /// <summary>
    /// Resolves variables and function results. Only VAR_string yields m_string; any other type
    /// logs and returns "none".
    /// </summary>
    public string strValue
    {
        get
        {
            if (this.m_type == VarType.VAR_var)
            {
                VarData a = VarMgr.Instance.GetVarData(this.m_varName);
                return a.strValue;
            }
            if (this.m_type == VarType.VAR_function)
            {
                VarData a = FunctionMgr.Instance.Call(this.m_functionName, this.m_argsList);
                return a.strValue;
            }
            else if (this.m_type == VarType.VAR_string)
            {
                return this.m_string;
            }
            Debug.LogError("strValue  type =  " + m_type.ToString());
            return "none";
        }
        set
        {
            this.m_string = value;
        }
    }
    /// <summary>
    /// The only getter that also handles Var_BinaryExp, evaluating the expression on every read.
    /// Unknown types log and give -1. isNeg then flips whatever was found, so a VAR_int 5 with
    /// isNeg reads as -5, and an unknown type with isNeg reads as 1.
    /// </summary>
    public int intValue
    {
        get
        {
            int ret = 0;
            if (this.m_type == VarType.VAR_var)
            {
                VarData a = VarMgr.Instance.GetVarData(this.m_varName);
                ret = a.intValue;
            }
            else
            if (this.m_type == VarType.VAR_function)
            {
                VarData a = FunctionMgr.Instance.Call(this.m_functionName, this.m_argsList);
                ret = a.intValue;
            }
            else
                if (m_type == VarType.Var_BinaryExp)
            {
                VarData a = m_binaryExpression.getValue();
                ret = a.intValue;
            }
            else
                    if (this.m_type == VarType.VAR_int)
            {
                ret = this.m_int;
            }
            else
            {
                Debug.LogError("intValue  type =  " + m_type.ToString() + "   varName:" +this.m_varName);
                ret = -1;
            }
            if (this.isNeg)
            {
                ret = -ret;
            }
            return ret;
        }
        set
        {
            this.m_int = value;
        }
    }
    /// <summary>
    /// Resolves variables and function results; anything but VAR_float logs an error and gives -1.
    /// </summary>
    public float floatValue
    {
        get
        {
            if (this.m_type == VarType.VAR_var)
            {
                VarData a = VarMgr.Instance.GetVarData(this.m_varName);
                return a.floatValue;
            }
            if (this.m_type == VarType.VAR_function)
            {
                VarData a = FunctionMgr.Instance.Call(this.m_functionName, this.m_argsList);
                return a.floatValue;
            }
            else
                if (this.m_type == VarType.VAR_float)
            {
                return this.m_float;
            }
            Debug.LogError("floatValue  type =  " + m_type.ToString());
            return -1;
        }
        set
        {
            this.m_float = value;
        }
    }
    public BinaryExpression binaryExpression
    {
        get
        {
            return this.m_binaryExpression;
        }
        set
        {
            this.m_binaryExpression = value;
        }
    }
    public string functionName
    {
        get
        {
            return this.m_functionName;
        }
        set
        {
            this.m_functionName = value;
        }
    }
    #endregion

    #region 操作符运算
    /// <summary>
    /// Adds in place and returns the object that changed. Literals modify this VarData itself. For
    /// a variable or array element, the referenced VarData is changed and returned, so a caller
    /// keeping the result holds the live stored object. The right side is read with the getter
    /// matching this type: an int 7 plus a right side reading 3 becomes 10, and strings
    /// concatenate.
    /// </summary>
    public VarData add(VarData r)
    {
        switch (this.m_type)
        {
            case VarType.VAR_bool:
                Debug.LogError("bool var 不能 add");
                return this;
            case VarType.VAR_int:
                this.intValue = this.intValue + r.intValue;
                return this;
            case VarType.VAR_float:
                this.floatValue = (this.floatValue + r.floatValue);
                return this;
            case VarType.VAR_string:
                this.strValue = this.strValue + r.strValue;
                return this;
            case VarType.VAR_var:
                VarData realMyVar = VarMgr.Instance.GetVarData(this.m_varName);
                realMyVar.add(r);
                return realMyVar;
            case VarType.VAR_array:
                VarData arrayV = ArrayMgr.Instance.GetVarData(m_arrayName, arrayIndex);
                arrayV.add(r);
                return arrayV;
            case VarType.VAR_function:
                Debug.LogError("VAR_function var 不能 add");
                break;
        }
        return this;
    }
    /// <summary>
    /// Copies r into this literal using the getter for this type, so r may be a variable or
    /// function and is resolved first. References and expressions cannot be targets: they log an
    /// error and stay unchanged.
    /// </summary>
    public void setValue(VarData r)
    {
        switch (this.m_type)
        {
            case VarType.VAR_bool:
                this.boolValue = r.boolValue;
                break;
            case VarType.VAR_int:
                this.intValue = r.intValue;
                break;
            case VarType.VAR_float:
                this.floatValue = r.floatValue;
                break;
            case VarType.VAR_string:
                this.strValue = r.strValue;
                break;
            default:
                Debug.LogError("类型不能被赋值 type " + this.m_type.ToString());
                break;
        }
    }

    /// <summary>
    /// Returns a new literal snapshot, so whoever stores it is not tied to this source. A VAR_int 4
    /// with isNeg is snapshotted as 4 read through intValue, i.e. -4 stored with isNeg cleared. A
    /// missing variable is logged and yields an empty new VarData.
    /// </summary>
    public VarData getValueVar()
    {
        VarData re = new VarData();
        switch (this.m_type)
        {
            case VarType.VAR_bool:
                re.boolValue = this.boolValue;
                re.m_type = this.m_type;
                break;
            case VarType.Var_BinaryExp:
                // Evaluates the expression once and keeps only its integer result, so the snapshot
                // no longer refers to the expression.
                re.intValue = this.intValue;
                re.m_type = VarType.VAR_int;
                break;
            case VarType.VAR_int:
                re.intValue = this.intValue;
                re.m_type = this.m_type;
                break;
            case VarType.VAR_float:
                re.floatValue = this.floatValue;
                re.m_type = this.m_type;
                break;
            case VarType.VAR_string:
                re.strValue = this.strValue;
                re.m_type = this.m_type;
                break;
            case VarType.VAR_var:
                VarData re_varValue = VarMgr.Instance.GetVarData(m_varName);
                if (re_varValue == null)
                {
                    LogMgr.LogOutput(string.Format("找不到变量:{0}",m_varName));
                }
                else
                {
                    re = re_varValue.getValueVar();

                }
                break;
            case VarType.VAR_array:
                VarData re_arrayValue = ArrayMgr.Instance.GetVarData(this.m_arrayName, arrayIndex);
                re = re_arrayValue.getValueVar();
                break;
            case VarType.VAR_function:
                VarData func = FunctionMgr.Instance.Call(this.m_functionName, this.m_argsList);
                re = func.getValueVar();
                break;
        }
        return re;

    }

    /// <summary>
    /// Formats the value as text, following references. An unhandled type is logged and gives
    /// "none".
    /// </summary>
    public string getString()
    {
        switch (this.m_type)
        {
            case VarType.VAR_bool:
                return this.boolValue.ToString();
            case VarType.VAR_int:
            case VarType.Var_BinaryExp:
                return this.intValue.ToString();
            case VarType.VAR_float:
                return this.floatValue.ToString();
            case VarType.VAR_string:
                return this.strValue;
            case VarType.VAR_var:
                VarData realMyVar = VarMgr.Instance.GetVarData(this.m_varName);
                return realMyVar.getString();
            case VarType.VAR_array:
                VarData arrayV = ArrayMgr.Instance.GetVarData(this.m_arrayName, arrayIndex);
                return arrayV.getString();
            case VarType.VAR_function:
                VarData a = FunctionMgr.Instance.Call(this.m_functionName, this.m_argsList);
                return a.getString();
        }
        LogMgr.LogOutput("getString 类型未知:" + this.m_type.ToString());
        return "none";
    }

    /// <summary>
    /// This side's type picks the getter used on both sides, so the right side is converted through
    /// it. For example, an int 2 compared with a variable holding 2 is true. A variable VarMgr
    /// cannot find is logged and compares false.
    /// </summary>
    public bool eq(VarData r)
    {
        switch (this.m_type)
        {
            case VarType.VAR_bool:
                return this.boolValue == r.boolValue;
            case VarType.VAR_int:
            case VarType.Var_BinaryExp:
                return this.intValue == r.intValue;
            case VarType.VAR_float:
                return this.floatValue == r.floatValue;
            case VarType.VAR_string:
                return this.strValue == r.strValue;
            case VarType.VAR_var:
                VarData realMyVar = VarMgr.Instance.GetVarData(this.m_varName);
                if (realMyVar == null)
                {
                    LogMgr.LogOutput("找不到变量:"+this.m_varName);
                    return false;
                }
                return realMyVar.eq(r);

            case VarType.VAR_array:
                VarData arrayV = ArrayMgr.Instance.GetVarData(this.m_arrayName, arrayIndex);
                return arrayV.eq(r);
            case VarType.VAR_function:
                VarData func = FunctionMgr.Instance.Call(this.m_functionName, this.m_argsList);
                return func.eq(r);
        }
        LogMgr.LogOutput("eq 类型未知:" + this.m_type.ToString());
        return false;
    }

    /// <summary>
    /// Ordering exists only for ints, binary expressions and floats. Bool and string log an error
    /// and return false, and references are resolved before comparing.
    /// </summary>
    public bool gte(VarData r)
    {
        switch (this.m_type)
        {
            case VarType.VAR_bool:
                Debug.LogError("bool 不能 gte");
                return false;
            case VarType.VAR_int:
            case VarType.Var_BinaryExp:
                return this.intValue >= r.intValue;
            case VarType.VAR_float:
                return this.floatValue >= r.floatValue;
            case VarType.VAR_string:
                Debug.LogError("VAR_string 不能 gte");
                return false;

            case VarType.VAR_var:
                VarData realMyVar = VarMgr.Instance.GetVarData(this.m_varName);
                return realMyVar.gte(r);

            case VarType.VAR_array:
                VarData arrayV = ArrayMgr.Instance.GetVarData(this.m_arrayName, arrayIndex);
                return arrayV.gte(r);
            case VarType.VAR_function:
                VarData func = FunctionMgr.Instance.Call(this.m_functionName, this.m_argsList);
                return func.gte(r);
        }
        LogMgr.LogOutput("gte 类型未知:" + this.m_type.ToString());
        return false;
    }

    /// <summary>
    /// Same dispatch as gte, using &lt;= instead.
    /// </summary>
    public bool lte(VarData r)
    {
        switch (this.m_type)
        {
            case VarType.VAR_bool:
                Debug.LogError("bool 不能 lte");
                return false;
            case VarType.VAR_int:
            case VarType.Var_BinaryExp:
                return this.intValue <= r.intValue;
            case VarType.VAR_float:
                return this.floatValue <= r.floatValue;
            case VarType.VAR_string:
                Debug.LogError("VAR_string 不能 lte");
                return false;

            case VarType.VAR_var:
                VarData realMyVar = VarMgr.Instance.GetVarData(this.m_varName);
                return realMyVar.lte(r);

            case VarType.VAR_array:
                VarData arrayV = ArrayMgr.Instance.GetVarData(this.m_arrayName, arrayIndex);
                return arrayV.lte(r);
            case VarType.VAR_function:
                VarData func = FunctionMgr.Instance.Call(this.m_functionName, this.m_argsList);
                return func.lte(r);
        }
        LogMgr.LogOutput("lte 类型未知:" + this.m_type.ToString());
        return false;
    }
    #endregion

    #region 解析方法
    /// <summary>
    /// Tries the patterns in a fixed order: integer, quoted string, $variable, function call, then
    /// the words true and false. Anything else is kept as a plain string and logged. The order
    /// matters: "12" becomes an int before the string test runs. A quoted "f(x)" is a string only
    /// because the string test precedes the unanchored call pattern.
    /// </summary>
    public void parse(string txt)
    {
        string s = txt.Trim();
        if (this.m_reg_number.IsMatch(s))
        {
            this.m_type = VarType.VAR_int;
            // int.Parse throws on a digit run outside the int range, e.g. 3000000000.
            this.intValue = int.Parse(s);
            return;
        }

        Match m = this.m_reg_string.Match(s);
        if (m.Success)
        {
            this.m_type = VarType.VAR_string;
            // The text keeps its inner spaces, because trimming only removed whitespace outside
            // the quotes.
            this.m_string = m.Groups[1].Value;
            return;
        }

        m = this.m_reg_var.Match(s);
        if (m.Success)
        {
            this.m_type = VarType.VAR_var;
            this.m_varName = m.Groups[1].Value;
            return;
        }

        m = this.m_reg_function_call.Match(s);
        if (m.Success)
        {
            this.m_type = VarType.VAR_function;
            this.m_functionName = m.Groups[1].Value;
            // Group 2 is the text between the parentheses, e.g. "1, $b" for f(1, $b).
            this.m_argsList = VarData.parseArgs(m.Groups[2].Value);

            return;
        }

        if (s == "false")
        {
            this.m_type = VarType.VAR_bool;
            this.boolValue = false;
        }
        else
            if (s == "true")
        {
            this.m_type = VarType.VAR_bool;
            this.boolValue = true;
        }
        else
        {
            this.m_type = VarType.VAR_string;
            this.m_string = s;
            Debug.LogError("无法解析的 变量类型:" + s);
        }
    }
    #endregion
    #region 字段 解析 re
    /// <summary>
    /// Items are runs of non-space characters. Group 1 collects every item followed by a comma, and
    /// group 2 the final item before the end.
    /// </summary>
    static Regex s_reg_args_exp = new Regex(@"(?:\s*(\S+?)\s*,)*\s*(\S+)\s*$");
    #endregion
    /// <summary>
    /// com.art.Show(1,a,3,$b);
    /// </summary>
    public static List<VarData> parseArgs(string argList)
    {
        // Only the first match is used. Each group 1 capture becomes one argument in order, then
        // the group 2 capture is appended last, so "1, $b" gives an int 1 and a variable b. An
        // empty or all-space list matches nothing and is logged, returning an empty list.
        List<VarData> args = new List<VarData>();

        MatchCollection mc = VarData.s_reg_args_exp.Matches(argList);
        if (mc.Count > 0)
        {
            GroupCollection gc = mc[0].Groups;
            string a;
            VarData temp;
            // Captures keeps every repetition of group 1, not only the last, which is why the loop
            // walks it.
            for (int i = 0; i < gc[1].Captures.Count; i++)
            {
                a = gc[1].Captures[i].Value;
                temp = new VarData();
                temp.parse(a);
                args.Add(temp);
            }
            a = gc[2].Captures[0].Value;
            temp = new VarData();
            temp.parse(a);
            args.Add(temp);
            StoryDataMgr.Instance.logLine(string.Empty);
        }
        else
        {
            Debug.LogError("解析参数出错:"+argList);
        }

        return args;


    }

}
