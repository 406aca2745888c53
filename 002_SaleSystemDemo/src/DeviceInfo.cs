namespace SaleSystemDemo
{
    /// <summary>
    /// One discovered terminal, copied from a DiscoveredTerminalInfo record by
    /// onFuncCallbackDiscoverDeviceInfo. A LAN terminal's Address reads "ip:port".
    /// </summary>
    public class DeviceInfo
    {
        public int CommType;
        public string SN;
        public string Model;
        public string Address;
        public string AliasName;
    }
}
