using System;
using System.Collections.Generic;

namespace luminaire
{
  /// <summary>
  /// One colour temperature of a lamp with its flux and power corrections.
  /// </summary>
  public interface ILampColourTemperature
  {
    int ColourTemperature { get; set; }
    double CorrectionPhi { get; set; }
    double CorrectionPower { get; set; }
  }

  /// <summary>
  /// One colour temperature of a lamp; sorts by CorrectionPhi from highest to lowest, like
  /// pps.CLampColourTemperature2, and compares with any ILampColourTemperature. Unset values are -1.
  /// </summary>
  public class CLampColourTemperature : ILampColourTemperature, IComparable
  {
    private int ivColourTemperature = -1;
    private double ivCorrectionPhi = -1;
    private double ivCorrectionPower = -1;

    /// <summary>
    /// Copies the three values of aLampColourTemperature.
    /// </summary>
    public void Copy(ILampColourTemperature aLampColourTemperature)
    {
      ColourTemperature = aLampColourTemperature.ColourTemperature;
      CorrectionPhi = aLampColourTemperature.CorrectionPhi;
      CorrectionPower = aLampColourTemperature.CorrectionPower;
    }

    /// <summary>
    /// Orders by CorrectionPhi from highest to lowest.
    /// </summary>
    public int CompareTo(object aOtherLampColourTemperature)
    {
      double lSortOrder = ((ILampColourTemperature)aOtherLampColourTemperature).CorrectionPhi - ivCorrectionPhi;
      if (lSortOrder < 0)
        return -1;
      if (lSortOrder > 0)
        return 1;
      return 0;
    }

    #region Properties
    public int ColourTemperature { get { return ivColourTemperature; } set { ivColourTemperature = value; } }
    public double CorrectionPhi { get { return ivCorrectionPhi; } set { ivCorrectionPhi = value; } }
    public double CorrectionPower { get { return ivCorrectionPower; } set { ivCorrectionPower = value; } }
    #endregion
  }

  /// <summary>
  /// Lamp of a luminaire.
  /// </summary>
  public interface ILamp
  {
    string Name { get; set; }
    string LampFamilyCode { get; set; }
    string CategoryCode { get; set; }
    string CategoryName { get; set; }
    string ColourCode { get; set; }
    List<ILampColourTemperature> ColourTemperatureTable { get; }
    void Copy(ILamp aLamp);
  }

  /// <summary>
  /// Lamp of a luminaire; the colour temperature table starts empty.
  /// </summary>
  public class CLamp : ILamp
  {
    private string ivName = "";
    private string ivLampFamilyCode = "";
    private string ivCategoryCode = "";
    private string ivCategoryName = "";
    private string ivColourCode = "";
    private List<ILampColourTemperature> ivColourTemperatureTable = new List<ILampColourTemperature>();

    /// <summary>
    /// Copies every value of aLamp; the colour temperature table gets copies of its entries.
    /// </summary>
    public void Copy(ILamp aLamp)
    {
      Name = aLamp.Name;
      LampFamilyCode = aLamp.LampFamilyCode;
      CategoryCode = aLamp.CategoryCode;
      CategoryName = aLamp.CategoryName;
      ColourCode = aLamp.ColourCode;
      List<ILampColourTemperature> lTable = new List<ILampColourTemperature>();
      foreach (ILampColourTemperature lEntry in aLamp.ColourTemperatureTable)
      {
        CLampColourTemperature lCopy = new CLampColourTemperature();
        lCopy.Copy(lEntry);
        lTable.Add(lCopy);
      }
      ivColourTemperatureTable = lTable;
    }

    #region Properties
    public string Name { get { return ivName; } set { ivName = value; } }
    public string LampFamilyCode { get { return ivLampFamilyCode; } set { ivLampFamilyCode = value; } }
    public string CategoryCode { get { return ivCategoryCode; } set { ivCategoryCode = value; } }
    public string CategoryName { get { return ivCategoryName; } set { ivCategoryName = value; } }
    public string ColourCode { get { return ivColourCode; } set { ivColourCode = value; } }
    public List<ILampColourTemperature> ColourTemperatureTable { get { return ivColourTemperatureTable; } }
    #endregion
  }
}
