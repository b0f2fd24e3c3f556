using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Loads the story script and parses it into ProcessBlocks. The script is a block header line
/// ":: name" per block, then one line per step:
///   [[text|a]] | [[text|b]]            a two-way choice (ChoiceProc)
///   [[delay 5m^wait text|block]]       a timed jump; [[text|block]] jumps at once (DelayJumpProc)
///   &lt;&lt;set $a = 1; $b ++&gt;&gt;               assignments (VarSetProc)
///   &lt;&lt;if ...&gt;&gt; &lt;&lt;elseif ...&gt;&gt; &lt;&lt;else&gt;&gt; &lt;&lt;endif&gt;&gt;  a condition around the lines between (IfProc)
///   anything else                      a line of text, textinput, either or display (SayProc)
/// </summary>
public class StoryDataMgr
{
    public const string STORY_PATH = "story/story";

    private static StoryDataMgr _instance;

    public static StoryDataMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new StoryDataMgr();
            }
            return _instance;
        }
    }

    /// <summary>
    /// &lt;&lt;set expr; expr ...&gt;&gt;: each assignment is one capture of group 1.
    /// </summary>
    public Regex varSetReg = new Regex(@"<<\s*set\s+(?:([^;>]*[^;>\s])\s*;?\s*)+>>");

    static Regex blockReg = new Regex(@"^::\s*(\w+)\s*$");
    static Regex conditionReg = new Regex(@"^<<\s*((?:else)?if\b[\s\S]*?|else|endif)\s*>>$");

    Dictionary<string, ProcessBlock> m_blocks = new Dictionary<string, ProcessBlock>();

    StringBuilder m_log = new StringBuilder();

    public void init()
    {
        m_blocks.Clear();
        TextAsset story = Resources.Load(STORY_PATH) as TextAsset;
        if (story == null)
        {
            LogMgr.LogError("剧本没找到:" + STORY_PATH);
            return;
        }
        parse(story.text);
    }

    void parse(string script)
    {
        ProcessBlock block = null;
        // The if blocks open around the current line, innermost last.
        List<IfProc> ifStack = new List<IfProc>();
        string[] lines = script.Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            string line = lines[i].Trim();
            if (line.Length == 0)
            {
                continue;
            }

            Match m = blockReg.Match(line);
            if (m.Success)
            {
                if (ifStack.Count > 0)
                {
                    LogMgr.LogError(string.Format("if 没有 endif: {0} 行 {1}", block.blockString, i + 1));
                    ifStack.Clear();
                }
                block = new ProcessBlock();
                block.blockString = m.Groups[1].Value;
                block.name = block.blockString;
                m_blocks[block.blockString] = block;
                continue;
            }
            if (block == null)
            {
                LogMgr.LogError(string.Format("块外的行 {0}: {1}", i + 1, line));
                continue;
            }

            m = conditionReg.Match(line);
            if (m.Success)
            {
                string condition = m.Groups[1].Value.Trim();
                if (condition == "endif")
                {
                    if (ifStack.Count == 0)
                    {
                        LogMgr.LogError(string.Format("多余的 endif: {0} 行 {1}", block.blockString, i + 1));
                        continue;
                    }
                    ifStack.RemoveAt(ifStack.Count - 1);
                }
                else if (condition.StartsWith("if"))
                {
                    IfProc ifProc = new IfProc();
                    ifProc.name = line;
                    addSay(block, ifStack, ifProc);
                    ifProc.conditionList.Add(new ConditionBlock(condition));
                    ifStack.Add(ifProc);
                }
                else if (ifStack.Count == 0)
                {
                    LogMgr.LogError(string.Format("没有 if 的 {0}: {1} 行 {2}", condition, block.blockString, i + 1));
                }
                else
                {
                    ifStack[ifStack.Count - 1].conditionList.Add(new ConditionBlock(condition));
                }
                continue;
            }

            addSay(block, ifStack, parseLine(line));
        }
        if (ifStack.Count > 0)
        {
            LogMgr.LogError("if 没有 endif: " + block.blockString);
        }
    }

    SayBase parseLine(string line)
    {
        SayBase say = ChoiceProc.Create(line);
        if (say != null)
        {
            return say;
        }
        say = DelayJumpProc.Create(line);
        if (say != null)
        {
            return say;
        }
        Match m = varSetReg.Match(line);
        if (m.Success && m.Index == 0 && m.Length == line.Length)
        {
            VarSetProc varSet = new VarSetProc();
            varSet.name = line;
            foreach (Capture c in m.Groups[1].Captures)
            {
                varSet.varSetList.Add(new VarSetExpression(c.Value));
            }
            logLine(string.Empty);
            return varSet;
        }
        SayProc sayProc = new SayProc();
        sayProc.name = line;
        sayProc.text = line;
        return sayProc;
    }

    static void addSay(ProcessBlock block, List<IfProc> ifStack, SayBase say)
    {
        if (ifStack.Count > 0)
        {
            List<ConditionBlock> conditions = ifStack[ifStack.Count - 1].conditionList;
            conditions[conditions.Count - 1].sayList.Add(say);
        }
        else
        {
            block.processList.Add(say);
        }
    }

    /// <summary>
    /// The block by name, or null (logged) when the script has none.
    /// </summary>
    public ProcessBlock getProcessBlock(string blockName)
    {
        ProcessBlock block;
        if (!m_blocks.TryGetValue(blockName, out block))
        {
            LogMgr.LogError("找不到剧情块:" + blockName);
        }
        return block;
    }

    /// <summary>
    /// Adds to the parse trace's current line; logLine ends it. The trace is written in debug mode
    /// only.
    /// </summary>
    public void log(string msg)
    {
        m_log.Append(msg);
    }

    public void logLine(string msg)
    {
        m_log.Append(msg);
        if (LogMgr.IsDebugMode)
        {
            LogMgr.LogOutput(m_log.ToString());
        }
        m_log.Length = 0;
    }
}
