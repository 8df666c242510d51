/*
 * Parses a luminaire photometry file in the Eulumdat text layout and copies the parsed values into
 * an ILuminaire object. ReadFromFile reads the header in a fixed order, one value per line, and
 * throws a CLuminaireFileReadException naming the field when a value is bad. It then reads the
 * C-plane, gamma and intensity tables and checks that the planes needed by the declared symmetry
 * are present. CreateLuminaire turns those fields into shapes, lamp and measurement data and an
 * intensity grid, keeping only the planes that the symmetry mode stores. CreateLuminaire must run
 * after a successful ReadFromFile, because the table arrays are null after CleanUp and only
 * ReadFromFile allocates them.
 */
using System;
using System.IO;
using System.Text;
using pps.Exceptions;
using luminaire;

namespace pps
{
   internal class CFileReaderEulumdat : CFileReader
{
	/// <summary>
	/// Header fields hold the values as parsed. CleanUp sets each one back to empty or zero, and
	/// ReadFromFile fills them in file order.
	/// </summary>
	private string ivEUL_FileId ;
	private long ivEUL_LumType ;
	/// <summary>
	/// Symmetry mode, which ReadFromFile limits to 0 through 4. It decides how many intensity
	/// blocks the file stores and which planes CreateLuminaire keeps.
	/// </summary>
	private long ivEUL_Symmetry ;
	/// <summary>
	/// Count of entries in the C-plane angle table, not the count of intensity blocks. Symmetric
	/// files store fewer blocks; see ivEUL_FileCPlanes.
	/// </summary>
	private long ivEUL_NrCPlane ;
	private double ivEUL_DeltaC ;
	private long ivEUL_NrGamma ;
	private double ivEUL_DeltaGamma ;
	private string ivEUL_MeasProt ;
	private string ivEUL_LumName ;
	private string ivEUL_LumNr ;
	private string ivEUL_Filename ;
	private string ivEUL_DatePerson ;
	/// <summary>
	/// Luminaire and luminous-area dimensions. CreateLuminaire divides them by 1000 and picks a
	/// shape from which of length and width are positive.
	/// </summary>
	private double ivEUL_LumLength ;
	private double ivEUL_LumWidth ;
	private double ivEUL_LumHeight ;
	private double ivEUL_OptLength ;
	private double ivEUL_OptWidth ;
	private double ivEUL_OptHeightC0 ;
	private double ivEUL_OptHeightC90 ;
	private double ivEUL_OptHeightC180 ;
	private double ivEUL_OptHeightC270 ;
	private double ivEUL_Phiu ;
	private double ivEUL_LOR ;
	private double ivEUL_ConvFactor ;
	private double ivEUL_TiltAtMeasurement ;
	/// <summary>
	/// Number of lamp-set records. Only the first record is kept in the lamp fields below; the
	/// others are parsed and not stored.
	/// </summary>
	private long ivEUL_NrParts ;
	/// <summary>
	/// May be negative in the file. CreateLuminaire treats a negative count as a marker and
	/// replaces it with its absolute value.
	/// </summary>
	private long ivEUL_NrLamps ;
	private string ivEUL_LampName ;
	private double ivEUL_TotLumFlux ;
	private string ivEUL_LampColor ;
	private string ivEUL_ColorRendering ;
	private double ivEUL_TotLumWatt ;
	/// <summary>
	/// Holds ten entries. The array is allocated once in the constructor, and CleanUp and
	/// ReadFromFile refill it in place.
	/// </summary>
	private double[] ivEUL_DirectRatio ;
	private double[] ivEUL_CPlane ;
	private double[] ivEUL_Gamma ;
	/// <summary>
	/// Intensity values stored block by block: block p holds ivEUL_NrGamma values, so entry (p, g)
	/// sits at p * ivEUL_NrGamma + g.
	/// </summary>
	private double[] ivEUL_ITable ;
	/// <summary>
	/// Number of plane blocks actually present in ITable, derived from the symmetry mode and
	/// ivEUL_NrCPlane.
	/// </summary>
	private long ivEUL_FileCPlanes ;
	/// <summary>
	/// Stays empty unless the file id contains a fixed brand marker; in that case it carries that
	/// marker as the brand name.
	/// </summary>
	private string ivEUL_BrandName ;

	public CFileReaderEulumdat( string aFileName,
										bool 	 aRefNameWithFamily ) : base( aFileName, aRefNameWithFamily )
	{
		// Must be allocated before CleanUp runs, because CleanUp writes all ten entries and would
		// throw on a null array.
		this.ivEUL_DirectRatio = new double[ 10 ] ;
		CleanUp( ) ;
	}

