using System.Windows.Forms;
using System.Drawing;

namespace pps
{
	/// <summary>
	/// Summary description for myProgressBar.
	/// </summary>
	public class myProgressBar : System.Windows.Forms.ProgressBar
	{
		public Brush brush;
		public myProgressBar()
		{
			// UserPaint hands all drawing to OnPaint, so the standard bar is replaced by the fill
			// below.
			this.SetStyle(ControlStyles.UserPaint, true);
			brush = Brushes.ForestGreen;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle rec = e.ClipRectangle;

			// Fill width scales with Value/Maximum, e.g. width 200 at 50 of 100 gives 96 after the
			// 4 pixel border inset.
			rec.Width = (int)(rec.Width * ((double)Value / Maximum)) - 4;
			// Without visual styles (e.g. under Mono) the renderer throws, and only the fill is drawn.
			if (ProgressBarRenderer.IsSupported)
			{
				ProgressBarRenderer.DrawHorizontalBar(e.Graphics, e.ClipRectangle);
			}
			rec.Height = this.Height - 4;
			// The fill starts 2 pixels in and is 4 pixels smaller, leaving a 2 pixel frame on each
			// side.
			e.Graphics.FillRectangle(brush, 2, 2, rec.Width, rec.Height);
		}
	}
}
