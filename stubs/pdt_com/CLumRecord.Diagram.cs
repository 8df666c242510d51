using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace pdt_com
{
  internal partial class CLumRecord
  {
    #region Diagram
    /// <summary>
    /// A plain polar intensity diagram of the table as PNG bytes of aWidth x aHeight: the C0-C180
    /// plane (solid, C0 to the right) and the C90-C270 plane (dashed, C90 to the right) in cd/klm,
    /// gamma 0 pointing down, with rings and 30 degree rays. Values are multiplied by the
    /// correction factor when SetCorrectedValues asked for it; the frame and the title
    /// (template name and luminaire name) follow SetShowFrame and SetShowTitle.
    /// </summary>
    public byte[] PolarDiagram(int aTemplateId, string aTemplateName, int aWidth, int aHeight)
    {
      double[] lPlanes;
      int[] lColumns;
      FullCircle(out lPlanes, out lColumns);
      int lFlag;
      double lFactor = PerKiloLumen;
      if (ivCorrectedValues.TryGetValue(aTemplateId, out lFlag) && (lFlag != 0))
      {
        lFactor *= CorrectionFactor;
      }
      bool lShowTitle = ivShowTitle.TryGetValue(aTemplateId, out lFlag) && (lFlag != 0);
      bool lShowFrame = !ivShowFrame.TryGetValue(aTemplateId, out lFlag) || (lFlag != 0);
      double lMax = 0;
      for (int i = 0; i < ivNrOfConeAngles; i++)
      {
        for (int lC = 0; lC < 360; lC += 90)
        {
          lMax = Math.Max(lMax, IntensityAt(lPlanes, lColumns, lC, i) * lFactor);
        }
      }
      double lScale = NiceCeiling(lMax);

      using (Bitmap lBitmap = new Bitmap(aWidth, aHeight))
      using (Graphics g = Graphics.FromImage(lBitmap))
      using (Font lFont = new Font(FontFamily.GenericSansSerif, Math.Max(8f, Math.Min(aWidth, aHeight) / 40f), GraphicsUnit.Pixel))
      using (Pen lGridPen = new Pen(Color.LightGray))
      using (Pen lPen0 = new Pen(Color.Red, 2))
      using (Pen lPen90 = new Pen(Color.Blue, 2))
      {
        g.SmoothingMode = SmoothingMode.AntiAlias;
        g.Clear(Color.White);
        lPen90.DashStyle = DashStyle.Dash;
        float lLine = lFont.GetHeight(g);
        float lTop = lShowTitle ? 2 * lLine : lLine;
        float lBottom = 3 * lLine;
        float lRadius = Math.Max(2f, Math.Min(aWidth - 2 * lLine, aHeight - lTop - lBottom) / 2);
        PointF lCentre = new PointF(aWidth / 2f, lTop + (aHeight - lTop - lBottom) / 2);

        for (int lRing = 1; lRing <= 4; lRing++)
        {
          float r = lRadius * lRing / 4;
          g.DrawEllipse(lGridPen, lCentre.X - r, lCentre.Y - r, 2 * r, 2 * r);
          g.DrawString(Num(lScale * lRing / 4), lFont, Brushes.Gray, lCentre.X + 2, lCentre.Y + r - lLine);
        }
        for (int lRay = 0; lRay < 360; lRay += 30)
        {
          double lAngle = lRay * DEG_TO_RAD;
          g.DrawLine(lGridPen, lCentre, new PointF(lCentre.X + (float)(lRadius * Math.Sin(lAngle)), lCentre.Y + (float)(lRadius * Math.Cos(lAngle))));
        }
        DrawPlane(g, lPen0, lPlanes, lColumns, 0, lFactor, lScale, lRadius, lCentre);
        DrawPlane(g, lPen90, lPlanes, lColumns, 90, lFactor, lScale, lRadius, lCentre);

        g.DrawString("cd/klm", lFont, Brushes.Black, lLine / 2, lTop);
        float lLegend = aHeight - 2.5f * lLine;
        g.DrawLine(lPen0, lLine / 2, lLegend + lLine / 2, 2.5f * lLine, lLegend + lLine / 2);
        g.DrawString("C0 - C180", lFont, Brushes.Black, 3 * lLine, lLegend);
        g.DrawLine(lPen90, aWidth / 2f, lLegend + lLine / 2, aWidth / 2f + 2 * lLine, lLegend + lLine / 2);
        g.DrawString("C90 - C270", lFont, Brushes.Black, aWidth / 2f + 2.5f * lLine, lLegend);
        if (aTemplateId != 11)
        {
          g.DrawString(aTemplateName + ": polar intensity diagram", lFont, Brushes.Gray, lLine / 2, aHeight - 1.3f * lLine);
        }
        if (lShowTitle)
        {
          g.DrawString(aTemplateName + " - " + Text("LuminaireName"), lFont, Brushes.Black, lLine / 2, lLine / 2);
        }
        if (lShowFrame)
        {
          g.DrawRectangle(Pens.Black, 0, 0, aWidth - 1, aHeight - 1);
        }
        using (MemoryStream lStream = new MemoryStream())
        {
          lBitmap.Save(lStream, ImageFormat.Png);
          return lStream.ToArray();
        }
      }
    }

    /// <summary>
    /// One curve through gamma 0: the half plane aC + 180 on the left, aC on the right.
    /// </summary>
    private void DrawPlane(Graphics g, Pen aPen, double[] aPlanes, int[] aColumns, double aC,
                           double aFactor, double aScale, float aRadius, PointF aCentre)
    {
      List<PointF> lPoints = new List<PointF>();
      for (int i = ivNrOfConeAngles - 1; i >= 0; i--)
      {
        lPoints.Add(PolarPoint(-1, IntensityAt(aPlanes, aColumns, aC + 180, i), i, aFactor, aScale, aRadius, aCentre));
      }
      for (int i = 0; i < ivNrOfConeAngles; i++)
      {
        lPoints.Add(PolarPoint(1, IntensityAt(aPlanes, aColumns, aC, i), i, aFactor, aScale, aRadius, aCentre));
      }
      if (lPoints.Count > 1)
      {
        g.DrawLines(aPen, lPoints.ToArray());
      }
    }

    private PointF PolarPoint(int aSide, double aIntensity, int aCone, double aFactor, double aScale, float aRadius, PointF aCentre)
    {
      double r = aIntensity * aFactor / aScale * aRadius;
      double lGamma = ivConeAngles[aCone] * DEG_TO_RAD;
      return new PointF(aCentre.X + (float)(aSide * r * Math.Sin(lGamma)), aCentre.Y + (float)(r * Math.Cos(lGamma)));
    }

    /// <summary>
    /// The smallest of 1, 2, 2.5, 5 times a power of ten that is at least aValue.
    /// </summary>
    private static double NiceCeiling(double aValue)
    {
      if (aValue <= 0)
      {
        return 1;
      }
      double lPower = Math.Pow(10, Math.Floor(Math.Log10(aValue)));
      foreach (double lStep in new double[] { 1, 2, 2.5, 5, 10 })
      {
        if (lStep * lPower >= aValue * (1 - 1e-9))
        {
          return lStep * lPower;
        }
      }
      return 10 * lPower;
    }
    #endregion
  }
}
