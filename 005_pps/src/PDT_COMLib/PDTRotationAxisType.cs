using System;

namespace PDT_COMLib
{
	/// <summary>
	/// Rotation axis types, passed as int to IExport4.SetLuminaireFileParameter.
	/// </summary>
	public enum PDTRotationAxisType
	{
		PDT_KEEP_E90_E270 = 0
	}
}
