/*
 * Declares interop types: a Cdecl callback delegate and enums for file types, conversion errors
 * and conversion states.
 */
using System;
using System.Runtime.InteropServices;

namespace TelriVia
{
    /// <summary>
    /// Unmanaged code calling this delegate uses Cdecl; the message comes as a raw pointer, not a
    /// marshaled string.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate bool ConversionCallbackFunction(int state, int progress, IntPtr stringMessage);

    enum enumJxlconverterFileType
    {
        jftUnknownFile = 0,
        jftJobFile = 1,
        jftRawFile = 2,
        jftFsJobFile = 3,
        jftFsRawFile = 4,
        jftSpFile = 5
    }

    /// <summary>
    /// Values after zero are implicit and consecutive, so UnsupportedJXLProjection is 11;
    /// reordering renumbers later members.
    /// </summary>
    enum enumJXLConversionError
    {
        JXLConversionSucceed = 0, // no error during file conversion, but not necessarily everything is OK...
        JXLConversionFail,

        JXLConversionFileEmpty,
        JXLConversionFileNotExist,
        JXLConversionFileReadingError,
        JXLConversionFileWritingError,
        JXLConversionFileCreationError,

        JXLConversionOutOfMemory,

        JXLConversionParsingJXLError,
        JXLConversionParsingRawError,
        JXLConversionParsingJobError,

        JXLConversionUnsupportedJXLProjection
    }

    enum enumJXLConversionState
    {
        JXLConversionStart,
        JXLConversionRunning,
        JXLConversionEnd
    }


}
