#define ADD_ZENTEVIK_LOGO

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using luminaire;
using pps.Exceptions;

namespace pps
{
	public partial class FormDatasheet : System.Windows.Forms.Form
	{
		private int ivLuminaireIndex;
		private bool ivMultipleLuminaires;
		private int ivTemplateIdIndex;
		private System.Collections.Generic.List<int> ivTemplateIdList;
		private luminaire.CLuminaire ivLuminaire;
		private int ivPctDatasheetWidth;
		private int ivPctDatasheetHeight;
		private double ivPercentage = 100;			// Scale = 100%

		private int ivPageCount;
		private int ivViewLuminaireIndex;
		private int ivViewTemplateIdIndex;
		private System.Drawing.Printing.PageSettings ivPageSettings;
		private System.Drawing.Printing.PrinterSettings ivPrinterSettings;
		
		// strings
		private string ivLuminaireStr;
		private string ivTotalLampFLux;
		private string ivLightOutputRatio;
		private string ivSystemFlux;
		private string ivSystemPower;
		private string ivLBH;
		private string ivHD;
		private string ivD;
		private string ivBallast;
		private string ivNoDimensions;
		private string ivFooter_UK_1;
		private string ivFooter_UK_2;
		private string ivFooter_UK_3;
		private string ivFooter_UK_4;
		private string ivFooter_UK_LINK;
		private string ivFooter_DE_1;
		private string ivFooter_DE_2;
		private string ivFooter_DE_3;
		private string ivFooter_DE_4;
		private string ivFooter_DE_5;
		private string ivFooter_DE_6;
		private string ivFooter_DE_LINK;
		private string ivFooter_UK_CHANGE;
		private string ivFooter_DE_CHANGE;

		CLuminaireTypeSelector ivLuminaireTypeSelector = null;

		private LastSettings ivLastSettings;

		CLanguageString ivDlgStrings;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox ivPctDatasheet;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Windows.Forms.ToolStripMenuItem pageSetupToolStripMenuItem;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
		private System.Windows.Forms.ToolStripMenuItem previousToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem nextToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuZoom_100;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuZoom_75;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuZoom_150;
		private System.Windows.Forms.TextBox ivTbPage;
		private System.Windows.Forms.Label ivLblPage;

		public FormDatasheet(CLuminaireTypeSelector aLuminaireTypeSelector, ILuminaire aLuminaire, System.Collections.Generic.List<int> aTemplateIdList)
		{
			//
			// Required for Windows Form Designer support
			//
			ivLuminaireTypeSelector = aLuminaireTypeSelector;
			InitializeComponent();

            ivLastSettings = new LastSettings();
            try
            {
                if(ivLuminaireTypeSelector.AltRegistryKey != "")
                {
                    ivLastSettings.Initialize(ivLuminaireTypeSelector.AltRegistryKey);
                }
                else { ivLastSettings.Initialize("Software\\Zentevik\\PPS"); }
			}
			catch (CRegistryAccessException e)
			{
			    e.ShowException();
			}

			ivDlgStrings = new CLanguageString(ELangStringType.EDialogFile);
			SetMultiLanguageStrings();

	        ivMultipleLuminaires = (ivLuminaireTypeSelector.SharedLuminaires.Count > 1);
			ivTemplateIdList = aTemplateIdList;
			ivLuminaire = (CLuminaire)aLuminaire;
			FirstPage(out ivTemplateIdIndex, out ivLuminaireIndex, ivMultipleLuminaires, ivLuminaireTypeSelector.SharedLuminaires.Count, ivTemplateIdList.Count);

			ivPctDatasheetWidth = 1500;
			ivPctDatasheetHeight = 1500;
			ivPageSettings = new System.Drawing.Printing.PageSettings();			
			ivPrinterSettings = new System.Drawing.Printing.PrinterSettings();	


			ivPageSettings.Margins.Top = 50;
			ivPageSettings.Margins.Bottom = 60;
			ivPageSettings.Margins.Left = 25;
			ivPageSettings.Margins.Right = 60;

			DisplayDiagram(ivTemplateIdIndex);
		}

		private void ReadLuminaire(int aLuminaireIndex)
		{
			ILuminaire luminaire = FormDatabaseVisual2.ReadCurrentSelectedLuminaireFromDatabase(ivLuminaireTypeSelector.SharedLuminaires[aLuminaireIndex].Housing, 
				ivLuminaireTypeSelector.SharedLuminaires[aLuminaireIndex].Distributor,
				ivLuminaireTypeSelector.SharedLuminaires[aLuminaireIndex].NrXLamps,
				ivLuminaireTypeSelector.SharedLuminaires[aLuminaireIndex].Gear,
				ivLuminaireTypeSelector.SharedLuminaires[aLuminaireIndex].Colour,
				ivLuminaireTypeSelector.SharedLuminaires[aLuminaireIndex].Criteria,
				ivLuminaireTypeSelector.SharedLuminaires[aLuminaireIndex].MarketGroup,
				ivLuminaireTypeSelector.LanguageCode, ivLuminaireTypeSelector.SharedLuminaires[aLuminaireIndex].DBVersion, 
				false, ivLuminaireTypeSelector, ivLuminaireTypeSelector.SharedLuminaires[aLuminaireIndex].DbTranslations);

			ivLuminaire = (CLuminaire)luminaire;
		}

		private void FirstPage(out int aTemplateIdIndex, out int aLuminaireIndex, bool aMultipleLuminaires, int aLuminaireCount, int aTemplateIdCount)
		{
			aTemplateIdIndex = 0;
			aLuminaireIndex = 0;
			if(aMultipleLuminaires)
			{
				ReadLuminaire(aLuminaireIndex); 	// Read the first luminaire
			}
			ivTbPage.Text = "1" + "/" + (aTemplateIdCount * aLuminaireCount).ToString();
		}

