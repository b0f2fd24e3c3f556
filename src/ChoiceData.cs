/// <summary>
/// One side of a two-way choice: the text shown and the block it leads to.
/// </summary>
public class ChoiceData
{
    public string content;
    public string blockKey;
}
