namespace pps
{
	/// <summary>
	/// Language string types
	/// </summary>
	public enum ELangStringType
	{
		/// <summary>
		/// Which kind of language string file is meant.
		/// </summary>
		EErrorFile,
		EDialogFile,
		ERR = EErrorFile,
		DLG = EDialogFile
	}
}
