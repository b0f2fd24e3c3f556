/*
 * Builds the scrolling story view from event messages. Each item is parented under m_table, added
 * to m_cardList and given the shared click handler. New items go through addItem, whose table
 * position is stored by StoryShowMgr, and saved items come back through loadRecordItem and insert
 * at their stored order. A bottom item, created in Start, shows wait, choice and input controls
 * under the table.
 */
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA;

public class StoryItemView : MonoBehaviour
{

    public static string testItemResLink = "ui/items/testItem";
    public GameObject m_cardListParent;
    public UIGrid m_grid;
    public UITableEx m_table;
    public UIScrollView m_scroll;

    public UIWidget m_touchContent;

    string tableBottomItemResLink = "UI/items/tableBottomItem";
    public TableBottomItem m_TableBottomItem;

    float scale = 1f;
    int m_gap = 1;

    private void Start()
    {
        // The bottom item becomes the table's bottom widget and starts with all its parts hidden,
        // so the event handlers below must not run before Start.
        Object res = Resources.Load(tableBottomItemResLink);
        GameObject gb_tableBottomItem = Instantiate(res) as GameObject;
        m_table.BottonWidget = gb_tableBottomItem.GetComponent<UIWidget>();
        m_TableBottomItem = gb_tableBottomItem.GetComponent<TableBottomItem>();
        m_TableBottomItem.HideAll();
        m_TableBottomItem.gameObject.SetActive(true);
    }

    void OnEnable()
    { 
        // Listeners are added here and removed in OnDisable, so a disabled view receives no story
        // events.
        EventMgr.Instance.AddListener(GameEvent.RESET_GAME, OnResetGame);

        EventMgr.Instance.AddListener(GameEvent.showItem_waitShortItem, On_showItem_waitShortItem);
        EventMgr.Instance.AddListener(GameEvent.showItem_waitLong, On_showItem_waitLong);
        EventMgr.Instance.AddListener(GameEvent.showItem_choiceItem, On_showItem_choiceItem);
        EventMgr.Instance.AddListener(GameEvent.showItem_inputBoxItem, On_showItem_inputBoxItem);
        EventMgr.Instance.AddListener(GameEvent.showItem_HideAll, On_showItem_HideAll);
        EventMgr.Instance.AddListener(GameEvent.AddSayTextItem, On_AddSayTextItem);
        EventMgr.Instance.AddListener(GameEvent.addItemObj, On_addItemObj);
        EventMgr.Instance.AddListener(GameEvent.loadRecordItem, On_loadRecordItem);
    }

    void OnDisable()
    {
        EventMgr.Instance.RemoveListener(GameEvent.RESET_GAME, OnResetGame);

        EventMgr.Instance.RemoveListener(GameEvent.showItem_waitShortItem, On_showItem_waitShortItem);
        EventMgr.Instance.RemoveListener(GameEvent.showItem_waitLong, On_showItem_waitLong);
        EventMgr.Instance.RemoveListener(GameEvent.showItem_choiceItem, On_showItem_choiceItem);
        EventMgr.Instance.RemoveListener(GameEvent.showItem_inputBoxItem, On_showItem_inputBoxItem);
        EventMgr.Instance.RemoveListener(GameEvent.showItem_HideAll, On_showItem_HideAll);
        EventMgr.Instance.RemoveListener(GameEvent.AddSayTextItem, On_AddSayTextItem);
        EventMgr.Instance.RemoveListener(GameEvent.addItemObj, On_addItemObj);
        EventMgr.Instance.RemoveListener(GameEvent.loadRecordItem, On_loadRecordItem);

    }


    void On_showItem_HideAll(GameEvent _type, EventParameter parameter)
    {
        m_TableBottomItem.HideAll();
    }

    void OnResetGame(GameEvent _type, EventParameter parameter)
    {
        resetGame();
    }

    void On_showItem_waitShortItem(GameEvent _type, EventParameter parameter)
    {
        m_TableBottomItem.HideAllExceptShortWait();

        m_TableBottomItem.waitShortItem.show(parameter.p1);
    }

    void On_showItem_waitLong(GameEvent _type, EventParameter parameter)
    {
        // objParameters must hold a string, two doubles and a string in this order, or the casts
        // throw.
        m_TableBottomItem.waitLongItem.show((string)parameter.objParameters[0],(double)parameter.objParameters[1], 
            (double)parameter.objParameters[2], (string)parameter.objParameters[3]);
    }

    void On_showItem_choiceItem(GameEvent _type, EventParameter parameter)
    {
        m_TableBottomItem.choiceItem.show((List<ChoiceData>)parameter.p2);
    }

    void On_loadRecordItem(GameEvent _type, EventParameter parameter)
    {
        SayItemRecord record = parameter.p2 as SayItemRecord;
        loadRecordItem(record);
    }

    void On_AddSayTextItem(GameEvent _type, EventParameter parameter)
    {
        AddTextItem(parameter.p1);
    }

