/// <summary>
/// The operator of a BinaryExpression.
/// </summary>
public enum BinaryOperator
{
    none,
    add,
    sub,
    multiply,
    division
}
