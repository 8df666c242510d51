/*
 * COM interface that adds GetLuminaireFileData, returning a luminaire's file content as a BSTR
 * string in the requested type code.
 */
namespace PDT_COMLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("C3724FD4-A22C-4D86-AA73-F0BA549C88EA"), ComImport]
    public interface IExport3 : IExport2, IExport {
        [DispId(0x60020000)]
        int GetLuminaireFileData([In] int aLumId, [In] int aType, [MarshalAs(UnmanagedType.BStr)] out string apData);
    }
}
