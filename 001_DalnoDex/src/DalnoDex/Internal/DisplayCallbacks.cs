/*
 * Holds an error delegate and a result delegate as one value.
 */
namespace DalnoDex.Internal
{
    struct DisplayCallbacks
    {
        internal DisplayErrorCallback OnError;
        internal DisplayResultCallback OnResult;
    }
}
