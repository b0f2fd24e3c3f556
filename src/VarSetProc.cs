/*
 * Runs variable assignments and integer arithmetic for the story. VarSetProc runs its expressions
 * in order, then continues through runOverCB. BinaryExpression splits an expression into operand
 * and operator tokens and builds it from the right, so operators apply left to right with no
 * precedence.
 */
using System.Collections;
using System.Collections.Generic;

using System.Text.RegularExpressions;


using UnityEngine;
using LitJson;


public class VarSetProc : SayBase
{
	public List<VarSetExpression> varSetList = new List<VarSetExpression>();

	public VarSetProc()
	{
		
	}

	override public void run()
	{


		foreach (VarSetExpression ve in varSetList)
		{
			ve.run();
		}
		if (runOverCB != null)
		{
			runOverCB();
		}
	}



	public IEnumerator delayRunOver(float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		if (runOverCB != null)
		{
			runOverCB();
		}
	}

}


public class BinaryExpression
{
	public VarData varLef;
	public VarData varRight;
	public BinaryOperator opType;

	string spliteStr = @"([-|\+|\*|\/])";
	Regex oprateReg = new Regex(@"[-|\+|\*|\/]");


	public BinaryExpression(string expressionStr)
	{
		string finalStr = expressionStr;

		// The capture group makes Split keep each operator as its own token: once blank pieces are
		// dropped, "a + b * 2" gives "a", "+", "b", "*", "2".
		string[] strs = Regex.Split(finalStr, spliteStr);
		List<string> vStrs = new List<string>();
		for (int i = 0; i < strs.Length; i++)
		{
			string trimStr = strs[i].Trim();
			if (trimStr.Length > 0)
			{

				vStrs.Add(trimStr);
			}
		}



		parse(vStrs);

	}

	public BinaryExpression(List<string> strs)
	{
		parse(strs);

	}


	/// <summary>
	/// Applies opType to the two intValue fields using int arithmetic. Division truncates, so 7 / 2
	/// gives 3, and an unknown operator yields 0.
	/// </summary>
	public VarData getValue()
	{
		VarData retVd = new VarData();
		retVd.m_type = VarType.VAR_int;
		switch (opType)
		{
			case BinaryOperator.add:
				retVd.intValue = varLef.intValue + varRight.intValue;
				break;
			case BinaryOperator.sub:
				retVd.intValue = varLef.intValue - varRight.intValue;

				break;
			case BinaryOperator.multiply:
				retVd.intValue = varLef.intValue * varRight.intValue;
				break;
			case BinaryOperator.division:
				retVd.intValue = varLef.intValue / varRight.intValue;
				break;
			default:
				LogMgr.LogError("错误的操作符:" + opType.ToString());
				retVd.intValue = 0;
				break;

		}
		return retVd;

	}
	public void parse(List<string> strs)
	{
		varLef = new VarData();
		varRight = new VarData();


		int index = strs.Count - 1;

		varRight.parse(strs[index--]);



		//逆推运算符
		opType = parseOperate(strs[index--]);



		// With more than two tokens left, the left side becomes a nested expression, so "a + b *
		// 2" is (a + b) * 2. With two tokens left, as in "-5 + 3", a leading minus marks the
		// operand negative. With one token left, it is a plain operand.
		if (index - 1 > 0)
		{
			varLef.m_type = VarType.Var_BinaryExp;


			varLef.binaryExpression = new BinaryExpression( strs.GetRange(0, index + 1));

		}
		else if (index - 1 == 0)//剩余个数是-[].
		{
			varLef.parse(strs[index--]);

			// 检验是否有负数
			if (strs[index] == "-")
			{
				varLef.isNeg = true;
			}
		}
		else if (index == 0)
		{
			varLef.parse(strs[index]);
		}
		else
		{
			LogMgr.LogError("表达式缺少左边");
		}
	}


	//解析运算符
	public BinaryOperator parseOperate(string binaryOpStr)
	{

		// Anything other than the four operators yields none.
		BinaryOperator bo = BinaryOperator.none;

		if (binaryOpStr == "-")
		{
			bo = BinaryOperator.sub;
		}
		else if (binaryOpStr == "+")
		{
			bo = BinaryOperator.add;
		}
		else if (binaryOpStr == "*")
		{
			bo = BinaryOperator.multiply;
		}
		else if (binaryOpStr == "/")
		{
			bo = BinaryOperator.division;
		}
		return bo;




	}
}
