using System;
using System.Runtime.InteropServices;

namespace PDT_COMLib
{
	/// <summary>
	/// COM interface of PDT-COM for the output of diagrams as bitmaps.
	/// </summary>
	[ComImport, Guid("EB11B821-8632-4656-8284-0376B68B5795")]
	public interface IOutput
	{
		[DispId(0x60020000)]
		int SetMaxOutputWidth([In] int aWidth);

		[DispId(0x60020001)]
		int SetMaxOutputHeight([In] int aHeight);

		[DispId(0x60020002)]
		int SetOutputType([In] int aType);

		[DispId(0x60020003)]
		int BitmapData([In] int aLumId, [In] int aTemplateId, [MarshalAs(UnmanagedType.Struct)] out object apData);
	}
}
