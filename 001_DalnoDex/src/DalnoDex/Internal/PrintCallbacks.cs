/*
 * Groups the print error and result delegates into one value.
 */
namespace DalnoDex.Internal
{
    internal struct PrintCallbacks
    {
        internal PrintErrorCallback OnError;
        internal PrintResultCallback OnResult;
    }
}