		private bool NextPage(ref int aLuminaireIndex, ref int aTemplateIdIndex, System.Collections.Generic.List<int> aTemplateIdList, bool aMultipleLuminaires, int aLuminaireCount)
		{
			bool result = false;
			if(aMultipleLuminaires)
			{
				if(aTemplateIdIndex < aTemplateIdList.Count - 1)
				{
					aTemplateIdIndex = aTemplateIdIndex + 1;
					result = true;
				}
				else if(aLuminaireIndex < aLuminaireCount - 1)
				{
					aTemplateIdIndex = 0;
					aLuminaireIndex = aLuminaireIndex + 1;
					ReadLuminaire(aLuminaireIndex); 	// Read the next luminaire
					result = true;
				}
			}
			else
			{
				if(aTemplateIdIndex < aTemplateIdList.Count - 1)
				{
					aTemplateIdIndex = aTemplateIdIndex + 1;
					result = true;
				}
			}

			ivTbPage.Text = (aTemplateIdList.Count * aLuminaireIndex + aTemplateIdIndex + 1).ToString() + "/" + (aTemplateIdList.Count * aLuminaireCount).ToString();

			return result;
		}

		private bool PreviousPage(ref int aLuminaireIndex, ref int aTemplateIdIndex, bool aMultipleLuminaires, int aLuminaireCount, int aTemplateIdCount)
		{
			bool result = false;
			if(aMultipleLuminaires)
			{
				if(aTemplateIdIndex > 0)
				{
					aTemplateIdIndex = aTemplateIdIndex - 1;
					result = true; 
				}
				else if(aLuminaireIndex > 0)
				{
					aLuminaireIndex = aLuminaireIndex - 1;
					aTemplateIdIndex = aTemplateIdCount - 1; // last template id on the prevoius luminaire
					ReadLuminaire(aLuminaireIndex);		// Read the previous luminaire
					result = true;
				}
			}
			else 
			{
				if(aTemplateIdIndex > 0)
				{
					aTemplateIdIndex = aTemplateIdIndex - 1;
					result = true; 
				}
			}

			ivTbPage.Text = (aTemplateIdCount * aLuminaireIndex + aTemplateIdIndex + 1).ToString() + "/" + (aTemplateIdCount * aLuminaireCount).ToString();

			return result;
		}
			
		private string ConvertAsciiToUTF8(string inAsciiString)
		{
			for (int lCharNo = 255; lCharNo > 0; --lCharNo)
			{
				string lAsciiCharString = string.Format("0x{0}", lCharNo.ToString("X"));
				inAsciiString = inAsciiString.Replace(lAsciiCharString,
					Convert.ToChar(lCharNo).ToString());
			}

			return inAsciiString;
		}

		// ------ graphics

