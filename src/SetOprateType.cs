/// <summary>
/// What a VarSetExpression does: nothing (unparsed), assign, ++/--, or unshift into an array.
/// </summary>
public enum SetOprateType
{
    none,
    SetValue,
    SelfAdd,
    unshift
}
