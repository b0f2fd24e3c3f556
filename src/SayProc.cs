/*
 * Runs one line of story text, choosing its behaviour from the formatted text. It checks, in
 * order, for a text input prompt, a random either jump, variable assignments and a display of
 * another block. Otherwise it shows the text and continues after a configured delay. The input
 * case waits for OnInput, which stores the answer and then jumps or continues.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using RENNOTIA;
using UnityEngine;

public class SayProc : SayBase
{
	//剧情文本
	public string text;

	string inputVarName;
	string inputBlockName;
	string inputText;

	public static string SAY_ITEM_PATH = "UI/items/sayItem";
	/// <summary>
	/// Matches a prompt followed by a textinput tag. In "Name:&lt;&lt;textinput $player
	/// "[[Enter|named]]"&gt;&gt;", group 1 is "Name:", group 2 is "player" and group 3 is "named".
	/// </summary>
	static Regex inputReg = new Regex(@"\s*(\S*)\s*<<\s*textinput\s*\$(\w+)\s+""\[\[\S*Enter\|([\w\d]+)\s*\]\]""\s*>>");


	static Regex spliteReg = new Regex(@"\[\[\s*either\s*\(([\s\S]*?)\)\s*\]\]");

    static Regex repleaceReg = new Regex(@"<<\s*display\s+([\s\S]*?)\s*>>");
    public static void test()
    {
        string inputExp = "我的名字是<<textinput $playername \"[[Enter|playernamed]]\">>。";
        if (inputReg.IsMatch(inputExp))
        {
            Match m = inputReg.Match(inputExp);
            for (int i = 0; i < m.Groups.Count; ++i)
            {
         
            }
        }



        string spliteStr = "[[either(\"key\",\"ribbon\")]]";
        Match m1 = spliteReg.Match(spliteStr);

        for (int i = 0; i < m1.Groups.Count; ++i)
        {
            Debug.Log(i + "   " +  m1.Groups[i].Value);
        }

        
    }


    public override void run()
    {
		EventMgr.Instance.TriggerEvent(GameEvent.TEST_ADD_SAY_TEXT);
        if (text.Length > 0)
        {
			CoreEntry.gSoundMgr.PlayEffectSound("sound/notice1");
        }


        
        // Patterns are matched against the formatted text; the input case keeps its prompt as
        // written, so OnInput echoes the prompt and the answer together, formatted once.
        string format_text = StringUtil.format(text);



        if (inputReg.IsMatch(format_text))
        {
            Match m = inputReg.Match(format_text);

            string textStr = m.Groups[1].Value;

            inputVarName = m.Groups[2].Value;
            inputBlockName = m.Groups[3].Value;
			
			inputText = inputReg.Match(text).Groups[1].Value;


			EventParameter eventParameter = new EventParameter();
			eventParameter.p1 = textStr;
			eventParameter.p2 = this;
			EventMgr.Instance.TriggerEvent(GameEvent.showItem_inputBoxItem, eventParameter);

            return;
        }

        // For "[[either("key","ribbon")]]", the quoted arguments are parsed and one is picked
        // uniformly at random as the block to run.
        if (spliteReg.IsMatch(format_text))
        {
            Match m = spliteReg.Match(format_text);

            List<VarData> vls = VarData.parseArgs(m.Groups[1].Value);
            int ind = Random.Range(0, vls.Count);
            string block = vls[ind].strValue;

            // The random jump never calls runOverCB; the story continues in the new block.
            StoryShowMgr.Instance.RunBlock(block);

        }
        else if (StoryDataMgr.Instance.varSetReg.IsMatch(format_text))
        {
            // Each capture of the first group is one assignment; they run in written order before
            // the step finishes.
            MatchCollection mc = StoryDataMgr.Instance.varSetReg.Matches(format_text);
            if (mc.Count > 0)
            {
				GroupCollection collection = mc[0].Groups;

				for (int i = 0; i < collection[1].Captures.Count; i++)
				{
					string expressionStr = collection[1].Captures[i].Value;

					VarSetExpression vse = new VarSetExpression(expressionStr);
					
					vse.run();
				}
            }

            if (runOverCB != null)
            {
                runOverCB();
            }
        }else if (repleaceReg.IsMatch(format_text))
        {
            Match m = repleaceReg.Match(format_text);

            string textIndex = "none";
            // A quoted block name is parsed as a literal and its string value used; an unquoted
            // one is trimmed.
            if (m.Groups[1].Value.StartsWith("\"")|| m.Groups[1].Value.StartsWith("'"))
            {
                VarData vd = new VarData();
                vd.parse(m.Groups[1].Value);
                textIndex = vd.strValue;
            }
            else
            {
                textIndex = m.Groups[1].Value.Trim();
            }


			ProcessBlock pb = StoryDataMgr.Instance.getProcessBlock(textIndex);

            // A missing block is logged, and runOverCB is not called.
            if (pb == null)
            {
				LogMgr.LogError(" 跳转出错: sayText" + format_text);
                return;
            }

            // The displayed block's steps are queued into the current block, so they run next when
            // runOverCB continues it.
            StoryShowMgr.Instance.pb.insertSay(pb.processList);

			if (runOverCB != null)
			{
				runOverCB();
			}
        }
        else
        {
			// The raw text, not format_text, is shown.
			AddTextItem(text);

            CoreEntry.Instance.StartCoroutine(delayRunOver(LifeLine.Config.StartPoprMsg));

			showShortWait();
        }
        
    }

	/// <summary>
	/// Waits waitTime seconds of scaled game time before letting the block continue.
	/// </summary>
	public IEnumerator delayRunOver(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		
		if (runOverCB != null)
		{
			runOverCB();
		}
	}

	// 直接在界面添加文本信息
	public void AddTextItem(string text)
	{
		EventParameter eventParameter = new EventParameter();
		eventParameter.p1 = text;
		EventMgr.Instance.TriggerEvent(GameEvent.AddSayTextItem, eventParameter);

	}

	/// <summary>
	/// The stored value is trimmed, but the echoed line joins the prompt with the answer as typed.
	/// A non-empty block name jumps to that block instead of continuing the current one.
	/// </summary>
	public void OnInput(string val)
	{
		VarData vd = new VarData();
		vd.m_type = VarType.VAR_string;
		vd.strValue = val.Trim();

		

		VarMgr.Instance.SetVarData(inputVarName, vd);

		AddTextItem(inputText + val);

		
		if (  inputBlockName.Length > 0)
		{
			
			StoryShowMgr.Instance.RunBlock(inputBlockName);

		}else if (runOverCB != null)
		{
            runOverCB();
        }
		
	}




}