		private void GraphicsDrawDiagram(int aTemplateIdIndex, Graphics g, System.Drawing.Rectangle aMargins)
		{
			const int cLeftInset_mm = 0;
			const int cTopInset_mm = 0;


			int lLeft;
			int lTop;
			int lWidth;
			int lHeight;

			lLeft = aMargins.Left + cLeftInset_mm;
			lTop = aMargins.Top + cTopInset_mm;

			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			if(g.DpiX == 96)
			{
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			}

			// CATALOG FAMILY NAME

			Rectangle lCatalogFamilyRectangle = new Rectangle(lLeft, lTop, aMargins.Right - aMargins.Left, 30);
			SolidBrush lCatalogFamilyBrush = new SolidBrush( Color.FromArgb(0, 125, 198));
			g.FillRectangle(lCatalogFamilyBrush, lCatalogFamilyRectangle);

			lLeft = aMargins.Left + 10;
			lTop = aMargins.Top + 5;
			g.DrawString(ivLuminaire.CommercialInfo.CatalogFamilyName, new Font("Arial", 14), SystemBrushes.ControlLightLight, new Point(lLeft, lTop));

			int lLineHeight = 20;
			lLeft = aMargins.Left + 40;
			lTop = aMargins.Top + 30 + 20;

			System.Drawing.Font lFont = new System.Drawing.Font("Arial", 12);

			int lValX = 160;
			g.DrawString(ivLuminaireStr,					lFont, SystemBrushes.ControlText, new Point(lLeft, lTop));	
			g.DrawString(":",								lFont, SystemBrushes.ControlText, new Point(lLeft+ lValX, lTop));	
			g.DrawString(ivLuminaire.GeneralInfo.ReferenceName,	lFont, SystemBrushes.ControlText, new Point(lLeft+ 10+ lValX, lTop));	
			lTop += lLineHeight;
			g.DrawString(ivTotalLampFLux,					lFont, SystemBrushes.ControlText, new Point(lLeft, lTop));
			g.DrawString(":",								lFont, SystemBrushes.ControlText, new Point(lLeft+ lValX, lTop));
			g.DrawString(string.Format(new CultureInfo("en-US"), 
					"{0:F0}", ivLuminaire.PhotometricProduct.Flux * ivLuminaire.PhotometricProduct.NrOfLamps) + " lm",				lFont, SystemBrushes.ControlText, new Point(lLeft+ 10+ lValX, lTop));
			lTop += lLineHeight;

			string lLightOutputRatio;
			string lSystemFlux;
			if ( ivLuminaire.PhotometricPerformance.CIECode.Defined() )
			{
				lLightOutputRatio = string.Format(new CultureInfo("en-US"), 
					"{0,2:F}", ivLuminaire.PhotometricPerformance.CIECode.TLor);
				lSystemFlux = string.Format(new CultureInfo("en-US"), 
					"{0:F0}", ivLuminaire.PhotometricProduct.Flux * ivLuminaire.PhotometricProduct.NrOfLamps * 
					ivLuminaire.PhotometricPerformance.CIECode.TLor) + " lm";			
			}
			else
			{
				lLightOutputRatio = "---";
				lSystemFlux = "---";
			}
			
			g.DrawString(ivLightOutputRatio,				lFont, SystemBrushes.ControlText, new Point(lLeft, lTop));
			g.DrawString(":",								lFont, SystemBrushes.ControlText, new Point(lLeft+ lValX, lTop));
			g.DrawString(lLightOutputRatio,					lFont, SystemBrushes.ControlText, new Point(lLeft+ 10+ lValX, lTop)); //OUT: LOR
			lTop += lLineHeight;
			g.DrawString(ivSystemFlux,						lFont, SystemBrushes.ControlText, new Point(lLeft, lTop));
			g.DrawString(":",								lFont, SystemBrushes.ControlText, new Point(lLeft+ lValX, lTop));
			g.DrawString(lSystemFlux,						lFont, SystemBrushes.ControlText, new Point(lLeft+ 10+ lValX, lTop)); 
			lTop += lLineHeight;
			g.DrawString(ivSystemPower,						lFont, SystemBrushes.ControlText, new Point(lLeft, lTop));
			g.DrawString(":",								lFont, SystemBrushes.ControlText, new Point(lLeft+ lValX, lTop));
			g.DrawString(string.Format(new CultureInfo("en-US"), 
				"{0:F0}", ivLuminaire.PhotometricProduct.PowerConsumption) + " W",			
				lFont, SystemBrushes.ControlText, new Point(lLeft+ 10+ lValX, lTop));
			lTop += lLineHeight;

			double luminH = ivLuminaire.Housing.GeometricalShape.Length;
			double luminW = ivLuminaire.Housing.GeometricalShape.Width;
			double luminHi = ivLuminaire.Housing.GeometricalShape.Height;
			double luminD = ivLuminaire.Housing.GeometricalShape.Diameter;
			string gahuseText;
			string gahasTextVal;
			switch(ivLuminaire.Housing.GeometricalShape.LumShape)
			{
				case ELumShape.ENONE: 
					gahuseText = ivNoDimensions;
					gahasTextVal = "";
					g.DrawString(gahuseText,					lFont, SystemBrushes.ControlText, new Point(lLeft, lTop));
					break;
				case ELumShape.ECYLINDER: 
					gahuseText = ivD;
					gahasTextVal = string.Format(new CultureInfo("en-US"), 
						"{0,2:F}", luminD) + " m"; 
					g.DrawString(gahuseText,						lFont, SystemBrushes.ControlText, new Point(lLeft, lTop));
					g.DrawString(":",							lFont, SystemBrushes.ControlText, new Point(lLeft+ lValX, lTop));
					g.DrawString(gahasTextVal,				lFont, SystemBrushes.ControlText, new Point(lLeft+ 10+ lValX, lTop));
					break;
				case ELumShape.ECONE: 
					gahuseText = ivHD;
					gahasTextVal = string.Format(new CultureInfo("en-US"), 
						"{0,2:F}x{1,2:F}", luminHi, luminD) + " m"; 
					g.DrawString(gahuseText,					lFont, SystemBrushes.ControlText, new Point(lLeft, lTop));
					g.DrawString(":",							lFont, SystemBrushes.ControlText, new Point(lLeft+ lValX, lTop));
					g.DrawString(gahasTextVal,				lFont, SystemBrushes.ControlText, new Point(lLeft+ 10+ lValX, lTop));
					break;
				default: 
					gahuseText = ivLBH;
					gahasTextVal = string.Format(new CultureInfo("en-US"), 
						"{0,2:F}x{1,2:F}x{2,2:F}", luminH, luminW, luminHi) + " m"; 
					g.DrawString(gahuseText,					lFont, SystemBrushes.ControlText, new Point(lLeft, lTop));
					g.DrawString(":",							lFont, SystemBrushes.ControlText, new Point(lLeft+ lValX, lTop));
					g.DrawString(gahasTextVal,				lFont, SystemBrushes.ControlText, new Point(lLeft+ 10+ lValX, lTop));
					break;
			}
			lTop += lLineHeight;
			g.DrawString(ivBallast,						lFont, SystemBrushes.ControlText, new Point(lLeft, lTop));
			g.DrawString(":",							lFont, SystemBrushes.ControlText, new Point(lLeft+ lValX, lTop));
			g.DrawString(ivLuminaire.PhotometricProduct.GearName,				lFont, SystemBrushes.ControlText, new Point(lLeft+ 10+ lValX, lTop));


			// Optikbild (right top)

			lLeft = aMargins.Right - 150 - 40;
			lTop = aMargins.Top + 40;
			if (ivLuminaire.HousingOptic.Picture != null)
			{
				double iconWidthScale = (double)150 / ivLuminaire.HousingOptic.Picture.Width;
				double iconHeightScale = (double)150 / ivLuminaire.HousingOptic.Picture.Height;
				double iconScale = Math.Min(iconWidthScale, iconHeightScale) ;
				g.DrawImage(ivLuminaire.HousingOptic.Picture, lLeft, lTop, (int)(iconScale * ivLuminaire.HousingOptic.Picture.Width), (int)(iconScale * ivLuminaire.HousingOptic.Picture.Height));
			}

			// Zentevik logo 
			int lZentevikLogoTop;
			string lCountryCode = ivLastSettings.LanguageCode.ToUpper();
#if ADD_ZENTEVIK_LOGO
			int lZentevikLogoWidthHeight = 120;
			if (lCountryCode.Equals("DE"))
			{
				lZentevikLogoWidthHeight = 150; 
				lZentevikLogoTop = aMargins.Bottom - lZentevikLogoWidthHeight;
				g.DrawImage(pps.Properties.Resources.logo, aMargins.Left, lZentevikLogoTop, 120, 120);
				
				lFont = new System.Drawing.Font("Arial", 8, FontStyle.Regular);
				int pLeft = aMargins.Left + 150;
				int pTop = aMargins.Bottom - lZentevikLogoWidthHeight;

				int lFooterLineHeight = 15;
				g.DrawString(ConvertAsciiToUTF8(ivFooter_DE_1), lFont, SystemBrushes.ControlText, new Point(pLeft, pTop));
				pTop += lFooterLineHeight;
				g.DrawString(ConvertAsciiToUTF8(ivFooter_DE_2), lFont, SystemBrushes.ControlText, new Point(pLeft, pTop));
				pTop += 25;
				g.DrawString(ConvertAsciiToUTF8(ivFooter_DE_3), lFont, SystemBrushes.ControlText, new Point(pLeft, pTop));
				pTop += lFooterLineHeight;
				g.DrawString(ConvertAsciiToUTF8(ivFooter_DE_4), lFont, SystemBrushes.ControlText, new Point(pLeft, pTop));
				pTop += lFooterLineHeight;
				if(ivFooter_DE_5 != "")
				{
					g.DrawString(ConvertAsciiToUTF8(ivFooter_DE_5), lFont, SystemBrushes.ControlText, new Point(pLeft, pTop));
					pTop += lFooterLineHeight;
				}
				if(ivFooter_DE_6 != "")
				{
					g.DrawString(ConvertAsciiToUTF8(ivFooter_DE_6), lFont, SystemBrushes.ControlText, new Point(pLeft, pTop));
					pTop += lFooterLineHeight;
				}
				lFont = new System.Drawing.Font("Arial", 8, FontStyle.Bold);
				pTop += 10;
				g.DrawString(ivFooter_DE_LINK, lFont, SystemBrushes.ControlText, new Point(pLeft, pTop));
				lFont = new System.Drawing.Font("Arial", 8, FontStyle.Regular);
				
				pLeft = aMargins.Right - 160;
				pTop += lFooterLineHeight;
				g.DrawString(ConvertAsciiToUTF8(ivFooter_DE_CHANGE), lFont, SystemBrushes.ControlText, new Point(pLeft, pTop));
			}
			else
			{
				
				lZentevikLogoTop = aMargins.Bottom - lZentevikLogoWidthHeight;
				g.DrawImage(pps.Properties.Resources.logo, aMargins.Left, lZentevikLogoTop, lZentevikLogoWidthHeight, lZentevikLogoWidthHeight); //120
				
				lFont = new System.Drawing.Font("Arial", 8, FontStyle.Regular);
				int pLeft = aMargins.Left + lZentevikLogoWidthHeight + 30;
				int pTop = aMargins.Bottom - lZentevikLogoWidthHeight;

				int lFooterLineHeight = 15;
				g.DrawString(ConvertAsciiToUTF8(ivFooter_UK_1), lFont, SystemBrushes.ControlText, new Point(pLeft, pTop));
				pTop += lFooterLineHeight;
				g.DrawString(ivFooter_UK_2, lFont, SystemBrushes.ControlText, new Point(pLeft, pTop));
				pTop += 25;
				g.DrawString(ivFooter_UK_3, lFont, SystemBrushes.ControlText, new Point(pLeft, pTop));
				pTop += lFooterLineHeight;
				g.DrawString(ivFooter_UK_4, lFont, SystemBrushes.ControlText, new Point(pLeft, pTop));
				lFont = new System.Drawing.Font("Arial", 8, FontStyle.Bold);
				pTop += 25;
				g.DrawString(ivFooter_UK_LINK, lFont, SystemBrushes.ControlText, new Point(pLeft, pTop));
				lFont = new System.Drawing.Font("Arial", 8, FontStyle.Regular);

				pLeft = aMargins.Right - 160;
				pTop += lFooterLineHeight;
				g.DrawString(ivFooter_UK_CHANGE, lFont, SystemBrushes.ControlText, new Point(pLeft, pTop));
			}
#endif

			// Diagram - abs. pos 

			lLeft = aMargins.Left;
			lTop = aMargins.Top + 30 + 20 + 7*lLineHeight + 20;
			int lBottom =  aMargins.Bottom - (lZentevikLogoWidthHeight+30);
			Bitmap lBitmap = GetDiagramFromLuminaire(ivTemplateIdList[aTemplateIdIndex], aMargins.Right - aMargins.Left, aMargins.Bottom - lTop);
			double lBoundsImageProportion = (double)(aMargins.Right - aMargins.Left) / (double)(lBottom - lTop);
			double lBitmapProportion = (double)lBitmap.Width / (double)lBitmap.Height;
			if (lBoundsImageProportion < lBitmapProportion)
			{
				lWidth = (int)(aMargins.Right - aMargins.Left);
				lHeight = (int)((aMargins.Right - aMargins.Left)/lBitmapProportion);	// Leave top on the diagram, but maybe take some space on the bottom
			}
			else
			{
				lWidth = (int)((lBottom - lTop) * lBitmapProportion);
				lHeight = (int)(lBottom - lTop);
			}
			

			g.DrawImage(lBitmap, lLeft, lTop, lWidth, lHeight);		

		}


