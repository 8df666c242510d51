namespace pps
{
	/// <summary>
	/// Dialog string ids of the visual browser's breadcrumb and tiles. They are int constants,
	/// because CLanguageString is indexed by int.
	/// </summary>
	public class EDialogStrings
	{
		public const int HOME = CLiterals.STR_8_ST_HOME;
		public const int INDOOR = CLiterals.STR_8_ST_INDOOR;
		public const int OUTDOOR = CLiterals.STR_8_ST_OUTDOOR;
	}
}
