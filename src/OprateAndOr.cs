/// <summary>
/// How a ConditionBlock joins its expressions; op_and is the default, which also takes a block
/// with no expression (else).
/// </summary>
public enum OprateAndOr
{
    op_and,
    op_or
}
