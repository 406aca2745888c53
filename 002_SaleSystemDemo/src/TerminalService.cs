namespace SaleSystemDemo
{
    /// <summary>
    /// One entry of the service list, copied from a TerminalServiceInfo record by
    /// onFuncCallbackTerminalServiceInfo.
    /// </summary>
    public class TerminalService
    {
        public string SN;
        public string ServiceId;
        public string ServiceType;
        public string PackageName;
        public string ServiceName;
        public string ServiceTypeName;
    }
}
