/// <summary>
/// A delegate taking one int result; DIALOGMSG_RESULT's values are CONFIRM 0 and CANCEL 1.
/// </summary>
public delegate void MessageBoxCallback(int result);

public enum DIALOGMSG_RESULT
{
    CONFIRM,
    CANCEL,
}
