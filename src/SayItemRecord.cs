/// <summary>
/// One row shown on the story screen, saved so the chat can be rebuilt after a restart.
/// </summary>
public class SayItemRecord
{
    public SayItemType itemType;

    /// <summary>
    /// The row's text as shown (empty for a divider).
    /// </summary>
    public string strParam;

    /// <summary>
    /// The row's posY in the table.
    /// </summary>
    public float p1;
}
