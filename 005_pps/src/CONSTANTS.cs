namespace pps
{
	/// <summary>
	/// Constants of the photometric file readers.
	/// </summary>
	public class CONSTANTS
	{
		/// <summary>
		/// Divide degrees by this to get radians.
		/// </summary>
		public const double RAD_TO_DEGREE = 57.29577951308232087684; // 180/Pi
		/// <summary>
		/// Tolerance of angle and flux comparisons.
		/// </summary>
		public const double SLIGHTLY_MORE_THAN_ZERO = 1.0E-6;
		/// <summary>
		/// Lamp flux (lm) the relative intensity tables refer to.
		/// </summary>
		public const double LAMPFLUX_TO_1000 = 1000.0;
	}
}