    void On_showItem_inputBoxItem(GameEvent _type, EventParameter parameter)
    {
        m_TableBottomItem.inputBoxItem.show(parameter.p1, (SayProc)parameter.p2);
    }

	
    void On_addItemObj(GameEvent _type, EventParameter _para)
    {
        // The table's posY for the new child is saved with the item type and text, so a reload can
        // place it again through insert.
        ChildData childData = addItem(_para.gameobject);
        StoryShowMgr.Instance.AddItemRecord((SayItemType)_para.p2, _para.p1, (int)childData.posY);
    }

    


    public void AddTextItem(string itemstr)
    {
        Object res = Resources.Load(SayProc.SAY_ITEM_PATH);
        GameObject sayObj = Instantiate(res) as GameObject;
        SayItem sayItem = sayObj.GetComponent<SayItem>();
        sayItem.Text = StringUtil.format(itemstr); 
        StoryShowMgr.Instance.addItem(sayObj,SayItemType.normalText, sayItem.Text);
        sayItem.showEffect();
    }

    void loadRecordItem(SayItemRecord record)
    {
        
        // Each saved type reloads its own prefab; item types without a case are skipped without
        // error.
        switch (record.itemType)
        {
            case SayItemType.normalText:

                Object res = Resources.Load(SayProc.SAY_ITEM_PATH);
                GameObject sayObj = Instantiate(res) as GameObject;
                SayItem sayItem = sayObj.GetComponent<SayItem>();
                sayItem.Text = record.strParam;
                insert(sayObj, record.p1);
                break;
            case SayItemType.choiceText:

                Object choiceObj = Resources.Load(ChoiceProc.CHOICE_OVER_ITEM_PATH);
                GameObject choice = Instantiate(choiceObj) as GameObject;
                ChoiceOverItem choiceOver = choice.GetComponent<ChoiceOverItem>();
                choiceOver.Text = record.strParam;
                insert(choice, record.p1);
                break;
            case SayItemType.splite:

                Object spr = Resources.Load(ChoiceProc.SPLITE_ITEM_PATH);
                GameObject spItem = Instantiate(spr) as GameObject;
                insert(spItem, record.p1);
                break;
        }
    }

    /// <summary>
    /// 卡片组
    /// </summary>
    private List<GameObject> m_cardList = new List<GameObject>();

    public List<GameObject> cardList
    {
        get { return m_cardList; }
        set { m_cardList = value; }
    }
    

    void Disable()
    {
    }

    public void resetGame()
    {
        m_cardList.Clear();
        m_table.resetGame();
    }

    /// <summary>
    /// 增加新会话
    /// </summary>
    /// <returns></returns>
    public ChildData addItem(GameObject go)
    {
        // The object is disabled while reparented and then enabled again; its name gets the
        // current table count as a suffix.
        go.transform.localScale = new Vector3(scale, scale, scale);
        go.SetActive(false);
        NGUITools.SetChild(m_table.gameObject, go);
        go.SetActive(true);
        m_cardList.Add(go);
        go.name += m_table.GetCount();
        UIEventListener.Get(go).onClick = onItemClick;
        return m_table.Add(go.transform);
    }

    /// <summary>
    /// Same setup as addItem, but the table places the child by the given order instead of
    /// appending it, and nothing is returned.
    /// </summary>
    public void insert(GameObject go, float childOrder)
    {
        go.transform.localScale = new Vector3(scale, scale, scale);
        go.SetActive(false);
        NGUITools.SetChild(m_table.gameObject, go);
        go.SetActive(true);
        m_cardList.Add(go);
        go.name += m_table.GetCount();
        UIEventListener.Get(go).onClick = onItemClick;
        m_table.insert(go.transform, childOrder);
    }

    public void loadCardByTable(int _num)
    {
        // Sets scale on the loaded prefab itself, then adds _num copies and repositions the table
        // once at the end rather than per item.
        GameObject gb = Resources.Load(testItemResLink) as GameObject;
        m_touchContent.width = 1;
        m_touchContent.transform.parent = m_scroll.transform;
        int i;
        GameObject cardItem = gb;
        cardItem.transform.localScale = new Vector3(scale, scale, scale);
        Vector2 itemSize = cardItem.GetComponent<BoxCollider>().size;
        itemSize.x = (itemSize.x + m_gap) * scale;
        itemSize.y = (itemSize.y + m_gap) * scale;
        for (i = 0; i < _num; i++)
        {
            var item = Instantiate(gb) as GameObject;
            item.SetActive(false);
            NGUITools.SetChild(m_table.gameObject, item);
            item.SetActive(true);
            m_cardList.Add(item);
            item.name += m_table.GetCount();

            item.transform.localScale = new Vector3(scale, scale, scale);
            UIEventListener.Get(item).onClick = onItemClick;
            m_table.Add(item.transform);
        }
        m_table.Reposition();
    }

    private void onItemClick(GameObject go)
    {
    }
}
