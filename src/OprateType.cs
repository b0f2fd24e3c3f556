/// <summary>
/// The comparison of an IfExpression; none tests the variable itself.
/// </summary>
public enum OprateType
{
    none,
    eq,
    gte,
    lte,
    not
}
