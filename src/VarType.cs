/// <summary>
/// What a VarData holds: a value (int, float, bool, string), or a reference to one (a variable, an
/// array element, a function call, an arithmetic expression). A new VarData is an int 0.
/// </summary>
public enum VarType
{
    VAR_int,
    VAR_float,
    VAR_bool,
    VAR_string,
    VAR_var,
    VAR_array,
    VAR_function,
    Var_BinaryExp
}
