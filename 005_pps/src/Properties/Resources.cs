using System.Drawing;

namespace pps.Properties
{
	/// <summary>
	/// The images of the selector screens. The pictures themselves are not part of the sources,
	/// so each one is a blank (transparent) placeholder of the size it is shown at.
	/// </summary>
	internal class Resources
	{
		/// <summary>
		/// Background of the filter group boxes.
		/// </summary>
		internal static Bitmap refine_background
		{
			get { return new Bitmap(16, 16); }
		}

		/// <summary>
		/// Picture of the About box, stretched over 889 x 639 pixels.
		/// </summary>
		internal static Bitmap about
		{
			get { return new Bitmap(889, 639); }
		}

		/// <summary>
		/// Brand logo drawn 120 x 120 on each datasheet page.
		/// </summary>
		internal static Bitmap logo
		{
			get { return new Bitmap(120, 120); }
		}
	}
}
