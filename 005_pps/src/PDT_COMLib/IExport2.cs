using System;
using System.Runtime.InteropServices;

namespace PDT_COMLib
{
	/// <summary>
	/// COM interface extending IExport with the UTE classification and the IES version of exported files.
	/// </summary>
	[ComImport, Guid("94EA196A-E601-4942-A7C0-3DF2F48E6A11")]
	public interface IExport2 : IExport
	{
		[DispId(0x60020000)]
		int UTE71121Distribution([In] int aLumId, [MarshalAs(UnmanagedType.BStr)] out string apClass, [In] int aCorrected);

		[DispId(0x60020001)]
		int SetIESVersion([In] int aLumId, [In] int aVersion);
	}
}