	/// <summary>
	/// Restores every parsed field to its empty state. The three table arrays drop to null, while
	/// the direct-ratio array is kept and zeroed entry by entry.
	/// </summary>
	protected override void CleanUp( )
	{
		this.ivEUL_FileId = "" ;
		this.ivEUL_LumType = 0 ;
		this.ivEUL_Symmetry = 0 ;
		this.ivEUL_NrCPlane = 0 ;
		this.ivEUL_DeltaC = 0 ;
		this.ivEUL_NrGamma = 0 ;
		this.ivEUL_DeltaGamma = 0 ;
		this.ivEUL_MeasProt = "" ;
		this.ivEUL_LumName = "" ;
		this.ivEUL_LumNr = "" ;
		this.ivEUL_Filename = "" ;
		this.ivEUL_DatePerson = "" ;
		this.ivEUL_LumLength = 0 ;
		this.ivEUL_LumWidth = 0 ;
		this.ivEUL_LumHeight = 0 ;
		this.ivEUL_OptLength = 0 ;
		this.ivEUL_OptWidth = 0 ;
		this.ivEUL_OptHeightC0 = 0 ;
		this.ivEUL_OptHeightC90 = 0 ;
		this.ivEUL_OptHeightC180 = 0 ;
		this.ivEUL_OptHeightC270 = 0 ;
		this.ivEUL_Phiu = 0 ;
		this.ivEUL_LOR = 0 ;
		this.ivEUL_ConvFactor = 0 ;
		this.ivEUL_TiltAtMeasurement = 0 ;
		this.ivEUL_NrParts = 0 ;
		this.ivEUL_NrLamps = 0 ;
		this.ivEUL_LampName = "" ;
		this.ivEUL_TotLumFlux = 0 ;
		this.ivEUL_LampColor = "" ;
		this.ivEUL_ColorRendering = "" ;
		this.ivEUL_TotLumWatt = 0 ;
		this.ivEUL_CPlane = null ;
		this.ivEUL_Gamma = null ;
		this.ivEUL_ITable = null ;
		this.ivEUL_DirectRatio[ 0 ] = 0 ;
		this.ivEUL_DirectRatio[ 1 ] = 0 ;
		this.ivEUL_DirectRatio[ 2 ] = 0 ;
		this.ivEUL_DirectRatio[ 3 ] = 0 ;
		this.ivEUL_DirectRatio[ 4 ] = 0 ;
		this.ivEUL_DirectRatio[ 5 ] = 0 ;
		this.ivEUL_DirectRatio[ 6 ] = 0 ;
		this.ivEUL_DirectRatio[ 7 ] = 0 ;
		this.ivEUL_DirectRatio[ 8 ] = 0 ;
		this.ivEUL_DirectRatio[ 9 ] = 0 ;
		this.ivEUL_BrandName = "" ;
	}

	/// <summary>
	/// Decides by file extension alone, ignoring case: .eul and .LDT both match, while .ldtx or a
	/// name with no extension does not. The file contents are not opened.
	/// </summary>
	public bool RecognizeFile( )
	{
		bool lRetValue = false ;
		String FileExt = Path.GetExtension( ivFileName ) ;
		lRetValue = String.Compare( FileExt, ".eul", true ) == 0
				 || String.Compare( FileExt, ".ldt", true ) == 0 ;
		return lRetValue ;
	}

	/// <summary>
	/// Cuts the string to at most aMaxLength characters; a shorter string comes back unchanged.
	/// Example: a 45-character name with limit 30 yields its first 30 characters.
	/// </summary>
	private string Left( string aName, int aMaxLength )
	{
		string FamName;
		if (aName.Length > aMaxLength)
		{
			FamName = aName.Substring( 0, aMaxLength );
		}
		else
		{
			FamName = aName.ToString();
		}
		return FamName ;
	}

	/// <summary>
	/// Adapts the StringBuilder overload to an out string. The out value is set from whatever the
	/// builder holds, even when the read fails.
	/// </summary>
	private bool ReadString( out string aReturnValue )
	{
		bool lRetValue ;
		StringBuilder lString = new StringBuilder( ) ;
		lRetValue = ReadString( lString ) ;
		aReturnValue = lString.ToString( ) ;
		return lRetValue ;
	}

	/// <summary>
	/// Hides the base ReadLong so that each integer field must be followed by an end of line. The
	/// line check runs only after the number itself has parsed.
	/// </summary>
	private bool ReadLong( out long aReturnValue )
	{
		bool lRetValue = base.ReadLong( out aReturnValue );
		if ( lRetValue )
		{
			lRetValue = lRetValue && ReadEol() ;
		}
		return lRetValue ;
	}

	/// <summary>
	/// Applies the same line rule to floating values. Every ReadDouble call in this class resolves
	/// here, including the table loops, so each table value is expected on its own line.
	/// </summary>
	private bool ReadDouble( out double aReturnValue )
	{
		bool lRetValue = base.ReadDouble( out aReturnValue ) ;
		if ( lRetValue )
		{
			lRetValue = lRetValue && ReadEol() ;
		}
		return lRetValue ;
	}

	/// <summary>
	/// Checks whether an angle, taken modulo 360, matches a C-plane entry within the
	/// SLIGHTLY_MORE_THAN_ZERO tolerance. The first loop also folds values at 360 down, so 360 is
	/// tested as 0 and 450 as 90. The search is linear and stops at the first hit. It reads
	/// ivEUL_CPlane, so that table must be read first.
	/// </summary>
	private bool AngleInCPlaneTable( double aAngle )
	{
		bool lRetValue = false ;
		while (aAngle > 360 - CONSTANTS.SLIGHTLY_MORE_THAN_ZERO)
		{
			aAngle -= 360 ;
		}
		while (aAngle < 0)
		{
			aAngle += 360 ;
		}
		for (int lCPlane = 0 ;
				lCPlane < ivEUL_NrCPlane && !lRetValue ;
				lCPlane++)
		{
			lRetValue =    ivEUL_CPlane[lCPlane] > aAngle - CONSTANTS.SLIGHTLY_MORE_THAN_ZERO 
						&& ivEUL_CPlane[lCPlane] < aAngle + CONSTANTS.SLIGHTLY_MORE_THAN_ZERO ;
		}
		return lRetValue ;
	}

