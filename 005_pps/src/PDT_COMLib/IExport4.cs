using System;
using System.Runtime.InteropServices;

namespace PDT_COMLib
{
	/// <summary>
	/// COM interface extending IExport3 with the rotation parameter of exported files.
	/// </summary>
	[ComImport, Guid("2403968B-BD93-405A-876A-1A4018272D95")]
	public interface IExport4 : IExport3, IExport2, IExport
	{
		[DispId(0x60020000)]
		int SetLuminaireFileParameter([In] int aLumId, [In] int aAxisType, [In] short aQuadrant);
	}
}
