/*
 * Handles the output side of the luminaire store. BitmapData needs SetMaxOutputWidth and
 * SetMaxOutputHeight to have been given positive sizes first. It checks the id, the template
 * number against the fixed template table, both sizes, the presence of an intensity table and the
 * C-gamma system, in that order, and returns the first failing code with apData left null.
 * SetOutputType accepts only bitmaps. SetShowFrame and SetShowTitle store their flag per template
 * on the record, and SetLanguage only checks the code against its list.
 */
using System;
using System.Collections.Generic;
using PDT_COMLib;
using pps;

namespace pdt_com
{
  public partial class PdtComData
  {
    #region Data
    /// <summary>
    /// The diagram templates the screens ask for, with their names. The stand-in draws the polar
    /// intensity diagram (template 11) for each of them.
    /// </summary>
    private static readonly Dictionary<int, string> ivTemplates = new Dictionary<int, string>()
    {
      { 0, "General uniform lighting" },
      { 1, "Road lighting" },
      { 6, "Accent lighting" },
      { 11, "Polar intensity diagram" },
      { 12, "Cartesian intensity diagram" },
      { 13, "Cartesian intensity diagram" },
      { 14, "Utilisation factor table" },
      { 15, "UGR table" },
      { 16, "UGR diagram" },
      { 23, "Quantity estimation diagram" },
      { 26, "Beam diagram" },
      { 27, "Visual impact diagram" },
      { 31, "Relative isolux diagram" },
      { 32, "Road lighting schemes" },
      { 44, "Luminance table" },
      { 49, "Pedestrian lighting" },
      { 50, "Flood beam diagram" },
      { 51, "Flood isolux diagram" },
      { 52, "Flood lighting" },
      { 55, "Light trespass" }
    };

    /// <summary>
    /// The language codes of the user interface, compared without case.
    /// </summary>
    private static readonly string[] ivLanguages =
    {
      "UK", "GB", "NL", "DE", "FR", "IT", "ES", "PT", "FI", "SE", "DK", "NO", "PL", "CZ", "SK",
      "HU", "RO", "RU", "LT", "LV"
    };

    private int ivMaxOutputWidth;
    private int ivMaxOutputHeight;
    #endregion

    private static bool IsTemplate(int aTemplateId)
    {
      return ivTemplates.ContainsKey(aTemplateId);
    }

    #region IOutput
    public int SetMaxOutputWidth(int aWidth)
    {
      if (aWidth <= 0)
      {
        return (int)EPdtErrors.COM_ERR_ILLEGAL_WIDTH;
      }
      ivMaxOutputWidth = aWidth;
      return ERR_OK;
    }

    public int SetMaxOutputHeight(int aHeight)
    {
      if (aHeight <= 0)
      {
        return (int)EPdtErrors.COM_ERR_ILLEGAL_HEIGHT;
      }
      ivMaxOutputHeight = aHeight;
      return ERR_OK;
    }

    /// <summary>
    /// Only bitmaps (PDT_BITMAP) are made.
    /// </summary>
    public int SetOutputType(int aType)
    {
      if (aType != (int)PdtOutputType.PDT_BITMAP)
      {
        return (int)EPdtErrors.COM_ERR_OUTPUT_OUT_OF_RANGE;
      }
      return ERR_OK;
    }

    /// <summary>
    /// The diagram of template aTemplateId as the bytes of a PNG file of the size set before.
    /// </summary>
    public int BitmapData(int aLumId, int aTemplateId, out object apData)
    {
      apData = null;
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && !IsTemplate(aTemplateId))
      {
        lError = (int)EPdtErrors.COM_ERR_ILLEGAL_TEMPLATE_ID;
      }
      if ((lError == ERR_OK) && (ivMaxOutputWidth <= 0))
      {
        lError = (int)EPdtErrors.COM_ERR_DRAW_BMP_NO_WIDTH;
      }
      if ((lError == ERR_OK) && (ivMaxOutputHeight <= 0))
      {
        lError = (int)EPdtErrors.COM_ERR_DRAW_BMP_NO_HEIGHT;
      }
      if ((lError == ERR_OK) && !lRecord.HasTable)
      {
        lError = (int)EPdtErrors.COM_ERR_INTENSITY_TABLE_NOT_DEFINED;
      }
      if ((lError == ERR_OK) && lRecord.IsBBeta)
      {
        lError = (int)EPdtErrors.COM_ERR_MEASUREMENTSYSTEM_NOT_C_GAMMA;
      }
      if (lError == ERR_OK)
      {
        apData = lRecord.PolarDiagram(aTemplateId, ivTemplates[aTemplateId], ivMaxOutputWidth, ivMaxOutputHeight);
      }
      return lError;
    }
    #endregion

    #region IOutput2
    public int SetShowFrame(int aLumId, int aTemplateId, int aShow)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && !IsTemplate(aTemplateId))
      {
        lError = (int)EPdtErrors.COM_ERR_ILLEGAL_TEMPLATE_ID;
      }
      if (lError == ERR_OK)
      {
        lRecord.ShowFrame[aTemplateId] = aShow;
      }
      return lError;
    }

    public int SetShowTitle(int aLumId, int aTemplateId, int aShow)
    {
      CLumRecord lRecord;
      int lError = Find(aLumId, out lRecord);
      if ((lError == ERR_OK) && !IsTemplate(aTemplateId))
      {
        lError = (int)EPdtErrors.COM_ERR_ILLEGAL_TEMPLATE_ID;
      }
      if (lError == ERR_OK)
      {
        lRecord.ShowTitle[aTemplateId] = aShow;
      }
      return lError;
    }
    #endregion

    #region IOutput3
    /// <summary>
    /// Accepts the language codes of the user interface (any case); others, such as "--", give
    /// COM_ERR_ILLEGAL_LANG. The stand-in's diagrams carry no translated text.
    /// </summary>
    public int SetLanguage(string aLanguage)
    {
      string lLanguage = (aLanguage ?? "").Trim().ToUpperInvariant();
      if (Array.IndexOf(ivLanguages, lLanguage) < 0)
      {
        return (int)EPdtErrors.COM_ERR_ILLEGAL_LANG;
      }
      return ERR_OK;
    }
    #endregion
  }
}
