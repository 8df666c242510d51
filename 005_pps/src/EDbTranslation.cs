namespace pps
{
	/// <summary>
	/// enum EDbTranslation.
	/// Use to store a db translation value
	/// </summary>
	public enum EDbTranslation
	{
		/// <summary>
		/// Keys for the translation dictionary passed to CSharedLuminaire.
		/// </summary>
		PRODUCTCATEGORY = 0,
		PRODUCTSUBCATEGORY = 1,
		CATALOGGROUP = 2,
		LAMPCATEGORY = 3,
		GEAR = 4
	}
}
