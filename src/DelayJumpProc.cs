/*
 * Parses a bracketed delayed-jump line and, when run, either jumps at once or starts a timed wait
 * before the target block. run reuses the start time saved for the same jump, schedules a notice
 * previewing the target block's first say text and shows the wait item. It then persists the start
 * time and this line as the last delayed jump, clearing the last choice.
 */
using UnityEngine;

using System.Text.RegularExpressions;

using LitJson;

using RENNOTIA;

public class DelayJumpProc : SayBase
{
	public float delayTime;
	public double begin_ticks;
	//延时时间内容固定的
	public string delaycontent;
	public string jumpID;



	static Regex delayReg = new Regex(@"(\d+)(\w+)");
	static Regex keepReg = new Regex(@"^\[\[(?:([\s\S]*?)\|)*?\s*(\w+)\s*\]\]$");
	static Regex contentReg = new Regex(@"([\s\S]*?)?\s*(?:\^([\s\S]*?))?$");

	void showWaitLongItem(string shortText, double delayTime, double iniStartTime, string jumpID)
	{
		EventParameter eventParameter = new EventParameter();
		eventParameter.objParameters = new object[] {shortText, delayTime, begin_ticks, jumpID};
		EventMgr.Instance.TriggerEvent(GameEvent.showItem_waitLong, eventParameter);

	}

	public override void  run ()
	{
		// A saved jump ID equal to this one means the wait is being resumed, so the stored start
		// time is reused instead of restarting the countdown.
		if ((string)ConfigMgr.Instance.GetData("delayJump_jumpID") == jumpID)
		{
			begin_ticks = (double)ConfigMgr.Instance.GetData("delayJump_beginTime");
			
		}
		else
		{
			begin_ticks = TimeUtil.GetSecond();
		}

		// A zero delay runs the target block at once with no wait item; an unparsed delay or an
		// unknown unit also produces zero.
		if (delayTime < 0.001f )
		{
			StoryShowMgr.Instance.RunBlock(jumpID);
				
			return;
		}


		EventMgr.Instance.TriggerEvent(GameEvent.showItem_HideAll);
		string shortText = delaycontent;
		string frontmsg = getBlockFrontMsg(jumpID);
		if (frontmsg == null)
		{
			frontmsg = "新的消息!";
		}
		


		CallSystem.CallFunction("ClearAllDealy");
		// The notice delay is in milliseconds: a 5m delay is 300 seconds and is passed as
		// "300000".
		CallSystem.CallFunction("delayNotice", ((long)(delayTime * 1000)).ToString(), "...", frontmsg);




		SaveMgr.Instance.save();
		
		showWaitLongItem(shortText, delayTime, begin_ticks, jumpID);


		// Stored after the wait item is shown so a later run of the same jump can pick up
		// begin_ticks.
		ConfigMgr.Instance.setData("delayJump_beginTime", begin_ticks);
		ConfigMgr.Instance.setData("delayJump_jumpID", jumpID);
		ConfigMgr.Instance.Flush();


		StoryShowMgr.Instance.saveStory();

		
		StoryConfigMgr.Instance.setData("lastChoiceProc", string.Empty);
		StoryConfigMgr.Instance.setData("lastDelayJumpProc", name);
		StoryConfigMgr.Instance.Flush();


	}

	public static DelayJumpProc Create(string pline)
	{
		Match m = keepReg.Match(pline);
		if (!m.Success)
		{
			return null;
		}
		DelayJumpProc delayJump = new DelayJumpProc();
		delayJump.parse(pline, m);
		return delayJump;
	}

	/// <summary>
	/// For "[[5m^Please wait|next]]", group 1 is "5m^Please wait" and group 2 is "next". contentReg
	/// then splits group 1 into the delay "5m" and the wait text "Please wait"; without a caret the
	/// wait text is empty.
	/// </summary>
	public void parse(string pline,Match m)
	{
		string keepParam = m.Groups[1].Value.Trim();
		
		delayTime = 0;
		if (keepParam.Length == 0)
		{
			delayTime = 0;
			delaycontent = string.Empty;
		}
		else
		{
			Match m1 = contentReg.Match(keepParam);
			if (m1.Success)
			{
				delayTime = parseTime(m1.Groups[1].Value);
				delaycontent = m1.Groups[2].Value;
			}
			else
			{
				delayTime = 0;
				delaycontent = string.Empty;

				Debug.LogError("延迟跳转格式错误  :" + pline);
			}
		
		}

		jumpID = m.Groups[2].Value;
		name = pline;
	}

	/// <summary>
	/// Converts digits followed by a unit of s, m or h into seconds, so "2h" gives 7200. Any other
	/// unit gives 0, and a bare number such as "30" also gives 0 because its last digit is taken as
	/// the unit.
	/// </summary>
	int parseTime(string timeStr)
	{
		
		Match m = delayReg.Match(timeStr);
		
		int time = 0;
		if (m.Success)
		{
			// 秒
			if (m.Groups[2].Value == "s")
			{
				time =  int.Parse(m.Groups[1].Value);
			}
			// 分钟
			else if (m.Groups[2].Value == "m")
			{
				time = int.Parse(m.Groups[1].Value) * 60;
			}
			// 小时
			else if (m.Groups[2].Value == "h")
			{
				time = int.Parse(m.Groups[1].Value) * 3600;
			}
		}
		return time;
	}



	/// <summary>
	/// Returns the text of the first SayProc in the target block, or null when the block has none.
	/// </summary>
	string getBlockFrontMsg(string blockKey)
	{
		string frontMsg = null;
		ProcessBlock block = StoryDataMgr.Instance.getProcessBlock(blockKey);
		foreach (SayBase sb in block.processList)
		{
			 

			SayProc sp = sb as SayProc;
			if (sp != null)
			{
				frontMsg = sp.text;
				break;
			}
		}
		return frontMsg;
	}
}
