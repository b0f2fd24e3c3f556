/*
 * Parses one assignment statement of the story script and later applies it through VarMgr or
 * ArrayMgr. The constructor tries four patterns in order: plain set, ++ or --, array unshift, and
 * indexed array set. It records the target name, the operation and a right-hand VarData. run
 * performs the recorded operation each time it is called. Parse failures are caught and logged,
 * never thrown.
 */
using UnityEngine;
using System.Text.RegularExpressions;

 

/// <summary>
/// $a = $b + $d;
/// $B=$s;   $s=""　
/// $a = $b - $d;
/// $a = $b * $d;
/// $a = $b / $d;
/// $a ++;
/// $a --;
/// </summary>
public class VarSetExpression
{
    #region 字段

    /// <summary>
    /// 值表达式 右边的值
    /// </summary>
    VarData m_rightVar;

    /// <summary>
    /// 值表达式 操作符号
    /// </summary>
    SetOprateType m_opType;

    /// <summary>
    /// 需要被赋值的变量名
    /// </summary>
    string m_varName;

    /// <summary>
    /// 用于操作数组; -1 when the target is a plain variable
    /// </summary>
    int m_array_Index = -1;

    Regex m_regNot = new Regex(@"\s*not\s*$(\w+)\s*");

    /// <summary>
    /// Needs whitespace on both sides of =, e.g. "$a = $b + 1"; group 3 takes the rest of the line
    /// as the right side.
    /// </summary>
    Regex m_set = new Regex(@"\s*\$(\w+)\s+(=)\s+([\S\s]+)$");
    /// <summary>
    /// The index must be literal digits, e.g. "$list[2] = 5"; group 4 is a single run of non-space
    /// characters.
    /// </summary>
    Regex m_regArraySet = new Regex(@"\s*\$(\w+)\s*\[(\d+)\]\s+(=)\s+(\S+)\s*");
    /// <summary>
    /// Anchored to exactly two tokens, a variable then an operator, e.g. "$a ++".
    /// </summary>
    Regex m_reg_Self_Add = new Regex(@"^\s*\$(\w+)\s+(\S+)\s*$");
    /// <summary>
    /// For statements such as "$list.unshift($x)"; group 2 is the value later passed to
    /// ArrayMgr.unshift.
    /// </summary>
    Regex m_regArrayUnShift = new Regex(@"\s*\$(\w+).unshift\s*\(\s*(\S+)\s*\)\s*");
    /// <summary>
    /// Treats the right side as arithmetic when it does not start with a quote and an operator
    /// character follows a short non-space prefix. "$b + 1" matches. "-5" does not, since nothing
    /// after its first character is an operator, so it goes to VarData.parse as an int.
    /// </summary>
    Regex m_regBinaryExpression = new Regex(@"^[^""']\S*?\s*[-|\+|\*|\/]");
    #endregion



