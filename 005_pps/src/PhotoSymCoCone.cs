namespace pps
{
	/// <summary>
	/// Symmetry codes of the cones, as stored in Measurement.SymmetryCodeCones (valid 3..5).
	/// </summary>
	public enum PhotoSymCoCone
	{
		NoSymmetry = 3,
		/// <summary>
		/// The full range of cones (0..180 in C-gamma, the code the Eulumdat and TM14 readers set).
		/// </summary>
		Rotational = 4,
		/// <summary>
		/// One side only, mirrored to the other (B-beta data from 0 to 90).
		/// </summary>
		SymPlaneC0ToC180 = 5
	}
}