		private void DisplayDiagram(int aTemplateIdIndex)	
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			Bitmap lBitmap;
			Rectangle lBounds;																	
			Graphics g;

			lBounds = ivPageSettings.Bounds;
			lBitmap = new Bitmap(lBounds.Width, ivPageSettings.Bounds.Height);
			Rectangle lMargins = new Rectangle(ivPageSettings.Margins.Left, ivPageSettings.Margins.Top, ivPageSettings.Bounds.Width - ivPageSettings.Margins.Right - ivPageSettings.Margins.Left, ivPageSettings.Bounds.Height - ivPageSettings.Margins.Bottom - ivPageSettings.Margins.Top);
			g = Graphics.FromImage(lBitmap);
			GraphicsDrawDiagram(aTemplateIdIndex, g, lMargins);

			ivPctDatasheet.Size = new Size((int)((ivPercentage / 100) * lBitmap.Size.Width), (int)((ivPercentage / 100) * lBitmap.Size.Height));

			ivPctDatasheet.Image = lBitmap;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

		}

		private void SetMultiLanguageStrings()
		{
			// Set strings language depending on choice
			if(CPPS.DlgStrings[CLiterals.STR_7_ST_FILE] != null)
			{
				fileToolStripMenuItem.Text = CPPS.DlgStrings[CLiterals.STR_7_ST_FILE];
			}
			if(CPPS.DlgStrings[CLiterals.STR_7_ST_PAGE_SETUP] != null)
			{
				pageSetupToolStripMenuItem.Text = CPPS.DlgStrings[CLiterals.STR_7_ST_PAGE_SETUP];
			}
			if(CPPS.DlgStrings[CLiterals.STR_7_ST_PRINT_PREVIEW] != null)
			{
				printPreviewToolStripMenuItem.Text = CPPS.DlgStrings[CLiterals.STR_7_ST_PRINT_PREVIEW];
			}
			if(CPPS.DlgStrings[CLiterals.STR_7_ST_PRINT] != null)
			{
				printToolStripMenuItem.Text = CPPS.DlgStrings[CLiterals.STR_7_ST_PRINT];
			}
			if(CPPS.DlgStrings[CLiterals.STR_7_ST_ZOOM] != null)
			{
				zoomToolStripMenuItem.Text = CPPS.DlgStrings[CLiterals.STR_7_ST_ZOOM];
			}
			if(CPPS.DlgStrings[CLiterals.STR_7_ST_PAGE] != null)
			{
				ivLblPage.Text = CPPS.DlgStrings[CLiterals.STR_7_ST_PAGE];
			}
			
			string lLastLanguage = ivLastSettings.LanguageCode.ToUpper();
			string lLuminaireLanguage = CPPS.PdtComLanguageCode.ToUpper();
			string lFileReadString;
			if(lLastLanguage.Equals(lLuminaireLanguage))
			{
				lFileReadString = lLuminaireLanguage;
			}
			else 
			{
				lFileReadString = "uk";
			}
	
			try 
			{
				ivDlgStrings.ReadLanguageFromFile(lFileReadString);
			}
			catch (CRegistryAccessException e)
			{
				e.ShowException(); 
			}
			catch (CPPSException ex)
			{
				ex.ShowException(); 
			}
			
			ivLuminaireStr = "Luminaire";	// Default value
			if( ivDlgStrings[CLiterals.STR_2_GB_LUMINAIRE] != null)
			{
				ivLuminaireStr = ivDlgStrings[CLiterals.STR_2_GB_LUMINAIRE];
			}		
			ivTotalLampFLux = "Total Lamp Flux";	// Default value
			if( ivDlgStrings[CLiterals.STR_1_ST_TOTAL_LAMP_FLUX] != null)
			{
				ivTotalLampFLux = ivDlgStrings[CLiterals.STR_1_ST_TOTAL_LAMP_FLUX];
			}		
			ivLightOutputRatio = "Light Output Ratio";	// Default value
			if( ivDlgStrings[CLiterals.STR_2_ST_LOR] != null)
			{
				ivLightOutputRatio = ivDlgStrings[CLiterals.STR_2_ST_LOR];
			}		
			ivSystemFlux = "System Flux";	// Default value
			if( ivDlgStrings[CLiterals.STR_1_ST_SYSTEM_FLUX] != null)
			{
				ivSystemFlux = ivDlgStrings[CLiterals.STR_1_ST_SYSTEM_FLUX];
			}		
			ivSystemPower = "System Power";	// Default value
			if( ivDlgStrings[CLiterals.STR_1_ST_SYSTEM_POWER] != null)
			{
				ivSystemPower = ivDlgStrings[CLiterals.STR_1_ST_SYSTEM_POWER];
			}		
			ivLBH = "LxBxH";	// Default value
			if( ivDlgStrings[CLiterals.STR_1_ST_LBH] != null)
			{
				ivLBH = ivDlgStrings[CLiterals.STR_1_ST_LBH];
			}		
			ivHD = "HxD";	// Default value
			if( ivDlgStrings[CLiterals.STR_1_ST_HD] != null)
			{
				ivHD = ivDlgStrings[CLiterals.STR_1_ST_HD];
			}		
			ivD = "D";	// Default value
			if( ivDlgStrings[CLiterals.STR_1_ST_D] != null)
			{
				ivD = ivDlgStrings[CLiterals.STR_1_ST_D];
			}		
			ivBallast = "";	// Default value
			if( ivDlgStrings[CLiterals.STR_2_ST_BALLAST] != null)
			{
				ivBallast = ivDlgStrings[CLiterals.STR_2_ST_BALLAST];
				ivBallast = ivBallast.Replace("&", "");
			}		
			ivNoDimensions = "No dimensions";	// Default value
			if( ivDlgStrings[CLiterals.STR_1_ST_NO_DIMENSIONS] != null)
			{
				ivNoDimensions = ivDlgStrings[CLiterals.STR_1_ST_NO_DIMENSIONS];
			}	
			//UK
			ivFooter_UK_1 = "© 2018 Calnetec";	// Default value
			if( ivDlgStrings[CLiterals.STR_10_ST_FOOTER_UK_1] != null)
			{
				ivFooter_UK_1 = ivDlgStrings[CLiterals.STR_10_ST_FOOTER_UK_1];
			}	
			ivFooter_UK_2 = "All rights reserved.";	// Default value
			if( ivDlgStrings[CLiterals.STR_10_ST_FOOTER_UK_2] != null)
			{
				ivFooter_UK_2 = ivDlgStrings[CLiterals.STR_10_ST_FOOTER_UK_2];
			}	
			ivFooter_UK_3 = "Specifications are subject to change without notice. Trademarks are the property of";	// Default value
			if( ivDlgStrings[CLiterals.STR_10_ST_FOOTER_UK_3] != null)
			{
				ivFooter_UK_3 = ivDlgStrings[CLiterals.STR_10_ST_FOOTER_UK_3];
			}	
			ivFooter_UK_4 = "Calnetec or their respective owners.";	// Default value
			if( ivDlgStrings[CLiterals.STR_10_ST_FOOTER_UK_4] != null)
			{
				ivFooter_UK_4 = ivDlgStrings[CLiterals.STR_10_ST_FOOTER_UK_4];
			}	
			ivFooter_UK_LINK = "www.lighting.zentevik.com";	// Default value
			if( ivDlgStrings[CLiterals.STR_10_ST_FOOTER_UK_LINK] != null)
			{
				ivFooter_UK_LINK = ivDlgStrings[CLiterals.STR_10_ST_FOOTER_UK_LINK];
			}	
			//DE				
			ivFooter_DE_1 = "2018 Calnetec";	// Default value
			if( ivDlgStrings[CLiterals.STR_10_ST_FOOTER_DE_1] != null)
			{
				ivFooter_DE_1 = ivDlgStrings[CLiterals.STR_10_ST_FOOTER_DE_1];
			}	
			ivFooter_DE_2 = "Alle Rechte vorbehalten.";	// Default value
			if( ivDlgStrings[CLiterals.STR_10_ST_FOOTER_DE_2] != null)
			{
				ivFooter_DE_2 = ivDlgStrings[CLiterals.STR_10_ST_FOOTER_DE_2];
			}	
			ivFooter_DE_3 = "Technische Daten können ohne Vorankündigung geändert werden. Calnetec";	// Default value
			if( ivDlgStrings[CLiterals.STR_10_ST_FOOTER_DE_3] != null)
			{
				ivFooter_DE_3 = ivDlgStrings[CLiterals.STR_10_ST_FOOTER_DE_3];
			}	
			ivFooter_DE_4 = "und/oder ihre Partner oder Lizenzgeber ist/sind Inhaber aller Urheber-";	// Default value
			if( ivDlgStrings[CLiterals.STR_10_ST_FOOTER_DE_4] != null)
			{
				ivFooter_DE_4 = ivDlgStrings[CLiterals.STR_10_ST_FOOTER_DE_4];
			}	
			ivFooter_DE_5 = "(Copyright) und sonstigen Eigentumsrechte an den von Calnetec zur Verfügung gestellten";			// Default value
			if( ivDlgStrings[CLiterals.STR_10_ST_FOOTER_DE_5] != null)
			{
				ivFooter_DE_5 = ivDlgStrings[CLiterals.STR_10_ST_FOOTER_DE_5];
			}	
			ivFooter_DE_6 = "Inhalten.";	// Default value
			if( ivDlgStrings[CLiterals.STR_10_ST_FOOTER_DE_6] != null)
			{
				ivFooter_DE_6 = ivDlgStrings[CLiterals.STR_10_ST_FOOTER_DE_6];
			}	
			ivFooter_DE_LINK = "www.lighting.zentevik.com";	// Default value
			if( ivDlgStrings[CLiterals.STR_10_ST_FOOTER_DE_LINK] != null)
			{
				ivFooter_DE_LINK = ivDlgStrings[CLiterals.STR_10_ST_FOOTER_DE_LINK];
			}	
			ivFooter_UK_CHANGE = "data subject to change";	// Default value
			if( ivDlgStrings[CLiterals.STR_10_ST_FOOTER_UK_CHANGE] != null)
			{
				ivFooter_UK_CHANGE = ivDlgStrings[CLiterals.STR_10_ST_FOOTER_UK_CHANGE];
			}	
			ivFooter_DE_CHANGE = "Änderungen vorbehalten";	// Default value
			if( ivDlgStrings[CLiterals.STR_10_ST_FOOTER_DE_CHANGE] != null)
			{
				ivFooter_DE_CHANGE = ivDlgStrings[CLiterals.STR_10_ST_FOOTER_DE_CHANGE];
			}	

		}

