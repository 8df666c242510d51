using System;
using System.Runtime.InteropServices;

namespace PDT_COMLib
{
	/// <summary>
	/// COM interface extending IOutput with the frame and title settings of a diagram.
	/// </summary>
	[ComImport, Guid("24804F5B-5AF2-4F92-8AFF-53D034A9BB9A")]
	public interface IOutput2 : IOutput
	{
		[DispId(0x60020000)]
		int SetShowFrame([In] int aLumId, [In] int aTemplateId, [In] int aShow);

		[DispId(0x60020001)]
		int SetShowTitle([In] int aLumId, [In] int aTemplateId, [In] int aShow);
	}
}
