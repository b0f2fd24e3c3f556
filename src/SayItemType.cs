/// <summary>
/// The kind of a row on the story screen; saved by number in the story's records.
/// </summary>
public enum SayItemType
{
    normalText,
    choiceText,
    splite
}