    #region 构造 parse
    /// <summary>
    /// The first matching pattern wins. "$a[2] = 5" skips m_set because "[" follows the name where
    /// whitespace is required, so it reaches the indexed array pattern.
    /// </summary>
    public VarSetExpression(string expression)
    {
        try
        {
            Match m = this.m_set.Match(expression);
            if (m.Success)
            {
                // A right side containing "[" such as "$a = $b[1]" is logged and its operation set
                // to none, so run does nothing for it.
                if (m.Groups[3].Value.Contains("["))
                {
                    Debug.LogError("匹配到 set 数组 " + expression);
                    this.m_opType = SetOprateType.none;
                }
                else
                {
                    this.m_varName = m.Groups[1].Value;
                    this.m_opType = SetOprateType.SetValue;
                    SetRight(m.Groups[3].Value);
                    StoryDataMgr.Instance.log(string.Format(" 值表达式: {0} {1} {2} {3} ", this.m_varName, this.m_opType.ToString(), this.m_rightVar.m_type.ToString(), m.Groups[3].Value));
                }
                return;
            }
            m = this.m_reg_Self_Add.Match(expression);
            if (m.Success)
            {
                this.m_varName = m.Groups[1].Value;
                this.m_opType = SetOprateType.SelfAdd;
                // ++ adds 1, -- adds -1; any other operator here is unknown.
                if (m.Groups[2].Value != "++" && m.Groups[2].Value != "--")
                {
                    Debug.LogError("未知操作符:" + m.Groups[2].Value);
                    this.m_opType = SetOprateType.none;
                    return;
                }
                // m_int holds 1, and isNeg records whether the statement was --.
                this.m_rightVar = new VarData();
                this.m_rightVar.intValue = 1;
                this.m_rightVar.isNeg = m.Groups[2].Value == "--";
                StoryDataMgr.Instance.log(string.Format(" 函数表达式: {0} {1}    ", this.m_varName, this.m_opType.ToString()));
                return;
            }
            m = this.m_regArrayUnShift.Match(expression);
            if (m.Success)
            {
                this.m_varName = m.Groups[1].Value;
                this.m_opType = SetOprateType.unshift;
                SetRight(m.Groups[2].Value);
                StoryDataMgr.Instance.log(string.Format(" 函数表达式: {0} {1} {2}   ", this.m_varName, this.m_opType.ToString(),this.m_rightVar.m_type.ToString()));
                return;
            }

            m = this.m_regArraySet.Match(expression);
            if (m.Success)
            {
                this.m_varName = m.Groups[1].Value;
                // int.Parse throws when the digits exceed the int range; the outer catch logs it.
                this.m_array_Index = int.Parse(m.Groups[2].Value);
                this.m_opType = SetOprateType.SetValue;
                SetRight(m.Groups[4].Value);
                StoryDataMgr.Instance.log(string.Format(" 数组表达式: {0}[{1}] {2} {3} {4} ", this.m_varName, this.m_array_Index, this.m_opType.ToString(), this.m_rightVar.m_type.ToString(), m.Groups[4].Value));
                return;
            }


            // No pattern matched, so no target or right side is recorded.
            StoryDataMgr.Instance.log("\n");
            Debug.Log("VarSetExpression 没有匹配到 :" + expression);
        }
        catch (System.Exception ex)
        {
            Debug.LogError("VarSetExpression 出错 :" + expression);
            Debug.LogError(ex);
        }
    }

    #endregion

    #region 运行
    /// <summary>
    /// Array assignment differs from plain assignment only by m_array_Index, which stays -1 unless
    /// the indexed pattern matched. Both assignments store a getValueVar snapshot, so the right
    /// side is evaluated now and later changes to its sources are not followed.
    /// </summary>
    public void run()
    {
        if (this.m_opType == SetOprateType.SetValue && this.m_array_Index >= 0)
        {
            VarData element = ArrayMgr.Instance.GetVarData(this.m_varName, this.m_array_Index);
            // A null element from ArrayMgr is skipped without logging.
            if (element != null)
            {
                element.setValue(this.m_rightVar.getValueVar());
            }
        }
        else
        if (this.m_opType == SetOprateType.SetValue)
        {
            VarMgr.Instance.SetVarData(this.m_varName, this.m_rightVar.getValueVar());
        }
        else
            if (this.m_opType == SetOprateType.SelfAdd)
        {
            // add changes the stored VarData in place and returns it, so storing the result back
            // keeps that same object under the name.
            VarData oldVar = VarMgr.Instance.GetVarData(this.m_varName);
            oldVar = oldVar.add(this.m_rightVar);
            VarMgr.Instance.SetVarData(this.m_varName, oldVar);
        }
            else
                if (this.m_opType == SetOprateType.unshift)
        {
            // The unevaluated right-hand VarData is passed, not a snapshot.
            ArrayMgr.Instance.unshift(m_varName, m_rightVar);
        }
    }
    #endregion
    #region 运算符


    private void SetOpType(string txt)
    {
        string op = txt.Trim();
        if (op.Length == 0)
        {
            this.m_opType = SetOprateType.none;
        }
        else
            if (op == "=")
        {
            this.m_opType = SetOprateType.SetValue;
        }
            else
        {
            Debug.LogError("未知操作符:" + op);
        }
    }
    #endregion
    /// <summary>
    /// Builds a new right-hand VarData. Text that looks arithmetic becomes a Var_BinaryExp, read
    /// later through intValue; anything else goes through VarData.parse.
    /// </summary>
    private void SetRight(string txt)
    {
        this.m_rightVar = new VarData();
        if (this.m_regBinaryExpression.IsMatch(txt))
        {
            this.m_rightVar.m_type = VarType.Var_BinaryExp;
            this.m_rightVar.m_binaryExpression = new BinaryExpression(txt);
        }
        else
        {
            this.m_rightVar.parse(txt);
        }
    }


}
