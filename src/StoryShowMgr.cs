using System.Collections.Generic;
using RENNOTIA;
using UnityEngine;

/// <summary>
/// Plays the story: runs its blocks, keeps the rows shown (m_sayItemRecord) and the story's place.
/// The place is saved each time a block starts and at each choice or timed jump; a restart
/// rebuilds the rows, then shows the pending choice or wait again, or runs the saved block again.
/// </summary>
public class StoryShowMgr
{
    public const string START_BLOCK = "Start";

    private static StoryShowMgr _instance;

    public static StoryShowMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new StoryShowMgr();
            }
            return _instance;
        }
    }

    public List<SayItemRecord> m_sayItemRecord = new List<SayItemRecord>();

    ProcessBlock m_pb;

    /// <summary>
    /// The block running.
    /// </summary>
    public ProcessBlock pb
    {
        get { return m_pb; }
    }

    /// <summary>
    /// Reads the story's saved place and its rows.
    /// </summary>
    public void init()
    {
        m_pb = null;
        StoryConfigMgr.Instance.init();
        m_sayItemRecord = StoryConfigMgr.Instance.GetRecords();
    }

    /// <summary>
    /// Starts the story at "Start", or resumes the saved one.
    /// </summary>
    public void StartGame()
    {
        // Rows are put in front one by one, so the last comes back first.
        for (int i = m_sayItemRecord.Count - 1; i >= 0; i--)
        {
            EventParameter param = new EventParameter();
            param.p2 = m_sayItemRecord[i];
            EventMgr.Instance.TriggerEvent(GameEvent.loadRecordItem, param);
        }

        string lastBlock = StoryConfigMgr.Instance.GetData("lastBlock");
        string lastChoiceProc = StoryConfigMgr.Instance.GetData("lastChoiceProc");
        string lastDelayJumpProc = StoryConfigMgr.Instance.GetData("lastDelayJumpProc");
        if (m_sayItemRecord.Count == 0 && lastBlock.Length == 0)
        {
            RunBlock(START_BLOCK);
            return;
        }
        m_pb = StoryDataMgr.Instance.getProcessBlock(lastBlock.Length > 0 ? lastBlock : START_BLOCK);
        if (lastChoiceProc.Length > 0)
        {
            ChoiceProc.Create(lastChoiceProc).run();
        }
        else if (lastDelayJumpProc.Length > 0)
        {
            DelayJumpProc.Create(lastDelayJumpProc).run();
        }
        else if (lastBlock.Length > 0)
        {
            RunBlock(lastBlock);
        }
        else
        {
            LogMgr.LogOutput("剧情已结束");
        }
    }

    /// <summary>
    /// Runs the block from its first line. Whatever was pending is over: the place is saved with
    /// this block to run again after a restart.
    /// </summary>
    public void RunBlock(string blockName)
    {
        ProcessBlock block = StoryDataMgr.Instance.getProcessBlock(blockName);
        if (block == null)
        {
            return;
        }
        m_pb = block;
        StoryConfigMgr.Instance.setData("lastBlock", blockName);
        StoryConfigMgr.Instance.setData("lastChoiceProc", string.Empty);
        StoryConfigMgr.Instance.setData("lastDelayJumpProc", string.Empty);
        saveStory();
        StoryConfigMgr.Instance.Flush();

        block.reset();
        block.run();
    }

    /// <summary>
    /// A block ran out of lines without a jump: the story has ended.
    /// </summary>
    public void OnProcessBlockOver(string blockName)
    {
        LogMgr.LogOutput("剧情结束于:" + blockName);
        EventMgr.Instance.TriggerEvent(GameEvent.showItem_HideAll);
        StoryConfigMgr.Instance.setData("lastBlock", string.Empty);
        saveStory();
        StoryConfigMgr.Instance.Flush();
    }

    /// <summary>
    /// Puts a row on the story screen; the screen calls back AddItemRecord with its place.
    /// </summary>
    public void addItem(GameObject go, SayItemType type, string str = "")
    {
        EventParameter param = new EventParameter();
        param.gameobject = go;
        param.p1 = str;
        param.p2 = type;
        EventMgr.Instance.TriggerEvent(GameEvent.addItemObj, param);
    }

    public void AddItemRecord(SayItemType type, string str, int posY)
    {
        SayItemRecord record = new SayItemRecord();
        record.itemType = type;
        record.strParam = str;
        record.p1 = posY;
        m_sayItemRecord.Add(record);
    }

    /// <summary>
    /// Keeps the rows shown so far and saves the variables; the caller flushes StoryConfigMgr.
    /// </summary>
    public void saveStory()
    {
        StoryConfigMgr.Instance.SetRecords(m_sayItemRecord);
        SaveMgr.Instance.save();
    }

    /// <summary>
    /// Starts over: the lines still pending stop, the rows, the variables and the saved place are
    /// cleared, the screen is emptied, and "Start" runs again.
    /// </summary>
    public void resetGame()
    {
        CoreEntry.Instance.StopAllCoroutines();
        m_sayItemRecord.Clear();
        VarMgr.Instance.m_varDic.Clear();
        ArrayMgr.Instance.m_arrayDic.Clear();
        ConfigMgr.Instance.setData("delayJump_jumpID", string.Empty);
        ConfigMgr.Instance.Flush();

        EventMgr.Instance.TriggerEvent(GameEvent.showItem_HideAll);
        EventMgr.Instance.TriggerEvent(GameEvent.RESET_GAME);
        RunBlock(START_BLOCK);
    }
}
