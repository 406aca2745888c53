namespace DalnoDex
{
    /// <summary>
    /// 负载Pre-Authorisation的返回值类
    /// </summary>
    public sealed class PreAuthResult : BasePreAuthResult
    {
    }
}