		private void printPreviewToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			printPreviewDialog1.ShowDialog();
		}

		private void printToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			printDialog1.AllowSelection = false;
			printDialog1.AllowSomePages = false;
			try
			{
				PrintDocument pd = new PrintDocument(); 
				PrintDialog MyPrintDialog = new PrintDialog();
 					
				// Print the document.
				pd.PrintPage += new PrintPageEventHandler(OnPrintPage);
				// Add event handling for BeginPrint events
				pd.BeginPrint += new PrintEventHandler(this.printDocument1_BeginPrint);
				pd.EndPrint += new PrintEventHandler(this.printDocument1_EndPrint);
				pd.PrinterSettings = new PrinterSettings();
				pd.DefaultPageSettings.PaperSize = this.ivPageSettings.PaperSize;
				pd.DefaultPageSettings.PaperSource = this.ivPageSettings.PaperSource;
				pd.DefaultPageSettings.Landscape = this.ivPageSettings.Landscape;
				pd.DefaultPageSettings.Margins.Top = this.ivPageSettings.Margins.Top;
				pd.DefaultPageSettings.Margins.Bottom = this.ivPageSettings.Margins.Bottom;
				pd.DefaultPageSettings.Margins.Left = this.ivPageSettings.Margins.Left;
				pd.DefaultPageSettings.Margins.Right = this.ivPageSettings.Margins.Right;
 
				MyPrintDialog.AllowSelection = false;
				MyPrintDialog.AllowSomePages = false;
				MyPrintDialog.Document = pd;
					
				if (MyPrintDialog.ShowDialog() == DialogResult.OK)
				{
					pd.Print();
				}
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.ToString());
			}
		}


		// ---------------------------------------
		// Print event handler for printing 
		// the next page
		// ---------------------------------------

		private void OnPrintPage(object sender, PrintPageEventArgs e) 
		{
			this.GraphicsDrawDiagram(ivTemplateIdIndex, e.Graphics, e.MarginBounds);
			bool hasMorePages = NextPage(ref ivLuminaireIndex, ref ivTemplateIdIndex, ivTemplateIdList, ivMultipleLuminaires, ivLuminaireTypeSelector.SharedLuminaires.Count); 
			ivPageCount++;

			// If more lines exist, print another page.
			e.HasMorePages = hasMorePages;
		}

		private void pageSetupToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			pageSetupDialog1.PageSettings = new PageSettings();
			pageSetupDialog1.PrinterSettings = new PrinterSettings();
			pageSetupDialog1.Document = printDocument1;

			// overload default settings
			pageSetupDialog1.PageSettings = ivPageSettings;
			pageSetupDialog1.PrinterSettings = ivPrinterSettings;
			 
			pageSetupDialog1.AllowOrientation = true;
			pageSetupDialog1.AllowMargins = true;
			pageSetupDialog1.AllowPrinter = false;
			pageSetupDialog1.EnableMetric = true;

 			pageSetupDialog1.ShowDialog();
		}

		private void previousToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(PreviousPage(ref ivLuminaireIndex, ref ivTemplateIdIndex, ivMultipleLuminaires, ivLuminaireTypeSelector.SharedLuminaires.Count, ivTemplateIdList.Count))
			{
				DisplayDiagram(ivTemplateIdIndex);
			}
		}

		private void nextToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(NextPage(ref ivLuminaireIndex, ref ivTemplateIdIndex, ivTemplateIdList, ivMultipleLuminaires, ivLuminaireTypeSelector.SharedLuminaires.Count))
			{
				DisplayDiagram(ivTemplateIdIndex);
			}
		}

		private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			ivPageCount = 0;
			ivViewLuminaireIndex = ivLuminaireIndex;
			ivViewTemplateIdIndex = ivTemplateIdIndex;
			FirstPage(out ivTemplateIdIndex, out ivLuminaireIndex, ivMultipleLuminaires, ivLuminaireTypeSelector.SharedLuminaires.Count, ivTemplateIdList.Count);
			printDocument1.DefaultPageSettings = ivPageSettings;							// Prevent the dialog from overwriting the page settings
		}

		private void printDocument1_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			ivLuminaireIndex = ivViewLuminaireIndex;
			ivTemplateIdIndex = ivViewTemplateIdIndex;
			if(ivMultipleLuminaires)
			{
				ReadLuminaire(ivLuminaireIndex);	// Read the displayed luminaire again
			}
			ivTbPage.Text = (ivTemplateIdList.Count * ivLuminaireIndex + ivTemplateIdIndex + 1).ToString() + "/" + (ivTemplateIdList.Count * ivLuminaireTypeSelector.SharedLuminaires.Count).ToString();
		}

		private void toolStripMenuZoom_100_Click(object sender, System.EventArgs e)
		{
			Bitmap lBitmap;
			Rectangle lBounds;	
			lBounds = ivPageSettings.Bounds;
			lBitmap = new Bitmap(lBounds.Width, ivPageSettings.Bounds.Height);
			ivPercentage = 100;
			ivPctDatasheet.Size = new Size((int)((ivPercentage / 100) * lBitmap.Size.Width), (int)((ivPercentage / 100) * lBitmap.Size.Height));
			this.Update();
		}

		private void toolStripMenuZoom_75_Click(object sender, System.EventArgs e)
		{
			Bitmap lBitmap;
			Rectangle lBounds;	
			lBounds = ivPageSettings.Bounds;
			lBitmap = new Bitmap(lBounds.Width, ivPageSettings.Bounds.Height);
			ivPercentage = 75;
			ivPctDatasheet.Size = new Size((int)((ivPercentage / 100) * lBitmap.Size.Width), (int)((ivPercentage / 100) * lBitmap.Size.Height));
			this.Update();		
		}

		private void toolStripMenuZoom_150_Click(object sender, System.EventArgs e)
		{
			Bitmap lBitmap;
			Rectangle lBounds;	
			lBounds = ivPageSettings.Bounds;
			lBitmap = new Bitmap(lBounds.Width, ivPageSettings.Bounds.Height);
			ivPercentage = 150;
			ivPctDatasheet.Size = new Size((int)((ivPercentage / 100) * lBitmap.Size.Width), (int)((ivPercentage / 100) * lBitmap.Size.Height));
			this.Update();		
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDatasheet));
			this.ivPctDatasheet = new System.Windows.Forms.PictureBox();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pageSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.previousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.nextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuZoom_150 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuZoom_100 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuZoom_75 = new System.Windows.Forms.ToolStripMenuItem();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ivTbPage = new System.Windows.Forms.TextBox();
			this.ivLblPage = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ivPctDatasheet)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ivPctDatasheet
			// 
			this.ivPctDatasheet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ivPctDatasheet.Location = new System.Drawing.Point(19, 19);
			this.ivPctDatasheet.Name = "ivPctDatasheet";
			this.ivPctDatasheet.Size = new System.Drawing.Size(538, 383);
			this.ivPctDatasheet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.ivPctDatasheet.TabIndex = 1;
			this.ivPctDatasheet.TabStop = false;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.previousToolStripMenuItem,
            this.nextToolStripMenuItem,
            this.zoomToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.menuStrip1.Size = new System.Drawing.Size(600, 24);
			this.menuStrip1.TabIndex = 2;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pageSetupToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
            this.printToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(31, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// pageSetupToolStripMenuItem
			// 
			this.pageSetupToolStripMenuItem.Name = "pageSetupToolStripMenuItem";
			this.pageSetupToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
			this.pageSetupToolStripMenuItem.Text = "Page Setup";
			this.pageSetupToolStripMenuItem.Click += new System.EventHandler(this.pageSetupToolStripMenuItem_Click);
			// 
			// printPreviewToolStripMenuItem
			// 
			this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
			this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
			this.printPreviewToolStripMenuItem.Text = "Print Preview";
			this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
			// 
			// printToolStripMenuItem
			// 
			this.printToolStripMenuItem.Name = "printToolStripMenuItem";
			this.printToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
			this.printToolStripMenuItem.Text = "Print";
			this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
			// 
			// previousToolStripMenuItem
			// 
			this.previousToolStripMenuItem.Name = "previousToolStripMenuItem";
			this.previousToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
			this.previousToolStripMenuItem.Text = "Previous";
			this.previousToolStripMenuItem.Click += new System.EventHandler(this.previousToolStripMenuItem_Click);
			// 
			// nextToolStripMenuItem
			// 
			this.nextToolStripMenuItem.Name = "nextToolStripMenuItem";
			this.nextToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.nextToolStripMenuItem.Text = "Next";
			this.nextToolStripMenuItem.Click += new System.EventHandler(this.nextToolStripMenuItem_Click);
			// 
			// zoomToolStripMenuItem
			// 
			this.zoomToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuZoom_150,
            this.toolStripMenuZoom_100,
            this.toolStripMenuZoom_75});
			this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
			this.zoomToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.zoomToolStripMenuItem.Text = "Zoom";
			// 
			// toolStripMenuZoom_150
			// 
			this.toolStripMenuZoom_150.Name = "toolStripMenuZoom_150";
			this.toolStripMenuZoom_150.Size = new System.Drawing.Size(93, 22);
			this.toolStripMenuZoom_150.Text = "150%";
			this.toolStripMenuZoom_150.Click += new System.EventHandler(this.toolStripMenuZoom_150_Click);
			// 
			// toolStripMenuZoom_100
			// 
			this.toolStripMenuZoom_100.Name = "toolStripMenuZoom_100";
			this.toolStripMenuZoom_100.Size = new System.Drawing.Size(93, 22);
			this.toolStripMenuZoom_100.Text = "100%";
			this.toolStripMenuZoom_100.Click += new System.EventHandler(this.toolStripMenuZoom_100_Click);
			// 
			// toolStripMenuZoom_75
			// 
			this.toolStripMenuZoom_75.Name = "toolStripMenuZoom_75";
			this.toolStripMenuZoom_75.Size = new System.Drawing.Size(93, 22);
			this.toolStripMenuZoom_75.Text = "75 %";
			this.toolStripMenuZoom_75.Click += new System.EventHandler(this.toolStripMenuZoom_75_Click);
			// 
			// printDocument1
			// 
			this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_BeginPrint);
			this.printDocument1.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_EndPrint);
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.Visible = false;
			// 
			// printDialog1
			// 
			this.printDialog1.Document = this.printDocument1;
			// 
			// pageSetupDialog1
			// 
			this.pageSetupDialog1.Document = this.printDocument1;
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.ivPctDatasheet);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 24);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(600, 658);
			this.panel1.TabIndex = 3;
			// 
			// ivTbPage
			// 
			this.ivTbPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ivTbPage.Enabled = false;
			this.ivTbPage.Location = new System.Drawing.Point(558, 2);
			this.ivTbPage.Name = "ivTbPage";
			this.ivTbPage.ReadOnly = true;
			this.ivTbPage.Size = new System.Drawing.Size(38, 20);
			this.ivTbPage.TabIndex = 4;
			this.ivTbPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ivLblPage
			// 
			this.ivLblPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ivLblPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.ivLblPage.Location = new System.Drawing.Point(454, 5);
			this.ivLblPage.Name = "ivLblPage";
			this.ivLblPage.Size = new System.Drawing.Size(100, 16);
			this.ivLblPage.TabIndex = 5;
			this.ivLblPage.Text = "Page";
			this.ivLblPage.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// FormDatasheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(600, 682);
			this.Controls.Add(this.ivLblPage);
			this.Controls.Add(this.ivTbPage);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FormDatasheet";
			((System.ComponentModel.ISupportInitialize)(this.ivPctDatasheet)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
