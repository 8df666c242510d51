namespace luminaire
{
  /// <summary>
  /// List of angles in radians.
  /// </summary>
  public interface IAngles
  {
    double this[int i] { get; set; }
    int Length();
    void Copy(IAngles aAngles);
  }

  /// <summary>
  /// List of angles in radians with a fixed length; Copy takes over the length of its source.
  /// </summary>
  public class CAngles : IAngles
  {
    private double[] ivAngles;

    public CAngles(int aNrOfAngles)
    {
      ivAngles = new double[aNrOfAngles];
    }

    public double this[int i]
    {
      get { return ivAngles[i]; }
      set { ivAngles[i] = value; }
    }

    public int Length()
    {
      return ivAngles.Length;
    }

    /// <summary>
    /// Resizes this list to the length of aAngles and copies its values.
    /// </summary>
    public void Copy(IAngles aAngles)
    {
      double[] lAngles = new double[aAngles.Length()];
      for (int i = 0; i < lAngles.Length; i++)
      {
        lAngles[i] = aAngles[i];
      }
      ivAngles = lAngles;
    }
  }

  /// <summary>
  /// Table of intensity values, indexed [cone, plane].
  /// </summary>
  public interface IIntensityValues
  {
    double this[int aCone, int aPlane] { get; set; }
    int SizeCone { get; }
    int SizePlane { get; }
    void Copy(IIntensityValues aIntensityValues);
  }

  /// <summary>
  /// Table of intensity values, indexed [cone, plane]; Copy takes over the size of its source.
  /// </summary>
  public class CIntensityValues : IIntensityValues
  {
    private double[,] ivValues;

    public CIntensityValues(int aNrOfConeAngles, int aNrOfPlaneAngles)
    {
      ivValues = new double[aNrOfConeAngles, aNrOfPlaneAngles];
    }

    public double this[int aCone, int aPlane]
    {
      get { return ivValues[aCone, aPlane]; }
      set { ivValues[aCone, aPlane] = value; }
    }

    /// <summary>Number of cone angles (first index).</summary>
    public int SizeCone
    {
      get { return ivValues.GetLength(0); }
    }

    /// <summary>Number of plane angles (second index).</summary>
    public int SizePlane
    {
      get { return ivValues.GetLength(1); }
    }

    /// <summary>
    /// Resizes this table to the size of aIntensityValues and copies its values.
    /// </summary>
    public void Copy(IIntensityValues aIntensityValues)
    {
      double[,] lValues = new double[aIntensityValues.SizeCone, aIntensityValues.SizePlane];
      for (int i = 0; i < lValues.GetLength(0); i++)
      {
        for (int j = 0; j < lValues.GetLength(1); j++)
        {
          lValues[i, j] = aIntensityValues[i, j];
        }
      }
      ivValues = lValues;
    }
  }

  /// <summary>
  /// Light distribution: cone angles, plane angles and the intensities at each pair.
  /// </summary>
  public interface IIntensityTable
  {
    int NrOfConeAngles { get; }
    int NrOfPlaneAngles { get; }
    IAngles ListConeAngles { get; set; }
    IAngles ListPlaneAngles { get; set; }
    IIntensityValues ListIntensityValues { get; set; }
    void NewIntensityTable(int aNrOfConeAngles, int aNrOfPlaneAngles);
    void Copy(IIntensityTable aIntensityTable);
  }

  /// <summary>
  /// Light distribution. The numbers of angles are the lengths of the angle lists; a new table is
  /// empty.
  /// </summary>
  public class CIntensityTable : IIntensityTable
  {
    private IAngles ivListConeAngles = new CAngles(0);
    private IAngles ivListPlaneAngles = new CAngles(0);
    private IIntensityValues ivListIntensityValues = new CIntensityValues(0, 0);

    /// <summary>
    /// Replaces the three lists with new ones of the given sizes, all values 0.
    /// </summary>
    public void NewIntensityTable(int aNrOfConeAngles, int aNrOfPlaneAngles)
    {
      ivListConeAngles = new CAngles(aNrOfConeAngles);
      ivListPlaneAngles = new CAngles(aNrOfPlaneAngles);
      ivListIntensityValues = new CIntensityValues(aNrOfConeAngles, aNrOfPlaneAngles);
    }

    /// <summary>
    /// Copies the three lists of aIntensityTable into new lists of its own.
    /// </summary>
    public void Copy(IIntensityTable aIntensityTable)
    {
      CAngles lConeAngles = new CAngles(0);
      lConeAngles.Copy(aIntensityTable.ListConeAngles);
      CAngles lPlaneAngles = new CAngles(0);
      lPlaneAngles.Copy(aIntensityTable.ListPlaneAngles);
      CIntensityValues lIntensityValues = new CIntensityValues(0, 0);
      lIntensityValues.Copy(aIntensityTable.ListIntensityValues);
      ivListConeAngles = lConeAngles;
      ivListPlaneAngles = lPlaneAngles;
      ivListIntensityValues = lIntensityValues;
    }

    #region Properties
    public int NrOfConeAngles
    {
      get { return ivListConeAngles.Length(); }
    }

    public int NrOfPlaneAngles
    {
      get { return ivListPlaneAngles.Length(); }
    }

    public IAngles ListConeAngles { get { return ivListConeAngles; } set { ivListConeAngles = value; } }
    public IAngles ListPlaneAngles { get { return ivListPlaneAngles; } set { ivListPlaneAngles = value; } }
    public IIntensityValues ListIntensityValues { get { return ivListIntensityValues; } set { ivListIntensityValues = value; } }
    #endregion
  }
}
