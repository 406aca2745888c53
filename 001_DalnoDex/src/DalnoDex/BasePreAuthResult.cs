namespace DalnoDex
{
    /// <summary>
    /// Base class defining a result for Pre-Authorisation services
    /// </summary>
    public abstract class BasePreAuthResult : BaseFinancialResult
    {
        public string RequestedAmount { get; internal set; }

        public string AuthorisedAmount { get; internal set; }

        protected BasePreAuthResult()
        {
        }
    }
}
