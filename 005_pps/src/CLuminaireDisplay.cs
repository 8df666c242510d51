using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using luminaire;

namespace pps
{
    /// <summary>
    /// What the selection and export screens show of one luminaire: the polar intensity diagram
    /// drawn by PDT-COM and the values of the technical specification block.
    /// </summary>
    internal static class CLuminaireDisplay
    {
        /// <summary>
        /// PDT-COM template of the polar intensity diagram (the datasheet's template 11).
        /// </summary>
        public const int POLAR_INTENSITY_TEMPLATE = 11;

        /// <summary>
        /// Draws the polar intensity diagram of aLuminaire at most aWidth x aHeight pixels.
        /// Returns null when PDT-COM gives no picture.
        /// </summary>
        public static Bitmap PolarDiagram(ILuminaire aLuminaire, int aWidth, int aHeight)
        {
            Bitmap lPicture = null;
            CLuminaire lLuminaire = aLuminaire as CLuminaire;
            if (lLuminaire != null)
            {
                int lError = lLuminaire.GetLuminaireDiagram(POLAR_INTENSITY_TEMPLATE, aWidth, aHeight, out lPicture);
                if (lError != (int)EPdtErrors.EOk)
                {
                    lPicture = null;
                }
            }
            return lPicture;
        }

        /// <summary>
        /// Fills the value labels of the technical specification: total lamp flux, light output
        /// ratio (in percent), system flux, system power and the housing dimensions. A value that
        /// the luminaire does not define is shown as "---".
        /// </summary>
        public static void FillTechnicalValues(ILuminaire aLuminaire, Label aLorValue, Label aTotalLampFluxValue,
                                               Label aSystemFluxValue, Label aSystemPowerValue, Label aDimensionsValue)
        {
            CultureInfo lCultInfo = new CultureInfo("en-US");
            double lTotalLampFlux = aLuminaire.PhotometricProduct.Flux * aLuminaire.PhotometricProduct.NrOfLamps;

            aTotalLampFluxValue.Text = string.Format(lCultInfo, "{0:F0}", lTotalLampFlux) + " " + CPPS.DlgStrings[CLiterals.STR_1_ST_DIM_FLUX];

            if (aLuminaire.PhotometricPerformance.CIECode.Defined())
            {
                double lLor = aLuminaire.PhotometricPerformance.CIECode.TLor;
                aLorValue.Text = string.Format(lCultInfo, "{0:F0}", lLor * 100) + " " + CPPS.DlgStrings[CLiterals.STR_1_ST_PRECENTAGE];
                aSystemFluxValue.Text = string.Format(lCultInfo, "{0:F0}", lTotalLampFlux * lLor) + " " + CPPS.DlgStrings[CLiterals.STR_1_ST_DIM_FLUX];
            }
            else
            {
                aLorValue.Text = "---";
                aSystemFluxValue.Text = "---";
            }

            if (aLuminaire.PhotometricProduct.PowerConsumptionDefined())
            {
                aSystemPowerValue.Text = string.Format(lCultInfo, "{0:F0}", aLuminaire.PhotometricProduct.PowerConsumption) + " " + CPPS.DlgStrings[CLiterals.STR_1_ST_DIM_POWER];
            }
            else
            {
                aSystemPowerValue.Text = "---";
            }

            // Round shapes show only the diameter, cylinders height x diameter, point shapes
            // "---", as in the family grid.
            CShape lShape = aLuminaire.Housing.GeometricalShape;
            if (lShape.LumShape == ELumShape.IS_POINT)
                aDimensionsValue.Text = "---";
            else if (lShape.LumShape == ELumShape.IS_ROUND)
                aDimensionsValue.Text = string.Format(lCultInfo, "{0,2:F}", lShape.Diameter) + " " + CPPS.DlgStrings[CLiterals.STR_1_ST_DIM_METER];
            else if (lShape.LumShape == ELumShape.IS_LINEAR)
                aDimensionsValue.Text = string.Format(lCultInfo, "{0,2:F}x{1,2:F}", lShape.Height, lShape.Diameter) + " " + CPPS.DlgStrings[CLiterals.STR_1_ST_DIM_METER];
            else
                aDimensionsValue.Text = string.Format(lCultInfo, "{0,2:F}x{1,2:F}x{2,2:F}", lShape.Length, lShape.Width, lShape.Height) + " " + CPPS.DlgStrings[CLiterals.STR_1_ST_DIM_METER];
        }
    }
}
