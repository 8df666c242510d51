/*
 * Declares the read-back side of PDT-COM as a ComImport interface: each member takes a luminaire
 * id and returns its value through an out parameter. The int return is the native retval, and
 * failures throw COMException. Several getters take aCorrected, an int rather than a bool, so that
 * the native signature matches.
 */
using System;
using System.Runtime.InteropServices;

namespace PDT_COMLib
{
	/// <summary>
	/// COM interface of PDT-COM for reading back the values of a luminaire.
	/// </summary>
	[ComImport, Guid("75B0662E-8B83-42FD-96F4-BD454420D385")]
	public interface IExport
	{
		[DispId(0x60020000)]
		int SymmetryCodePlanes([In] int aLumId, out int apCode);

		[DispId(0x60020001)]
		int SymmetryCodeCones([In] int aLumId, out int apCode);

		[DispId(0x60020002)]
		int LumenBasis([In] int aLumId, out float apValue);

		[DispId(0x60020003)]
		int NumberOfConeAngles([In] int aLumId, out int apCount);

		[DispId(0x60020004)]
		int NumberOfPlaneAngles([In] int aLumId, out int apCount);

		/// <summary>
		/// Lists come back as VARIANTs boxed in object, unlike the BSTR text IData7 takes for them,
		/// so callers must check the runtime type before use.
		/// </summary>
		[DispId(0x60020005)]
		int ListConeAngles([In] int aLumId, [MarshalAs(UnmanagedType.Struct)] out object apList);

		[DispId(0x60020006)]
		int ListPlaneAngles([In] int aLumId, [MarshalAs(UnmanagedType.Struct)] out object apList);

		[DispId(0x60020007)]
		int ListIntensityValues([In] int aLumId, [MarshalAs(UnmanagedType.Struct)] out object apList);

		[DispId(0x60020008)]
		int SpacingHeightRatioC([In] int aLumId, out float apValue, [In] int aCorrected);

		[DispId(0x60020009)]
		int SpacingHeightRatioL([In] int aLumId, out float apValue, [In] int aCorrected);

		[DispId(0x6002000A)]
		int CIECode([In] int aLumId, [In] int aIndex, out float apValue);

		[DispId(0x6002000B)]
		int VisualBeamAngle0([In] int aLumId, out float apAngle, [In] int aCorrected);

		[DispId(0x6002000C)]
		int VisualBeamAngle180([In] int aLumId, out float apAngle, [In] int aCorrected);

		[DispId(0x6002000D)]
		int KFactor([In] int aLumId, out int apValue, [In] int aCorrected);
	}
}
