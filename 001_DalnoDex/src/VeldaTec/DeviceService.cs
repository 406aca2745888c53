/*
 * Hands out device-side exchanges. Each method wraps the given param in a new display, print,
 * transmission or NFC tag exchange, creating a fresh object on every call with nothing cached.
 */
namespace VeldaTec
{
    public class DeviceService
    {
        public DisplayExchange NewDisplayExchange(DisplayParam param)
        {
            return new DisplayExchange(param);
        }
        public PrintExchange NewPrintExchange(PrintParam param)
        {
            return new PrintExchange(param);
        }
        public TransmissionExchange NewTransmissionExchange(TransmissionParam param)
        {
            return new TransmissionExchange(param);
        }
        public NFCTagExchange NewNFCTagExchange(NFCTagParam param)
        {
            return new NFCTagExchange(param);
        }
    }
}
