/*
 * Groups the error and result callbacks into one struct that is marshalled as two cdecl function
 * pointers, error first. Both delegates must stay referenced while native code may still call
 * them.
 */
using System;
using System.Runtime.InteropServices;

namespace DalnoDex.Internal
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate void MessageStatusNativeErrorCallback(Int32 code, string msg);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    delegate void MessageStatusNativeResultCallback(MessageStatusNativeResult result);
    struct MessageStatusNativeCallbacks
    {
        public MessageStatusNativeErrorCallback onError;
        public MessageStatusNativeResultCallback onResult;
    }
}
