/*
 * Declares the COM interface through which luminaire data is written into PDT-COM. AddLuminaire
 * hands back an id, and each setter takes that id as its first argument to change one property of
 * that luminaire. RemoveLuminaire takes the same id. Because the interface is ComImport without
 * PreserveSig, each int return is the native out-retval value, and a failing HRESULT surfaces as a
 * COMException rather than as a return code. Member order and parameter types must match the
 * native interface exactly.
 */
using System;
using System.Runtime.InteropServices;

namespace PDT_COMLib
{
	/// <summary>
	/// COM interface of PDT-COM for the input side: a luminaire is added, filled and removed.
	/// </summary>
	[ComImport, Guid("16F89D27-B225-4810-A32E-CED869B94D0F")]
	public interface IData7
	{
		/// <summary>
		/// Declaration order fixes the vtable slots, so moving, inserting or deleting a member
		/// shifts every later call onto the wrong native method. The DispIds rise by one per member
		/// from here, 0x60020000 to 0x60020040. The new id arrives as a VARIANT boxed in object and
		/// must be converted to the int aLumId that the other members expect.
		/// </summary>
		[DispId(0x60020000)]
		int AddLuminaire([MarshalAs(UnmanagedType.Struct)] out object apLumId);

		[DispId(0x60020001)]
		int RemoveLuminaire([In] int aLumId);

