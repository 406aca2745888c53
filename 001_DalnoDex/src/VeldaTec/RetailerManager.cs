/*
 * Hands out service objects, either from one shared RetailerManager or from any instance, and each
 * Provide call returns a new service.
 */
namespace VeldaTec
{
    public class RetailerManager
    {
        private static RetailerManager _instance = null;
        /// <summary>
        /// Builds the shared instance on the first call and returns that same object on every later
        /// call. The constructor is public, so separate instances can still be made.
        /// </summary>
        public static RetailerManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new RetailerManager();
            }
            return _instance;
        }

        public RetailerManager()
        {

        }

        public FinancialService ProvideFinancialService()
        {
            return new FinancialService();
        }

        public DeviceService ProvideDeviceService()
        {
            return new DeviceService();
        }

        public SystemService provideSystemService()
        {
            return new SystemService();
        }
    }
}
