using System.Drawing;
using pps.Exceptions;

namespace pps
{
	public partial class FormDatasheet
	{
		/// <summary>
		/// The diagram of template aTemplateId for the current luminaire, drawn by PDT-COM at most
		/// aWidth x aHeight pixels. When PDT-COM gives no diagram the error is shown and a blank
		/// white picture of that size takes its place, so the page is still drawn.
		/// </summary>
		private Bitmap GetDiagramFromLuminaire(int aTemplateId, int aWidth, int aHeight)
		{
			Bitmap lBitmap;
			int lErrorNum = ivLuminaire.GetLuminaireDiagram(aTemplateId, aWidth, aHeight, out lBitmap);
			if ((lErrorNum != (int)EPdtErrors.EOk) || (lBitmap == null))
			{
				CPdtComException lEx = new CPdtComException(CPPS.ErrStrings[CErrors.ERR_3_PDTCOM_ERROR]);
				lEx.Parameters = new string[] { ((EPdtErrors)lErrorNum).ToString() };
				lEx.ShowException();

				lBitmap = new Bitmap(System.Math.Max(aWidth, 1), System.Math.Max(aHeight, 1));
				using (Graphics g = Graphics.FromImage(lBitmap))
				{
					g.Clear(Color.White);
				}
			}
			return lBitmap;
		}
	}
}
