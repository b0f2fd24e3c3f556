/*
 * The events EventMgr keys its listeners by; the values number from 0 in declared order.
 */
namespace RENNOTIA
{
    public enum GameEvent
    {
        addItemObj,
        AddSayTextItem,
        loadRecordItem,
        longDelayCount_CHANGE,
        RESET_GAME,
        showItem_choiceItem,
        showItem_HideAll,
        showItem_inputBoxItem,
        showItem_waitLong,
        showItem_waitShortItem,
        TEST_ADD_SAY_TEXT,
        TEST_BOTTON_CHOICE,
        TEST_OnDelay,
        TEST_OnInput,
    }
}
