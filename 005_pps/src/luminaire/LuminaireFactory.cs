using System.Collections.Generic;

namespace luminaire
{
  /// <summary>
  /// Builds names for luminaires.
  /// </summary>
  public interface ILuminaireFactory
  {
    string CreateLuminaireReferenceName(string aFamilyName, string aHousingName, int aNrOfLamps,
                                        string aLampName, string aColourCode, string aGearName,
                                        string aOpticName, bool aWithFamily);
  }

  /// <summary>
  /// Builds names for luminaires.
  /// </summary>
  public class CLuminaireFactory : ILuminaireFactory
  {
    /// <summary>
    /// Joins the parts with blanks, leaving out empty ones: family (only when aWithFamily),
    /// housing, "count X lamp" (only the lamp when the count is below 1), colour, gear, optic.
    /// Example: "TBS460 2 X TL5-14W 840 HFP C6".
    /// </summary>
    public string CreateLuminaireReferenceName(string aFamilyName, string aHousingName, int aNrOfLamps,
                                               string aLampName, string aColourCode, string aGearName,
                                               string aOpticName, bool aWithFamily)
    {
      List<string> lParts = new List<string>();
      if (aWithFamily)
      {
        AddPart(lParts, aFamilyName);
      }
      AddPart(lParts, aHousingName);
      if ((aNrOfLamps > 0) && (aLampName != null) && (aLampName.Trim() != ""))
      {
        AddPart(lParts, aNrOfLamps + " X " + aLampName.Trim());
      }
      else
      {
        AddPart(lParts, aLampName);
      }
      AddPart(lParts, aColourCode);
      AddPart(lParts, aGearName);
      AddPart(lParts, aOpticName);
      return string.Join(" ", lParts);
    }

    /// <summary>
    /// Adds aPart, trimmed, unless it is null or blank.
    /// </summary>
    private void AddPart(List<string> aParts, string aPart)
    {
      if ((aPart != null) && (aPart.Trim() != ""))
      {
        aParts.Add(aPart.Trim());
      }
    }
  }
}
