/*
 * Converts script text markup into bracket codes for display. The text gets a black [000000]
 * prefix, and <i> and </i> become [i] and [/i]. Each <<$name>> is replaced by the value VarMgr
 * holds for that name. Each remaining <word> or </word> tag then becomes a color code chosen by
 * the word, with black for any unknown word.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class StringUtil : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	private static Regex i_begin_regex = new Regex(@"<\s*i\s*>");
	private static Regex i_end_regex = new Regex(@"<\s*/i\s*>");
	/// <summary>
	/// A match must begin with one character that is not '&lt;'. A tag at the very start of the
	/// text is therefore not matched; the prefix added by format keeps its text from starting with
	/// a tag.
	/// </summary>
	private static Regex tag_regex = new Regex(@"[^<](<\s*(\w+|(?:/\w+))\s*>)");
	private static Regex var_regex = new Regex(@"<<\s*\$([\w\d]+?)\s*>>");

	//------------------------------------------------------------
	// 脚本里面的字符串格式化
	//------------------------------------------------------------

	public static string format(string src)
	{
		string result = "[000000]" + src;
		result = formatI (result);
		return result;
	}

	public static string formatI(string src)
	{
		string result = src;
		result = i_begin_regex.Replace(result, "[i]");
		result = i_end_regex.Replace(result, "[/i]");
		
		MatchEvaluator meval = new MatchEvaluator (varReplace);
		MatchEvaluator meval2 = new MatchEvaluator (roleReplace);
		
		result = var_regex.Replace (result, meval);
		// Variables are substituted before the tag pass, so tag-like text inside a variable's
		// value is also turned into a color code.
		return tag_regex.Replace(result, meval2);
	}

	public static void test()
	{
	}

	private static string roleReplace(Match m)
	{ 
		// A closing tag captures "/grn", which matches no role and falls through to black.
		string role = m.Groups[2].Value; 
		string color_head = string.Empty ; 
		if (role == "cart") {
			color_head ="[000099]";
		}else if(role == "grn")
		{
			color_head = "[009900]";
		}else if(role == "lh")
		{
			color_head = "[a13709]";
		}else if(role == "max")
		{
			color_head = "[522168]";
		}else if(role == "monk")
		{
			color_head = "[c6d20b]";
		}else if(role == "rand")
		{
			color_head = "[0bbdd2]";
		}else
		{
			color_head = "[000000]";
		}
		// Puts back the character in front of the tag, which the match consumed. For "a<grn>b",
		// m.Value is "a<grn>", so the result is "a[009900]b".
		color_head = m.Value[0] + color_head;
		return color_head; 
	}

	private static string varReplace(Match m)
	{ 
		VarData data = VarMgr.Instance.GetVarData(m.Groups[1].Value);
		if(data != null)
		{
			return data.getString();
		}
		// An unknown variable leaves an error message plus the original <<$name>> text in the
		// output.
		return "ERROR! 变量没复制:" + m.Value; 
	}
}
