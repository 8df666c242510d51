namespace pps
{
	/// <summary>
	/// Dialog string ids named by the control that shows them.
	/// </summary>
	public class DlgStringIndex
	{
		/// <summary>
		/// The close button of the About box, whose designer text is "OK".
		/// </summary>
		public const int AboutCloseButton = CLiterals.STR_6_PB_OK;
	}
}
