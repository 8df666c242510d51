/*
 * Holds shared constants: single-precision epsilon, angle conversions in radians, a linear
 * interpolation degree, -1 markers for undefined values, a model file size limit and fixed lookup
 * strings.
 */
namespace pps
{
	/// <summary>
	/// Summary description for CConsts.
	/// </summary>
	public class CConsts
	{
		// Mathematical constants
		public const float FLT_EPSILON = (float)1.1920929E-07;
		/// <summary>
		/// Multiplying radians by this gives degrees, e.g. RAD_90 * DEG_RAD = 90.
		/// </summary>
		public const double DEG_RAD = 57.29577951308232087684; // 180/Pi
		public const double RAD_540 = 9.42477796076938; // 3Pi
		public const double RAD_360 = 6.283185307179586476925287 ; // 2Pi
		public const double RAD_270 = 4.71238898038469; // (3/2)Pi
		public const double RAD_180 = 3.141592653589793238462643383;  // Pi
		public const double RAD_90 = 1.5707963267948966;  // Pi/2
		public const double RAD_0 = 0.0;
		
		public const int LINEAR_INTERPOL_DEGREE = 1;


		/// <summary>
		/// These three use -1 as the marker for "not set", so -1 itself cannot be a real value
		/// wherever they are used.
		/// </summary>
		public const int UNDEFINED_INT = -1;
		public const float UNDEFINED_FLOAT= -1;
		public const double UNDEFINED_DOUBLE = -1.0;
		/// <summary>
		/// 1024*1024 = 1,048,576.
		/// </summary>
		public const long MAX_MODEL_FILE_SIZE = 1024*1024;

		public const string ECAT = "http://www.catalog.example/link/CatalogFamilyCode/fam/LanguagePart";

		public const string CONNECTIONSTRING = 
			"Server=db-server.example\\SQLEXPRESS; Database=photometrics2; User Id=<user>; Password=<password>;";
	}
}
