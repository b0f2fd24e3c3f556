using UnityEngine;

/// <summary>
/// The fixed row under the story table: the typing indicator, the timed wait, the two-way choice
/// and the typed-answer line; at most one of the last three is shown.
/// </summary>
public class TableBottomItem : MonoBehaviour
{
    public WaitShortItem waitShortItem;
    public WaitLongItem waitLongItem;
    public ChoiceItem choiceItem;
    public SayItemInput inputBoxItem;

    public void HideAll()
    {
        waitShortItem.gameObject.SetActive(false);
        HideAllExceptShortWait();
    }

    public void HideAllExceptShortWait()
    {
        waitLongItem.gameObject.SetActive(false);
        choiceItem.gameObject.SetActive(false);
        inputBoxItem.gameObject.SetActive(false);
    }
}
