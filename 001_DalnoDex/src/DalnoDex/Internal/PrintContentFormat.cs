namespace DalnoDex.Internal
{
    /// <summary>
    /// Explicit values fix the integer behind each member.
    /// </summary>
    internal enum PrintContentFormat
    {
        Unspecified = 0,
        Html = 1,
        Esc = 2
    }
}
