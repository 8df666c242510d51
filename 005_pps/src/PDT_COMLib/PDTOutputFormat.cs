using System;

namespace PDT_COMLib
{
	/// <summary>
	/// Output formats of PDT-COM, passed as int. The file types 0 to 7 are the type codes of
	/// GetLuminaireFileData (the same order as CConsts.EFileDataType of CLXProxy); PDT_JPEG is the
	/// picture format of SetPicture.
	/// </summary>
	public enum PDTOutputFormat
	{
		Eulumdat = 0,
		IES = 1,
		ies = IES,
		Itable = 2,
		LTLI = 3,
		Phillum = 4,
		TM14 = 5,
		ROLF = 6,
		XPHL = 7,
		PDT_JPEG = 8,
		ULD = 9
	}
}