		[DispId(0x60020002)]
		int SetBallastName([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aName);

		[DispId(0x60020003)]
		int SetBallastCode([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aCode);

		/// <summary>
		/// Angles here are double while most numeric setters take float; the managed type fixes the
		/// argument width, so switching between float and double misaligns the native call.
		/// </summary>
		[DispId(0x60020004)]
		int SetBAngle([In] int aLumId, [In] double aAngle);

		[DispId(0x60020005)]
		int SetBrandCode([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aCode);

		[DispId(0x60020006)]
		int SetBrandName([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aName);

		/// <summary>
		/// aIndex selects which CIE code value is set, one float per call; IExport.CIECode reads
		/// the same index back.
		/// </summary>
		[DispId(0x60020007)]
		int SetCIECode([In] int aLumId, [In] int aIndex, [In] float aValue);

		[DispId(0x60020008)]
		int SetCorrectionFactor([In] int aLumId, [In] float aValue);

		[DispId(0x60020009)]
		int SetFamilyCode([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aCode);

		[DispId(0x6002000A)]
		int SetFamilyName([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aName);

		[DispId(0x6002000B)]
		int SetGeometricalType([In] int aLumId, [In] int aType);

		[DispId(0x6002000C)]
		int SetGeol1([In] int aLumId, [In] float aValue);

		[DispId(0x6002000D)]
		int SetGeol2([In] int aLumId, [In] float aValue);

		[DispId(0x6002000E)]
		int SetGeol3([In] int aLumId, [In] float aValue);

		[DispId(0x6002000F)]
		int SetHousingName([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aName);

		/// <summary>
		/// Unlike the other photometric factors this one is an int, matching the int that
		/// IExport.KFactor returns.
		/// </summary>
		[DispId(0x60020010)]
		int SetKFactor([In] int aLumId, [In] int aValue);

		[DispId(0x60020011)]
		int SetLampColorCode([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aCode);

		[DispId(0x60020012)]
		int SetLampFlux([In] int aLumId, [In] float aValue);

		[DispId(0x60020013)]
		int SetLampName([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aName);

		[DispId(0x60020014)]
		int SetLumenBasis([In] int aLumId, [In] float aValue);

		[DispId(0x60020015)]
		int SetLuminaireCategoryName([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aName);

		[DispId(0x60020016)]
		int SetLuminaireCategoryCode([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aCode);

		[DispId(0x60020017)]
		int SetLuminaireName([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aName);

		[DispId(0x60020018)]
		int SetLuminaireWattage([In] int aLumId, [In] float aValue);

		[DispId(0x60020019)]
		int SetLuminaireVoltage([In] int aLumId, [In] float aValue);

		[DispId(0x6002001A)]
		int SetMeasurementCode([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aCode);

		[DispId(0x6002001B)]
		int SetMeasurementDate([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aDate);

		[DispId(0x6002001C)]
		int SetMeasurementStatus([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aStatus);

		/// <summary>
		/// Passed as a single byte, the only byte-typed argument in this interface; widening it to
		/// int would change the native signature.
		/// </summary>
		[DispId(0x6002001D)]
		int SetMeasuringSystem([In] int aLumId, [In] byte aSystem);

		[DispId(0x6002001E)]
		int SetNrOfLamps([In] int aLumId, [In] int aValue);

		[DispId(0x6002001F)]
		int SetOpticalType([In] int aLumId, [In] int aType);

		[DispId(0x60020020)]
		int SetOpticName([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aName);

		[DispId(0x60020021)]
		int SetOptl1([In] int aLumId, [In] float aValue);

		[DispId(0x60020022)]
		int SetOptl2([In] int aLumId, [In] float aValue);

		[DispId(0x60020023)]
		int SetOptl3([In] int aLumId, [In] float aValue);

		/// <summary>
		/// The [In, Out] ref object marshals the picture as a VARIANT in both directions, so after
		/// the call apPicture may hold a value written by the native side.
		/// </summary>
		[DispId(0x60020024)]
		int SetPicture([In] int aLumId, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object apPicture, [In] int aFormat);

		[DispId(0x60020025)]
		int SetRecessedDepth([In] int aLumId, [In] float aValue);

		[DispId(0x60020026)]
		int SetSpacingHeightRatioC([In] int aLumId, [In] float aValue);

		[DispId(0x60020027)]
		int SetSpacingHeightRatioL([In] int aLumId, [In] float aValue);

		[DispId(0x60020028)]
		int SetSurface76([In] int aLumId, [In] float aValue);

		[DispId(0x60020029)]
		int SetSurface85([In] int aLumId, [In] float aValue);

		[DispId(0x6002002A)]
		int SetTemplateCode([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aCode);

		[DispId(0x6002002B)]
		int SetTiltAtMeasurement([In] int aLumId, [In] double aAngle);

		[DispId(0x6002002C)]
		int SetUteClassification([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aClass);

		[DispId(0x6002002D)]
		int SetVisualBeamAngle0([In] int aLumId, [In] float aAngle);

		[DispId(0x6002002E)]
		int SetVisualBeamAngle180([In] int aLumId, [In] float aAngle);

		/// <summary>
		/// Counts and symmetry codes of the intensity grid are ints, while the angle and intensity
		/// lists go as BSTR text through the three SetList members below; IExport returns those
		/// lists as VARIANTs instead.
		/// </summary>
		[DispId(0x6002002F)]
		int SetNumberOfConeAngles([In] int aLumId, [In] int aCount);

		[DispId(0x60020030)]
		int SetNumberOfPlaneAngles([In] int aLumId, [In] int aCount);

		[DispId(0x60020031)]
		int SetSymmetryCodeCones([In] int aLumId, [In] int aCode);

		[DispId(0x60020032)]
		int SetSymmetryCodePlanes([In] int aLumId, [In] int aCode);

		[DispId(0x60020033)]
		int SetListConeAngles([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aList);

		[DispId(0x60020034)]
		int SetListPlaneAngles([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aList);

		[DispId(0x60020035)]
		int SetListIntensityValues([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aList);

		[DispId(0x60020036)]
		int SetPhotometricProductID([In] int aLumId, [In] int aId);

		/// <summary>
		/// AddLampColourTemperature below adds one colour temperature per call, each with two float
		/// correction values.
		/// </summary>
		[DispId(0x60020037)]
		int SetNrOfColourTemperature([In] int aLumId, [In] int aCount);

		[DispId(0x60020038)]
		int AddLampColourTemperature([In] int aLumId, [In] int aColourTemperature, [In] float aCorrectionPower, [In] float aCorrectionPhi);

		[DispId(0x60020039)]
		int SetOriginCountry([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aCountry);

		[DispId(0x6002003A)]
		int SetMainApplAreaName([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aName);

		[DispId(0x6002003B)]
		int SetFullDescription([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aText);

		[DispId(0x6002003C)]
		int SetMarketGroup([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aName);

		[DispId(0x6002003D)]
		int SetCorrectedValues([In] int aLumId, [In] int aTemplateId, [In] int aValue);

		/// <summary>
		/// The allowed flag comes back through an out int written by the native side; the method
		/// takes the same quadrant int as RotateDistribution, so it can be queried before rotating.
		/// </summary>
		[DispId(0x6002003E)]
		int RotateDistributionAllowed([In] int aLumId, [In] int aQuadrant, out int apAllowed);

		[DispId(0x6002003F)]
		int RotateDistribution([In] int aLumId, [In] int aQuadrant);

		/// <summary>
		/// New members belong after this one, since only appending leaves every earlier vtable slot
		/// in place.
		/// </summary>
		[DispId(0x60020040)]
		int SetModelM3DPath([In] int aLumId, [In, MarshalAs(UnmanagedType.BStr)] string aPath);
	}
}
