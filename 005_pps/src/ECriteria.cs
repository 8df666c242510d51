namespace pps
{
	/// <summary>
	/// enum ECriteria.
	/// Use to store a selection criteria
	/// </summary>
	public enum ECriteria
	{
		/// <summary>
		/// Values are fixed and start at 0.
		/// </summary>
		CatalogFamilyCode = 0,
		CatalogFamilyName = 1,
		ProductSubCategory = 2,
		Gear = 3,
		LampCategory = 4
	}
}
