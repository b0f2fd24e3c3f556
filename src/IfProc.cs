/*
 * Evaluates conditional story branches. IfProc holds condition blocks in order, runs them until
 * one is reached, then hands control back through runOverCB. Each ConditionBlock splits its
 * condition text into IfExpression parts joined by and/or; when reached, it queues its say list
 * into the current process block so those steps run next. IfExpression turns one comparison, array
 * test, function test or bare flag into a left value, an operator and a right value, and run
 * evaluates it.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class IfProc : SayBase
{

	public List<ConditionBlock> conditionList = new List<ConditionBlock>();
	public IfProc()
	{
		
	}
	override public void run()
	{
		// Only the first reached block inserts its steps and later blocks are skipped; runOverCB
		// is called whether or not any block matched.
		foreach (ConditionBlock cb in conditionList)
		{
			if (cb.run())
			{
				break;
			}
		}
		if (runOverCB != null)
		{
			runOverCB();
		}
	}


}

public class IfExpression
{
	private VarData left;
	private VarData right;
	private OprateType opType;

    Regex ifNotReg = new Regex(@"\s*not\s*$(\w+)\s*");


	/// <summary>
	/// gt and lt are accepted here, but SetOpType maps them to the gte and lte tests.
	/// </summary>
	Regex varExpReg = new Regex(@"\s*\$(\w+)\s+(is|eq|=|gte|lte|lt|gt)\s+(\S+)\s*");
	Regex arrayExpReg = new Regex(@"\s*\$(\w+)\s*\[(\d+)\]\s+(is|eq|gte|lte)\s+(\S+)\s*");
		

	 // not $varMax
	Regex notVarReg = new Regex(@"^\s*(?:(not)\s+)?\$(\w+)\s*$");


	
	Regex funExpReg = new Regex(@"\s*(\w+)\s*\(\)\s+(is|eq|gte|lte)\s+(\S+)\s*");

	/// <summary>
	/// Patterns are tried in order: variable comparison, array element comparison, function call
	/// comparison, then a bare or negated variable. The first match sets left, opType and right. A
	/// text matching none of them, or one that throws while parsing, is only logged.
	/// </summary>
	public IfExpression(string expression)
	{
		try
		{
			Match m = varExpReg.Match(expression);

			// 变量表达式
			if (m.Success)
			{
				left = new VarData();
				left.m_type = VarType.VAR_var;
				left.m_varName = m.Groups[1].Value;


				SetOpType(m.Groups[2].Value);

				SetRight(m.Groups[3].Value);

				StoryDataMgr.Instance.log(string.Format(" 值表达式: {0} {1} {2} {3} ", left.m_varName, opType.ToString(), right.m_type.ToString(), m.Groups[3].Value));
				return;
			}


			// 数组表达式
			m = arrayExpReg.Match(expression);
			if (m.Success)
			{
				left = new VarData();
				left.m_type = VarType.VAR_array;
				left.m_arrayName = m.Groups[1].Value;
				left.arrayIndex = int.Parse(m.Groups[2].Value);


				SetOpType(m.Groups[3].Value);

				SetRight(m.Groups[4].Value);

				StoryDataMgr.Instance.log(string.Format(" 数组表达式: {0}[{1}] {2} {3} {4} ", left.m_arrayName, left.arrayIndex, opType.ToString(), right.m_type.ToString(), m.Groups[4].Value));
				return;

			}


			// 函数表达式
			m = funExpReg.Match(expression);
			if (m.Success)
			{
				left = new VarData();
				left.m_type = VarType.VAR_function;
				left.functionName = m.Groups[1].Value;


				SetOpType(m.Groups[2].Value);

				SetRight(m.Groups[3].Value);

				StoryDataMgr.Instance.log(string.Format(" 函数表达式: {0} {1} {2} {3} ", left.functionName, opType.ToString(), right.m_type.ToString(), m.Groups[3].Value));

				return;

			}

			// not $varMax
			m = notVarReg.Match(expression);
			// For "not $flag", group 1 is "not" and the test becomes a negation; for "$flag"
			// alone, opType is none and the variable's bool value is returned.
			if (m.Success)
			{
				left = new VarData();
				left.m_type = VarType.VAR_var;
				left.m_varName = m.Groups[2].Value;

				if (m.Groups[1].Value.Trim().Length > 0)
				{
					SetOpType(m.Groups[1].Value);
				}else
				{
					opType = OprateType.none;
				}



				StoryDataMgr.Instance.log(string.Format(" 函数表达式: {0} {1}    ", left.m_arrayName, opType.ToString()));
				return;
			}



			
			
			StoryDataMgr.Instance.log("\n");
			Debug.Log("IfExpression 没有匹配到 :" + expression);

		}
		catch (System.Exception e)
		{
			Debug.LogError("IfExpression 出错 :" + expression);
			
			Debug.LogError(e);
		}


	}
	


	public bool run()
	{
		switch (opType)
		{
			case OprateType.eq:
				
				return left.eq(right);
			case OprateType.gte:
				if (left.m_type == VarType.VAR_int)
				{
					LogMgr.LogOutput(string.Format("if  var name:{0} left  {1} gte right{2}", left.m_varName, left.intValue, right.intValue));
				}
				return left.gte(right);

			case OprateType.lte:

				if (left.m_type == VarType.VAR_int)
				{

					LogMgr.LogOutput(string.Format("if  var name:{0} left  {1} lte right{2}", left.m_varName, left.intValue, right.intValue));
				}
				return left.lte(right);
			case OprateType.not:
				return !left.boolValue;

			case OprateType.none:

				return left.boolValue;

		}

		Debug.LogError("IfExpression run  没有找到操作符:" + opType.ToString());
		return false;
	}

	/// <summary>
	/// An unknown operator is logged and leaves opType unchanged.
	/// </summary>
	void SetOpType(string op)
	{
		string typeStr = op.Trim();

		if (typeStr.Length == 0)
		{
			opType = OprateType.none;
		}
		else if (typeStr == "is" || typeStr == "eq" || typeStr == "=")
		{
			opType = OprateType.eq;
		}
		else if (typeStr == "gte" || typeStr == "gt")
		{
			opType = OprateType.gte;
		}
		else if (typeStr == "lte" || typeStr == "lt")
		{
			opType = OprateType.lte;
		}
		else if (typeStr == "not")
		{
			opType = OprateType.not;
		}
		else
		{
			Debug.LogError("未知操作符:" + typeStr);
		}
	}

	void SetRight(string valueStr)
	{
		right = new VarData();

		right.parse(valueStr);
	}
}


public class ConditionBlock
{
	public OprateAndOr opeat;


	//IF操作符前面的表达式
	public List<IfExpression> expressionList = new List<IfExpression>();

	//IF操作符后面你想要执行的操作列表
	public List<SayBase> sayList = new List<SayBase>();




	/// <summary>
	/// Groups 1 and 2 capture every expression and operator before the last one, and group 3
	/// captures the final expression; "$a is 1 and $b gte 2" gives two expressions joined by and.
	/// </summary>
	Regex parseReg = new Regex(@"\s*(?:([\s\S]*?)\s+(and|or)\s*)*\s+([\s\S]*)\s*"); 
    public ConditionBlock(string blockString)
	{
		StoryDataMgr.Instance.logLine(string.Format("if 条件:{0}   ", blockString));
		

		MatchCollection mc = parseReg.Matches(blockString);
		if (mc.Count > 0)
		{
			
			GroupCollection collection = mc[0].Groups;

			string expressionStr;
			IfExpression ie;
			for (int i = 0; i < collection[1].Captures.Count; i++)
			{
				// if里和运算值域表达式
				expressionStr = collection[1].Captures[i].Value;
				ie = new IfExpression(expressionStr);
				expressionList.Add(ie);
				
				// 获得运算符
				string op = collection[2].Captures[i].Value;
				// SetOp overwrites opeat each time, so with mixed operators the last one applies
				// to every expression.
				SetOp(op);
			}
			
			//if语句里最后的值运算
			expressionStr = collection[3].Captures[0].Value;
			ie = new IfExpression(expressionStr);
			expressionList.Add(ie);


			

			StoryDataMgr.Instance.logLine(string.Empty);
		}
	}

	/// <summary>
	/// With and, evaluation stops at the first false expression; with or, it stops at the first
	/// true one. When no and/or was set, an empty list counts as reached and a single expression
	/// decides alone.
	/// </summary>
	public bool run()
	{

		bool bReach = false;
		if (opeat == OprateAndOr.op_and)
		{
			bReach = true;
			foreach(IfExpression ifExpression in expressionList)
			{
				if (!ifExpression.run())
				{
					bReach = false;
					break;
				}
			}
		}
		else if (opeat == OprateAndOr.op_or)
		{
			bReach = false;
			foreach(IfExpression ifExpression in expressionList)
			{
				if (ifExpression.run())
				{
					bReach = true;
					break;
				}
			}
		}else if (expressionList.Count == 0)
		{
            bReach = true;
		}else if (expressionList.Count == 1)
		{
			bReach = expressionList[0].run();
		}
		else
		{
			Debug.LogError("    非法 expressionList.count:" + expressionList.Count);
		}

		if (bReach)
		{
            // The steps go into the insert list of the shared current block, so they run right
            // after the if step calls runOverCB.
            StoryShowMgr.Instance.pb.insertSay(sayList);
            return true;
		
		}
		return false;

	}

	void SetOp(string op)
	{
		if (op == "and")
		{
			opeat = OprateAndOr.op_and;
		}
		else
		{
			opeat = OprateAndOr.op_or;
		}
	}



}
