namespace pps
{
	/// <summary>
	/// Symmetry codes of the planes, as stored in Measurement.SymmetryCodePlanes (the codes the
	/// Eulumdat and TM14 readers set). The names give the IES horizontal angle range; the IES
	/// reader turns those angles by 90 degrees into C planes, so IES 0..180 becomes C90..C270.
	/// </summary>
	public enum PhotoSymCoPlane
	{
		/// <summary>
		/// IES 90..270: planes C0..C180 (symmetric to the plane C0-C180).
		/// </summary>
		SymMainC90C270 = 1,
		/// <summary>
		/// IES 0..180: planes C90..C270 (symmetric to the plane C90-C270).
		/// </summary>
		SymMainC0C180 = 2,
		/// <summary>
		/// One plane only (rotationally symmetric distribution).
		/// </summary>
		NoSymmetry = 3,
		/// <summary>
		/// The full circle of planes 0..360.
		/// </summary>
		Circular = 4,
		/// <summary>
		/// Symmetric to both main planes: planes 0..90.
		/// </summary>
		SymBothMainPlanes = 5
	}
}