	/// <summary> <c>ReadFromFile</c> reads the file content. 
	/// If it fails an exception of the type <c>CLuminaireFileReadException</c> is thrown. 
	/// </summary> 
	///<exception cref="pps.Exceptions.CLuminaireFileReadException"> 
	/// Thrown when file content can't be read
	///</exception> 
	protected override void ReadFromFile( )
	{
		// A single exception variable serves every check. Each throw carries the file name and the
		// field that failed, and nothing after the failing field is read.
		CLuminaireFileReadException lException = null;
		// every table value takes at least one character of the file
		long lFileLength = new FileInfo( this.ivFileName ).Length ;
		if ( !ReadString( out this.ivEUL_FileId ) )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"FileId"} ;
			throw lException ;
		}
		// Case-insensitive substring test on the file id. It sets the brand name that
		// CreateLuminaire later copies into the commercial info.
		if ( this.ivEUL_FileId.ToUpper().Contains( "ZENTEVIK" ) )
		{
			this.ivEUL_BrandName = "ZENTEVIK" ;
		}
		if ( !ReadLong( out this.ivEUL_LumType ) )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"LumType"} ;
			throw lException ;
		}
		// A symmetry value outside 0 to 4 is rejected here, so every later switch on it lands in
		// one of its five cases.
		if (    !ReadLong( out this.ivEUL_Symmetry )
			 || this.ivEUL_Symmetry < 0
			 || this.ivEUL_Symmetry > 4 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"Symmetry"} ;
			throw lException ;
		}
		// Counts larger than the file length in characters are rejected before they can size any
		// array.
		if (    !ReadLong( out this.ivEUL_NrCPlane )
			 || this.ivEUL_NrCPlane < 1
			 || this.ivEUL_NrCPlane > lFileLength )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"NrCPlane"} ;
			throw lException ;
		}
		if (    !ReadDouble( out this.ivEUL_DeltaC )
			 || this.ivEUL_DeltaC < 0
			 || this.ivEUL_DeltaC > 360 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"DeltaC"} ;
			throw lException ;
		}
		if (    !ReadLong( out this.ivEUL_NrGamma )
			 || this.ivEUL_NrGamma < 1
			 || this.ivEUL_NrGamma > lFileLength )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"NrGamma"} ;
			throw lException ;
		}
		if (    !ReadDouble( out this.ivEUL_DeltaGamma )
			 || this.ivEUL_DeltaGamma < 0
			 || this.ivEUL_DeltaGamma > 180 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"DeltaGamma"} ;
			throw lException ;
		}
		if ( !ReadString( out this.ivEUL_MeasProt ) )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"MeasProt"} ;
			throw lException ;
		}
		if ( !ReadString( out this.ivEUL_LumName ) )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"LumName"} ;
			throw lException ;
		}
		if ( !ReadString( out this.ivEUL_LumNr ) )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"LumNr"} ;
			throw lException ;
		}
		if ( !ReadString( out this.ivEUL_Filename ) )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"Filename"} ;
			throw lException ;
		}
		if ( !ReadString( out this.ivEUL_DatePerson ) )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"DatePerson"} ;
			throw lException ;
		}
		// The dimension fields go through the base ReadDoubleOrEmpty with 0 as its second
		// argument, not through the line-checked ReadDouble wrapper. Only negative results are
		// rejected.
		if ( !ReadDoubleOrEmpty( out this.ivEUL_LumLength, 0 )
			 || this.ivEUL_LumLength < 0 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"LumLength"} ;
			throw lException ;
		}
		if ( !ReadDoubleOrEmpty( out this.ivEUL_LumWidth, 0 )
			 || this.ivEUL_LumWidth < 0 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"LumWidth"} ;
			throw lException ;
		}
		if ( !ReadDoubleOrEmpty( out this.ivEUL_LumHeight, 0 )
			 || this.ivEUL_LumHeight < 0 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"LumHeight"} ;
			throw lException ;
		}
		if ( !ReadDoubleOrEmpty( out this.ivEUL_OptLength, 0 )
			 || this.ivEUL_OptLength < 0 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"OptLength"} ;
			throw lException ;
		}
		if ( !ReadDoubleOrEmpty( out this.ivEUL_OptWidth, 0 )
			 || this.ivEUL_OptWidth < 0 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"OptWidth"} ;
			throw lException ;
		}
		if ( !ReadDoubleOrEmpty( out this.ivEUL_OptHeightC0, 0 )
			 || this.ivEUL_OptHeightC0 < 0 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"OptHeightC0"} ;
			throw lException ;
		}
		if ( !ReadDoubleOrEmpty( out this.ivEUL_OptHeightC90, 0 )
			 || this.ivEUL_OptHeightC90 < 0 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"OptHeightC90"} ;
			throw lException ;
		}
		if ( !ReadDoubleOrEmpty( out this.ivEUL_OptHeightC180, 0 )
			 || this.ivEUL_OptHeightC180 < 0 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"OptHeightC180"} ;
			throw lException ;
		}
		if ( !ReadDoubleOrEmpty( out this.ivEUL_OptHeightC270, 0 )
			 || this.ivEUL_OptHeightC270 < 0 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"OptHeightC270"} ;
			throw lException ;
		}
		// Phiu and LOR are read without a range check.
		if ( !ReadDouble( out this.ivEUL_Phiu ) )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"Phiu"} ;
			throw lException ;
		}
		if ( !ReadDouble( out this.ivEUL_LOR ) )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"LOR"} ;
			throw lException ;
		}
		if (    !ReadDouble( out this.ivEUL_ConvFactor )
			 || this.ivEUL_ConvFactor < 0 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"ConvFactor"} ;
			throw lException ;
		}
		// Tilt is limited to the range -180 to 180.
		if (    !ReadDouble( out this.ivEUL_TiltAtMeasurement )
			 || this.ivEUL_TiltAtMeasurement < -180
			 || this.ivEUL_TiltAtMeasurement > 180 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"TiltAtMeasurement"} ;
			throw lException ;
		}
		// At least one part record is required; the lamp fields of the first record follow
		// directly.
		if (    !ReadLong( out this.ivEUL_NrParts )
			 || this.ivEUL_NrParts < 1 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"NrParts"} ;
			throw lException ;
		}
		// Zero is refused because CreateLuminaire divides the total flux by this count. Negative
		// values pass here and are handled there.
		if (    !ReadLong( out this.ivEUL_NrLamps )
			 || this.ivEUL_NrLamps == 0 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"NrLamps"} ;
			throw lException ;
		}
		if ( !ReadString( out this.ivEUL_LampName ) )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"LampName"} ;
			throw lException ;
		}
		// The total must exceed the small tolerance, so a zero or negative flux is rejected.
		if (    !ReadDouble( out this.ivEUL_TotLumFlux )
			 || this.ivEUL_TotLumFlux < CONSTANTS.SLIGHTLY_MORE_THAN_ZERO )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"TotLumFlux"} ;
			throw lException ;
		}
		if ( !ReadString( out this.ivEUL_LampColor ) )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"LampColor"} ;
			throw lException ;
		}
		if ( !ReadString( out this.ivEUL_ColorRendering ) )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"ColorRendering"} ;
			throw lException ;
		}
		if (    !ReadDouble( out this.ivEUL_TotLumWatt )
			 || this.ivEUL_TotLumWatt < 0 )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"TotLumWatt"} ;
			throw lException ;
		}
		// Records for parts 2 onward repeat the six lamp fields. They are parsed only to move the
		// reader forward, and a failure reports the same field names as the first record. With
		// NrParts = 1 the loop body never runs.
		for (int lPart = 2;
				 lPart <= this.ivEUL_NrParts;
				 lPart++)
		{
			long	lLong;
			string	lString;
			double	lDouble;
			string	lString1;
			string	lString2;
			double	lDouble1;

			lString = "";
			lString1 = "";
			lString2 = "";

			if ( !ReadLong( out lLong ) )
			{
				lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
				lException.Parameters = new string[]{this.ivFileName,"NrLamps"} ;
				throw lException ;
			}
			if ( !ReadString( out lString ) )
			{
				lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
				lException.Parameters = new string[]{this.ivFileName,"LampName"} ;
				throw lException ;
			}
			if ( !ReadDouble( out lDouble ) )
			{
				lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
				lException.Parameters = new string[]{this.ivFileName,"TotLumFlux"} ;
				throw lException ;
			}
			if ( !ReadString( out lString1 ) )
			{
				lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
				lException.Parameters = new string[]{this.ivFileName,"LampColor"} ;
				throw lException ;
			}
			if ( !ReadString( out lString2 ) )
			{
				lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
				lException.Parameters = new string[]{this.ivFileName,"ColorRendering"} ;
				throw lException ;
			}
			if ( !ReadDouble( out lDouble1 ) )
			{
				lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
				lException.Parameters = new string[]{this.ivFileName,"TotLumWatt"} ;
				throw lException ;
			}
		}
		// Exactly ten direct-ratio values follow, one per line.
		for (int lDR = 0;
				 lDR < 10;
				 lDR++)
		{
			if ( !ReadDouble( out this.ivEUL_DirectRatio[ lDR ] ) )
			{
				lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
				lException.Parameters = new string[]{this.ivFileName,"DirectRatio"} ;
				throw lException ;
			}
		}
		// Number of plane blocks stored in the intensity table. With 24 C planes, mode 0 stores
		// 24, mode 1 stores 1, modes 2 and 3 store 24 / 2 + 1 = 13, and mode 4 stores 24 / 4 + 1 =
		// 7. Integer division truncates, so 25 planes in mode 4 also give 7.
		switch ( ivEUL_Symmetry ) 
		{
			case 0 :
				this.ivEUL_FileCPlanes = this.ivEUL_NrCPlane;
				break;
			case 1 :
				this.ivEUL_FileCPlanes = 1;
				break;
			case 2 :
				this.ivEUL_FileCPlanes = this.ivEUL_NrCPlane / 2 + 1;
				break;
			case 3 :
				this.ivEUL_FileCPlanes = this.ivEUL_NrCPlane / 2 + 1;
				break;
			case 4 :
				this.ivEUL_FileCPlanes = this.ivEUL_NrCPlane / 4 + 1;
				break;
			default :
				this.ivEUL_FileCPlanes = 1;
				break;
		}
		// Limits the table allocation to the characters left after the angle lists, counting one
		// character per value. Example: 1000 characters, 24 planes and 19 gammas allow (1000 - 24
		// - 19) / 19 = 50 blocks, so 24 blocks in mode 0 pass. The first test keeps the numerator
		// from going negative.
		if (    this.ivEUL_NrCPlane + this.ivEUL_NrGamma > lFileLength
			 || this.ivEUL_FileCPlanes > ( lFileLength - this.ivEUL_NrCPlane - this.ivEUL_NrGamma ) / this.ivEUL_NrGamma )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"ITable"} ;
			throw lException ;
		}
		// The arrays are sized from the counts just checked. ITable holds only the stored blocks,
		// not ivEUL_NrCPlane blocks.
		this.ivEUL_CPlane = new double[ this.ivEUL_NrCPlane ];
		this.ivEUL_Gamma = new double[ this.ivEUL_NrGamma ];
		this.ivEUL_ITable = new double[ this.ivEUL_FileCPlanes * this.ivEUL_NrGamma ];
		for (int lCPlane = 0;
				 lCPlane < this.ivEUL_NrCPlane;
				 lCPlane++)
		{
			// Each plane angle must lie between 0 and 360 inclusive.
			if (    !ReadDouble( out this.ivEUL_CPlane[ lCPlane ] )
				 || this.ivEUL_CPlane[ lCPlane ] < 0
				 || this.ivEUL_CPlane[ lCPlane ] > 360 )
			{
				lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
				lException.Parameters = new string[]{this.ivFileName,"CPlane"} ;
				throw lException ;
			}
		}
		for (int lGamma = 0; lGamma < this.ivEUL_NrGamma; lGamma++)
		{
			// Each gamma angle must lie between 0 and 180 inclusive.
			if (    !ReadDouble( out this.ivEUL_Gamma[ lGamma ] )
				 || this.ivEUL_Gamma[ lGamma ] < 0
				 || this.ivEUL_Gamma[ lGamma ] > 180 )
			{
				lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
				lException.Parameters = new string[]{this.ivFileName,"Gamma"} ;
				throw lException ;
			}
		}
		for (int lITable = 0;
				 lITable < this.ivEUL_FileCPlanes * this.ivEUL_NrGamma;
				 lITable++)
		{
			// Intensities may be zero but not negative. They are read in block order, with gamma
			// varying fastest.
			if (    !ReadDouble( out this.ivEUL_ITable[ lITable ] )
				 || this.ivEUL_ITable[ lITable ] < 0 )
			{
				lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
				lException.Parameters = new string[]{this.ivFileName,"ITable"} ;
				throw lException ;
			}
		}

		//  CPlane table and gamma table more correctness controls 
		if (    this.ivEUL_CPlane[ 0 ] < - CONSTANTS.SLIGHTLY_MORE_THAN_ZERO
			 || this.ivEUL_CPlane[ 0 ] >   CONSTANTS.SLIGHTLY_MORE_THAN_ZERO )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"CPlane"} ;
			throw lException ;
		}
		// C planes must rise strictly, so a duplicate such as two 90 entries is refused. Together
		// with the first entry being 0, this makes the table sorted and free of repeats.
		for (int lCPlane = 1;
				 lCPlane < this.ivEUL_NrCPlane;
				 lCPlane++)
		{
			if ( this.ivEUL_CPlane[ lCPlane ] <= this.ivEUL_CPlane[ lCPlane - 1 ] )
			{
				lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
				lException.Parameters = new string[]{this.ivFileName,"CPlane"} ;
				throw lException ;
			}
		}
		// Each symmetry mode needs certain anchor planes: mode 2 needs 0 and 180, mode 3 needs 90
		// and 270, and mode 4 needs all four. Modes 0 and 1 need none.
		bool ok = false;
		switch ( ivEUL_Symmetry )
		{
			case 0 :
				ok = true;
				break;
			case 1 :
				ok = true;
				break;
			case 2 :
				ok = AngleInCPlaneTable( 0 )
					 && AngleInCPlaneTable( 180 );
				break;
			case 3 :
				ok = AngleInCPlaneTable( 90 )
					 && AngleInCPlaneTable( 270 );
				break;
			case 4 :
				ok =    AngleInCPlaneTable( 0 )
					 && AngleInCPlaneTable( 90 )
					 && AngleInCPlaneTable( 180 )
					 && AngleInCPlaneTable( 270 );
				break;
		}
		if ( !ok )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"CPlane"} ;
			throw lException ;
		}
		// Every plane's mirror images must also be listed. Mode 2 uses 360 - c, so 30 needs 330.
		// Mode 3 uses 540 - c, so 60 gives 480, which folds to 120. Mode 4 needs 180 - c, 180 + c
		// and 360 - c: for 30 that is 150, 210 and 330, and for 210, 180 - 210 = -30 folds to 330.
		for (int lCPlane = 0;
				 lCPlane < this.ivEUL_NrCPlane;
				 lCPlane++)
		{
			ok = false;
			switch ( ivEUL_Symmetry )
			{
				case 0 : 
					ok = true;
					break;
				case 1 :
					ok = true;
					break;
				case 2 :
					ok = AngleInCPlaneTable( (  360 - ivEUL_CPlane[ lCPlane ] ) );
					break;
				case 3 :
					ok = AngleInCPlaneTable( (  540 - ivEUL_CPlane[ lCPlane ] ) );
					break;
				case 4 :
					ok =    AngleInCPlaneTable( (  180 - ivEUL_CPlane[ lCPlane ] ) )
						 && AngleInCPlaneTable( (  180 + ivEUL_CPlane[ lCPlane ] ) )
						 && AngleInCPlaneTable( (  360 - ivEUL_CPlane[ lCPlane ] ) );
					break;
			}
			if ( !ok )
			{
				lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
				lException.Parameters = new string[]{this.ivFileName,"CPlane"} ;
				throw lException ;
			}
		}
		// The gamma table must start at 0 within tolerance and rise strictly, like the C-plane
		// table.
		if (    this.ivEUL_Gamma[ 0 ] < - CONSTANTS.SLIGHTLY_MORE_THAN_ZERO
			 || this.ivEUL_Gamma[ 0 ] >   CONSTANTS.SLIGHTLY_MORE_THAN_ZERO )
		{
			lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
			lException.Parameters = new string[]{this.ivFileName,"Gamma"} ;
			throw lException ;
		}
		for (int lGamma = 1;
				 lGamma < this.ivEUL_NrGamma;
				 lGamma++)
		{
			if ( this.ivEUL_Gamma[ lGamma ] <= this.ivEUL_Gamma[ lGamma - 1 ] )
			{
				lException = new CLuminaireFileReadException( CPPS.ErrStrings[ CErrors.ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD ] ) ;
				lException.Parameters = new string[]{this.ivFileName,"Gamma"} ;
				throw lException ;
			}
		}
	}

	/// <summary>
	/// Builds the luminaire from the parsed fields. It indexes ivEUL_CPlane, ivEUL_Gamma and
	/// ivEUL_ITable without null checks, so it relies on ReadFromFile having succeeded.
	/// </summary>
	protected override void CreateLuminaire( ILuminaire aLuminaire )
	{
		CShape lLumShape = new CShape() ;
		// Length and width both positive give a rectangular shape; only one positive gives a
		// cylinder whose diameter is the larger value; both zero leave the shape unknown. Example:
		// length 300, width 0 and height 50 give a cylinder with diameter 0.3 and height 0.05.
		if (    this.ivEUL_LumLength > 0
			 && this.ivEUL_LumWidth > 0 )
		{
			lLumShape.LumShape = ELumShape.eLSRectangular ;
			lLumShape.Length   = this.ivEUL_LumLength/1000 ;
			lLumShape.Width    = this.ivEUL_LumWidth /1000 ;
			lLumShape.Height   = this.ivEUL_LumHeight/1000 ;
		}
		else if (    this.ivEUL_LumLength > 0
				  || this.ivEUL_LumWidth  > 0 )
		{
			lLumShape.LumShape = ELumShape.eLSCylinder ;
			lLumShape.Diameter = Math.Max( this.ivEUL_LumLength, this.ivEUL_LumWidth ) / 1000 ;
			lLumShape.Height   = this.ivEUL_LumHeight / 1000 ;
		}
		else
		{
			lLumShape.LumShape = ELumShape.eLSUnknown ;
		}
		// The luminous area follows the same rule, and takes its height from the C0 value.
		CShape lOptShape = new CShape() ;
		if (    this.ivEUL_OptLength > 0
			 && this.ivEUL_OptWidth > 0 )
		{
			lOptShape.LumShape = ELumShape.eLSRectangular ;
			lOptShape.Length   = this.ivEUL_OptLength/1000 ;
			lOptShape.Width    = this.ivEUL_OptWidth /1000 ;
			lOptShape.Height   = this.ivEUL_OptHeightC0/1000 ;
		}
		else if (    this.ivEUL_OptLength > 0
				  || this.ivEUL_OptWidth  > 0 )
		{
			lOptShape.LumShape = ELumShape.eLSCylinder ;
			lOptShape.Diameter = Math.Max( this.ivEUL_OptLength, this.ivEUL_OptWidth ) / 1000 ;
			lOptShape.Height   = this.ivEUL_OptHeightC0 / 1000 ;
		}
		else
		{
			lOptShape.LumShape = ELumShape.eLSUnknown ;
		}

		// Maps the file's symmetry mode to the plane symmetry code set below: 0 to 4, 1 to 3, 2 to
		// 1, 3 to 2 and 4 to 5.
		short lSymmCone  = 4;
		switch ( this.ivEUL_Symmetry )
		{
			case 0 :
				lSymmCone  = 4;
				break ;
			case 1 :
				lSymmCone  = 3;
				break ;
			case 2 :
				lSymmCone  = 1;
				break ;
			case 3 :
				lSymmCone  = 2;
				break ;
			case 4 :
				lSymmCone  = 5;
				break ;
		}
		// Number of columns in the output intensity grid. In mode 0, 360 folds to 0, which
		// ReadFromFile requires as the first plane, so the count normally grows by one to hold a
		// closing column. The other modes match ivEUL_FileCPlanes; for example, 24 planes in mode
		// 4 give 7.
		long lPlaneAngles = this.ivEUL_NrCPlane;
		switch ( this.ivEUL_Symmetry )
		{
			case 0 :
				lPlaneAngles = this.ivEUL_NrCPlane;
				if ( AngleInCPlaneTable( 360 ) )
				{
					lPlaneAngles++;
				}
				break;
			case 1 :
				lPlaneAngles = 1;
				break;
			case 2 :
				lPlaneAngles = this.ivEUL_NrCPlane / 2 + 1;
				break;
			case 3 :
				lPlaneAngles = this.ivEUL_NrCPlane / 2 + 1;
				break;
			case 4 :
				lPlaneAngles = this.ivEUL_NrCPlane / 4 + 1;
				break;
		}
		aLuminaire.CommercialInfo.BrandName 		= this.ivEUL_BrandName;
		aLuminaire.Housing.Name 					= Left( this.ivEUL_LumName, 30 ) ;
		// Names longer than 30 characters spill into the optic name. A 45-character name gives a
		// 30-character housing name and a 15-character optic name, and characters past 60 are
		// dropped.
		if ( ivEUL_LumName.Length > 30 )
		{
			aLuminaire.HousingOptic.Name			= Left( this.ivEUL_LumName.Substring( 30 ), 30 ) ;
		}
		else
		{
			aLuminaire.HousingOptic.Name			= "";
		}
		aLuminaire.Housing.GeometricalShape		= lLumShape ;
		aLuminaire.HousingOptic.OpticalShape	= lOptShape ;
		( (CLuminaire)aLuminaire ).SetGeoShapeToOptShapeIfUndef() ;
		// A negative lamp count sets the template code marker and is replaced by its absolute
		// value. Because the field itself is overwritten, a second call on the same parsed data no
		// longer sets the marker.
		if ( this.ivEUL_NrLamps < 0 )
		{
			aLuminaire.CommercialInfo.TemplateCode 	= "Absolute";
			this.ivEUL_NrLamps					= -this.ivEUL_NrLamps;
		}
        aLuminaire.PhotometricProduct.NrOfLamps  = (int)this.ivEUL_NrLamps ;
		aLuminaire.Lamp.Name 						= Left( this.ivEUL_LampName, 30 ) ;
		aLuminaire.Lamp.LampFamilyCode 				= "" ;
        // Flux per lamp: a total of 3000 with a count of -2 in the file becomes 3000 / 2 = 1500.
        // The count cannot be zero, because ReadFromFile refuses it.
        aLuminaire.PhotometricProduct.Flux       = this.ivEUL_TotLumFlux/this.ivEUL_NrLamps ;
		aLuminaire.Lamp.ColourCode 					= Left( this.ivEUL_LampColor, 12 ) ;
        aLuminaire.PhotometricProduct.PowerConsumption = this.ivEUL_TotLumWatt ;
		aLuminaire.Measurement.Code 				= Left( this.ivEUL_MeasProt, 10 ) ;
		// Angles are divided by CONSTANTS.RAD_TO_DEGREE before they are stored, here and in the
		// angle lists below.
		aLuminaire.Measurement.TiltAtMeasurement= this.ivEUL_TiltAtMeasurement / CONSTANTS.RAD_TO_DEGREE;
		aLuminaire.Measurement.LumenBasis		= CONSTANTS.LAMPFLUX_TO_1000;
		aLuminaire.Measurement.System			= EMeasurementSystem.C_GAMMA;	// Eulumdat data are C-gamma only
        aLuminaire.PhotometricProduct.CorrectionFactor = this.ivEUL_ConvFactor ;
		aLuminaire.Measurement.SymmetryCodeCones= 4 ;
		aLuminaire.Measurement.SymmetryCodePlanes = lSymmCone ;
		aLuminaire.GeneralInfo.ShortDescription 	= this.ivEUL_FileId ;
		// The cone list uses every gamma value, while the plane list and the intensity grid are
		// sized by lPlaneAngles rather than by the number of C planes in the file.
		aLuminaire.IntensityTable.ListConeAngles = new CAngles( (int)this.ivEUL_NrGamma );
		aLuminaire.IntensityTable.ListPlaneAngles = new CAngles( (int)lPlaneAngles );
		aLuminaire.IntensityTable.ListIntensityValues = new CIntensityValues( (int)this.ivEUL_NrGamma, (int)lPlaneAngles );

		int lConeAngle;
		int lPlaneAngle;
		for (lConeAngle = 0;
				 lConeAngle < this.ivEUL_NrGamma;
				 lConeAngle++)
		{
			aLuminaire.IntensityTable.ListConeAngles[ lConeAngle ] = this.ivEUL_Gamma[ lConeAngle ] / CONSTANTS.RAD_TO_DEGREE ;
		}
		// Copies only the planes inside the range each mode keeps, with lPlaneAngle as the next
		// free slot. Mode 2 keeps 0 to 180, mode 3 keeps 90 to 270, mode 4 keeps 0 to 90, and mode
		// 1 writes a single 0. With 24 planes at 15-degree steps, mode 2 keeps 13 planes, which
		// matches lPlaneAngles.
		lPlaneAngle = 0 ;
		for (int lCPlane = 0;
				 lCPlane < this.ivEUL_NrCPlane;
				 lCPlane++)
		{
			switch ( ivEUL_Symmetry )
			{
				case 0 : 
					if ( this.ivEUL_CPlane[ lCPlane ] > - CONSTANTS.SLIGHTLY_MORE_THAN_ZERO
					  && this.ivEUL_CPlane[ lCPlane ] < 360 + CONSTANTS.SLIGHTLY_MORE_THAN_ZERO)
					{
						aLuminaire.IntensityTable.ListPlaneAngles[ lPlaneAngle++ ] = this.ivEUL_CPlane[ lCPlane ] / CONSTANTS.RAD_TO_DEGREE ;
					}
					break ;
				case 1 :
					aLuminaire.IntensityTable.ListPlaneAngles[ 0 ] = 0 ;
					break ;
				case 2 :
					if (    this.ivEUL_CPlane[ lCPlane ] > - CONSTANTS.SLIGHTLY_MORE_THAN_ZERO 
						 && this.ivEUL_CPlane[ lCPlane ] < 180 + CONSTANTS.SLIGHTLY_MORE_THAN_ZERO )
					{
						aLuminaire.IntensityTable.ListPlaneAngles[ lPlaneAngle++ ]
							= this.ivEUL_CPlane[ lCPlane ] / CONSTANTS.RAD_TO_DEGREE ;
					}
					break ;
				case 3 :
					if (    this.ivEUL_CPlane[ lCPlane ] > 90 - CONSTANTS.SLIGHTLY_MORE_THAN_ZERO
						 && this.ivEUL_CPlane[ lCPlane ] < 270 + CONSTANTS.SLIGHTLY_MORE_THAN_ZERO )
					{
						aLuminaire.IntensityTable.ListPlaneAngles[ lPlaneAngle++ ]
							= this.ivEUL_CPlane[ lCPlane ] / CONSTANTS.RAD_TO_DEGREE ;
					}
					break ;
				case 4 :
					if (    this.ivEUL_CPlane[ lCPlane ] > - CONSTANTS.SLIGHTLY_MORE_THAN_ZERO
						 && this.ivEUL_CPlane[ lCPlane ] < 90 + CONSTANTS.SLIGHTLY_MORE_THAN_ZERO )
					{
						aLuminaire.IntensityTable.ListPlaneAngles[ lPlaneAngle++ ]
							= this.ivEUL_CPlane[ lCPlane ] / CONSTANTS.RAD_TO_DEGREE ;
					}
					break ;
			}
		}
        // Mode 0 closes the circle: the extra last column gets 360, after the loop has filled the
        // first ivEUL_NrCPlane slots.
        if ( ivEUL_Symmetry == 0 )
        {
            aLuminaire.IntensityTable.ListPlaneAngles[ (int)( lPlaneAngles - 1 ) ] = 360 / CONSTANTS.RAD_TO_DEGREE;
        }
        // Copies each stored block into its column. Mode 3 fills the columns from the end
        // backwards, so file block 0 lands in the last column, which holds the highest kept angle;
        // in a 13-column grid, block 0 goes to column 12.
        for (int lPlane = 0;
				 lPlane < this.ivEUL_FileCPlanes;
				 lPlane++)
		{
			if ( this.ivEUL_Symmetry != 3 )
			{
				lPlaneAngle = lPlane ;
			}
			else
			{
				lPlaneAngle = (int)( lPlaneAngles - 1 - lPlane ) ;
			}
			for (int lConeAngle1 = 0;
					 lConeAngle1 < this.ivEUL_NrGamma;
					 lConeAngle1++)
			{
				// Block-major lookup: with 19 gammas, block 2 and gamma 5 read entry 2 * 19 + 5 =
				// 43.
				double lValue = this.ivEUL_ITable[ lPlane * this.ivEUL_NrGamma + lConeAngle1 ] ;
				aLuminaire.IntensityTable.ListIntensityValues[ lConeAngle1, lPlaneAngle ] = lValue ;
			}
		}
		// The closing 360 column repeats the intensities of block 0.
		if ( ivEUL_Symmetry == 0 )
        {
            for (int lConeAngle1 = 0;
					 lConeAngle1 < ivEUL_NrGamma;
					 lConeAngle1++)
			{
				double lValue = this.ivEUL_ITable[ lConeAngle1 ] ;
				aLuminaire.IntensityTable.ListIntensityValues[ lConeAngle1, (int)( lPlaneAngles - 1 ) ] = lValue ;
			}
		}
		( (CLuminaire)aLuminaire ).EqualizeGammaIs0Or180Values() ;

		// The reference name is built from the housing, lamp, colour and optic names set above,
		// plus family and gear fields not assigned in this method, and the flag passed to the
		// constructor.
		ILuminaireFactory lFactory = new CLuminaireFactory() ;
		aLuminaire.GeneralInfo.ReferenceName = lFactory.CreateLuminaireReferenceName( aLuminaire.CommercialInfo.CatalogFamilyName
																					 , aLuminaire.Housing.Name
                                                                                     , aLuminaire.PhotometricProduct.NrOfLamps
																					 , aLuminaire.Lamp.Name
																					 , aLuminaire.Lamp.ColourCode
                                                                                     , aLuminaire.PhotometricProduct.GearName
																					 , aLuminaire.HousingOptic.Name
																					 , this.ivRefNameWithFamily ) ;
	}
}
}
