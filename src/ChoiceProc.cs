/*
 * Turns a story line holding two bracketed links into a two-option choice step and shows it.
 * Create matches the line, and parse fills choiceList with each option's text and target block
 * key. run adds a separator, plays a sound, hides other items and raises the choice event with the
 * list. It then saves the story and records this line as the last choice step, clearing any
 * pending delayed jump.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Text.RegularExpressions;

using LitJson;
using  RENNOTIA;


public class ChoiceProc: SayBase
{

	public static string CHOICE_OVER_ITEM_PATH = "UI/items/choiceOverItem";
	public static string SPLITE_ITEM_PATH = "UI/items/spliteItem";


	public List<ChoiceData> choiceList = new List<ChoiceData>();
	string show_text = string.Empty;

	Regex normalize_reg = new Regex(@"([\s\S]*?)\^([\s\S]*?)");

	public ChoiceProc()
	{
	}
	static Regex keepReg = new Regex(@"\[\[\s*([\s\S]*)\s*\|\s*([\s\S]*?)\s*\]\]");
	static Regex parseReg = new Regex(@"\[\[(?:([\s\S]*?)\|)*?\s*(\w+)\s*\]\][\s\S]*?\|[\s\S]*?\[\[(?:([\s\S]*?)\|)*?\s*(\w+)\s*\]\]");

	/// <summary>
	/// Adds a separator item unless the last recorded say item is already one, so two choices in a
	/// row share one separator.
	/// </summary>
	void addSplite()
	{
		if (StoryShowMgr.Instance.m_sayItemRecord.Count > 0 && StoryShowMgr.Instance.m_sayItemRecord[StoryShowMgr.Instance.m_sayItemRecord.Count - 1].itemType == SayItemType.splite)
		{
			
			return;
		}

		var res = Resources.Load(SPLITE_ITEM_PATH);
		GameObject item = GameObject.Instantiate(res) as GameObject;
		StoryShowMgr.Instance.addItem(item, SayItemType.splite);
	}
	/// <summary>
	/// Returns the text before the first caret, or the whole key when there is none; for example
	/// "Go left^hint" gives "Go left".
	/// </summary>
	string getShortText(string textKey)
	{
		
		Match m1 = normalize_reg.Match(textKey);
		if (m1.Success)
		{
			return m1.Groups[1].Value;
		}

		return textKey;
	}
	/// <summary>
	/// run does not call runOverCB, so the owning block does not advance from this step.
	/// </summary>
	public override void  run ()
	{
		addSplite();
		CoreEntry.gSoundMgr.PlayEffectSound("sound/msg1");
		EventMgr.Instance.TriggerEvent(GameEvent.showItem_HideAll);

		string normalize_text1 = getShortText(choiceList[0].content);
		string normalize_text2 = getShortText(choiceList[1].content);

		EventParameter eventParameter = new EventParameter();

		
		eventParameter.p2 = choiceList;

		EventMgr.Instance.TriggerEvent(GameEvent.showItem_choiceItem, eventParameter);




		StoryShowMgr.Instance.saveStory();


		StoryConfigMgr.Instance.setData("lastChoiceProc", name);
		StoryConfigMgr.Instance.setData("lastDelayJumpProc", string.Empty);

		StoryConfigMgr.Instance.Flush();
	}

	public static ChoiceProc Create(string pline)
	{
		Match m = parseReg.Match(pline);
		if (!m.Success)
		{
			return null;
		}
	
		ChoiceProc ret = new ChoiceProc();
		ret.parse(pline, m);
		return ret;
	}

	/// <summary>
	/// Groups 1 and 3 hold the option text, which is empty when a link has no text part, and groups
	/// 2 and 4 hold the block keys. For example "[[Yes|a]] | [[No|b]]" yields ("Yes","a") and
	/// ("No","b"). The whole line is kept as name.
	/// </summary>
	public void parse(string pline,Match m)
	{
		choiceList = new List<ChoiceData>();
		
		ChoiceData choice = new ChoiceData();
		choice.content = m.Groups[1].Value;
		choice.blockKey = m.Groups[2].Value;

		choiceList.Add(choice);


		ChoiceData choice2 = new ChoiceData();
		choice2.content  = m.Groups[3].Value;
		choice2.blockKey = m.Groups[4].Value;
		
		choiceList.Add(choice2);
	
		name = pline;


	}
}
