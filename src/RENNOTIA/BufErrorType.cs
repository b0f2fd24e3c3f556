namespace RENNOTIA
{
    /// <summary>
    /// Result of a NetReadBuf / NetWriteBuf call. A read past the end throws instead, so every call
    /// that returns gives PS_NO_ERROR.
    /// </summary>
    public enum BufErrorType
    {
        PS_NO_ERROR = 0,
    }
}
