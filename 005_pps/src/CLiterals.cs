/*
 * Defines integer identifiers as public const int values in one class, so that code names a piece
 * of text by number rather than holding the text itself. C# compiles const values into the code
 * that uses them, so any assembly that reads one of these must be rebuilt after its number
 * changes. The numbers are distinct: 1 to 9, 20 to 23, 30, 40 and 41, 50 and 51, 60 to 62, and
 * then every value from 70 to 304 with no gaps. The file holds no state and runs no code.
 */
namespace pps
{
	#region CLiterals class
	/// <summary>
	/// Contains only constants, with no fields, methods or constructor of its own. Values are read
	/// through the class name, as in CLiterals.STR_1_PB_RESET, and an instance adds nothing to
	/// that.
	/// </summary>
	public class CLiterals
    {
        #region General
        /// <summary>
        /// The first block leaves holes between its runs: 10 to 19, 24 to 29, 31 to 39, 42 to 49,
        /// 52 to 59 and 63 to 69. No constant here uses those numbers, so a value taken from them
        /// cannot clash with an existing name.
        /// </summary>
        public const int STR_1_GB_MARKET_GROUP = 1;
        public const int STR_1_ST_INDOOR = 2;
        public const int STR_1_ST_OUTDOOR = 3;
        public const int STR_1_ST_NROFLUMINAIRES = 4;
        public const int STR_1_GB_FILTER = 5;
        public const int STR_1_ST_HOUSING = 6;
        public const int STR_1_ST_DISTRIBUTOR = 7;
        public const int STR_1_ST_NRXLAMPS = 8;
        public const int STR_1_PB_RESET = 9;
        public const int STR_1_GB_LAMP = 20;
        public const int STR_1_ST_BALLAST = 21;
        public const int STR_1_ST_COLOUR = 22;
        public const int STR_1_ST_FLUX = 23;
        public const int STR_1_GB_PICTURE = 30;
        public const int STR_1_GB_POLAR = 40;
        public const int STR_1_ST_LOR = 41;
        public const int STR_1_GB_SELECTEDLUMINAIRE = 50;
        public const int STR_1_ST_REFERENCENAME = 51;
        public const int STR_1_PB_ADD = 60;
        public const int STR_1_PB_CLOSE = 61;
        public const int STR_1_PB_DETAILS = 62;
        /// <summary>
        /// From 70 onward, each constant in textual order is exactly one more than the one before
        /// it. Reading down the file is therefore the same as reading in numeric order, and the
        /// last line shows the highest value in use.
        /// </summary>
        public const int STR_1_ST_FAMILY_CODE = 70;
        public const int STR_1_ST_FAMILY_NAME = 71;
        public const int STR_1_ST_LUMINAIRE_CATEGORY = 72;
        public const int STR_1_ST_GEAR = 73;
        public const int STR_1_ST_LAMP_TYPE = 74;
        public const int STR_1_ST_LAMP_CATEGORY = 75;
        public const int STR_1_CB_M3D = 76;
        
        /// <summary>
        /// STR_1_ST_LUMINAIRE_SELECTION at 77 is followed by the STR_2 run from 78. STR_1 names
        /// come back later, at 127 to 129, 144, 149 and beyond, so the number after STR_ does not
        /// mark a contiguous range of values.
        /// </summary>
        public const int STR_1_ST_LUMINAIRE_SELECTION = 77;
        public const int STR_2_GB_SELECT_FILE = 78;
        public const int STR_2_ST_FILE = 79;

        /// <summary>
        /// Names that differ only in the number after STR_ are separate constants with separate
        /// values. For example, STR_1_PB_ADD is 60 and STR_2_PB_ADD is 92, and STR_1_GB_POLAR is 40
        /// and STR_2_GB_POLAR is 94.
        /// </summary>
        public const int STR_2_GB_LUMINAIRE = 80;
        public const int STR_2_ST_HOUSING = 81;
        public const int STR_2_ST_OPTICS = 82;
        public const int STR_2_ST_LAMP_NAME = 83;
        public const int STR_2_ST_NUMBER_OF_LAMPS = 84;
        public const int STR_2_ST_BALLAST = 85;
        public const int STR_2_ST_LAMP_COLOUR = 86;
        public const int STR_2_ST_LAMP_FLUX = 87;
        public const int STR_2_ST_ROTATE_CPLANES = 88;
        public const int STR_2_GB_SELECTED_LUMINAIRE = 89;
        public const int STR_2_ST_REFERENCE_NAME = 90;
        public const int STR_2_PB_ABOUT = 91;
        public const int STR_2_PB_ADD = 92;
        public const int STR_2_PB_CLOSE = 93;
        public const int STR_2_GB_POLAR = 94;
        public const int STR_2_ST_LOR = 95;
        public const int STR_2_PB_BROWSE = 96;
        public const int STR_2_ST_LUMEN = 97;
        public const int STR_2_ST_DEGREES = 98;
        public const int STR_2_ST_PARENT_FORM_TEXT = 99;

        /// <summary>
        /// The three STR_3 tab entries take 100 to 102. STR_3 appears again at 144 to 150, with the
        /// disclaimer, contact and terms entries.
        /// </summary>
        public const int STR_3_ST_TAB_DATABASE = 100;
        public const int STR_3_ST_TAB_FILE = 101;
        public const int STR_3_ST_TAB_EXPORT = 102;

        public const int STR_4_GB_CURRENT = 103;
        public const int STR_4_GB_REFERENCE_NAME = 104;
        public const int STR_4_GB_PICTURE = 105;
        public const int STR_4_GB_POLAR = 106;
        public const int STR_4_GB_CONVERT_LUMINAIRE = 107;
        public const int STR_4_GB_OUTPUT_FILE_FORMAT = 108;
        public const int STR_4_GB_IES_FILE_VERSION = 109;
        public const int STR_4_GB_OPTIONS = 110;
        public const int STR_4_GB_OUTPUT_FILE_NAME = 111;
        public const int STR_4_ST_EXTENSION = 112;
        public const int STR_4_GB_OUTPUT_DIRECTORY = 113;
        public const int STR_4_ST_PHILLUM = 114;
        public const int STR_4_ST_EULUMDAT = 115;
        public const int STR_4_ST_IES = 116;
        public const int STR_4_ST_TM14 = 117;
        public const int STR_4_ST_IES_91 = 118;
        public const int STR_4_ST_IES_95 = 119;
        public const int STR_4_ST_ROTATE = 120;
        public const int STR_4_PB_ABOUT = 121;
        public const int STR_4_PB_CONVERT = 122;
        public const int STR_4_PB_CLOSE = 123;
        public const int STR_4_PB_BROWSE = 124;
        public const int STR_4_ST_DEGREES = 125;

        /// <summary>
        /// STR_2_PB_SET has the value 126 and sits after the whole STR_4 block. Values follow
        /// textual order rather than prefix, so search for a group by its name, not by its
        /// position.
        /// </summary>
        public const int STR_2_PB_SET = 126;

        public const int STR_1_PB_ABOUT = 127;
        public const int STR_1_ST_SELECTED_LUMINAIRES = 128;
        public const int STR_1_ST_PREFERRED_COLOUR = 129;

        public const int STR_2_GB_INPUT_DIRECTORY = 130;
        public const int STR_2_ST_FILE_LIST = 131;

        /// <summary>
        /// The STR_6 names appear in three separate runs: 132 to 138, 148 alone, and 174 to 199.
        /// </summary>
        public const int STR_6_PB_OK = 132;
        public const int STR_6_ST_CONVERSION_LOG = 133;
        public const int STR_6_ST_ADD_LOG = 134;
        public const int STR_6_ST_START = 135;
        public const int STR_6_ST_END = 136;
        public const int STR_6_ST_ADD = 137;
        public const int STR_6_ST_CONVERT = 138;

        

        /// <summary>
        /// STR_4_GB_CURRENTS at 139 and STR_4_GB_CURRENT at 103 differ only by a trailing S, yet
        /// each has its own number. Referring to the wrong one compiles without complaint and
        /// simply yields the other value.
        /// </summary>
        public const int STR_4_GB_CURRENTS = 139;
        public const int STR_4_GB_CONVERT_LUMINAIRES = 140;
        public const int STR_4_GB_OUTPUT_FILE_NAMES = 141;
        public const int STR_4_ST_OUTPUT_FILE_NAME_REMARK = 142;
        public const int STR_4_ST_REMARK_FOR_LUMINAIRES_FROM_FILE = 143;

        public const int STR_1_PB_EXPORT = 144;
        public const int STR_2_PB_EXPORT = 145;

        /// <summary>
        /// STR_4_ST_IES_2002 at 146 is far from its neighbours STR_4_ST_IES_91 at 118 and
        /// STR_4_ST_IES_95 at 119. Code that walks these three by adjacent values would miss it.
        /// </summary>
        public const int STR_4_ST_IES_2002 = 146;
        public const int STR_5_ST_MISSING_LUMINAIRE_FIELD = 147;

        public const int STR_6_PB_CANCEL = 148;

        public const int STR_1_PB_LUMINAIRE_LIST = 149;
        public const int STR_1_CB_LUMINAIRE_AS_POINT_SOURCE = 150;

        public const int STR_2_ST_SORT_BY = 151;
        public const int STR_2_ST_SORT_BY_NAME = 152;
        public const int STR_2_ST_SORT_BY_DATE = 153;
        public const int STR_2_ST_SORT_BY_TYPE = 154;
        public const int STR_2_ST_SORT_BY_SIZE = 155;

        public const int STR_4_ST_ROLF = 156;
        public const int STR_4_ST_ULD = 157;

        public const int STR_1_ST_TOTAL_LAMP_FLUX = 158;
        public const int STR_1_ST_SYSTEM_FLUX = 159;
        public const int STR_1_ST_SYSTEM_POWER = 160;

        public const int STR_1_GB_TECHSPEC = 161;
        public const int STR_2_GB_TECHSPEC = 162;

        public const int STR_1_GB_PRODUCT = 163;
        public const int STR_2_GB_PRODUCT = 164;
        public const int STR_3_ST_DISCLAIMER = 165;
        public const int STR_3_ST_CONTACT_US = 166;
        
        
        public const int STR_3_ST_TERMS_OF_USE = 167;
        public const int STR_3_ST_CHOOSE_LUMINAIRE_TYPE = 168;
        public const int STR_3_ST_ZENTEVIK_PRODUCT_SELECTOR = 169;
        
        public const int STR_1_ST_SINGLE = 170 ;
        public const int STR_1_ST_MULTIPLE = 171;
        public const int STR_1_ST_CATALOG = 172;
        public const int STR_1_ST_DATASHEET = 173;

        /// <summary>
        /// A single contiguous STR_6 run covers 174 to 199, twenty-six entries in all.
        /// </summary>
        public const int STR_6_ST_CONTENT_DATASHEET = 174;
        public const int STR_6_ST_INDOOR_LIGHTING = 175;
        public const int STR_6_ST_PRE_DEFINED_TEMPLATES = 176;
        public const int STR_6_ST_GENERAL_UNIFORM_LIGHTING = 177;
        public const int STR_6_ST_ACCENT_LIGHTING_SPOTS = 178;
        public const int STR_6_ST_SEPERATE_TEMPLATES = 179;
        public const int STR_6_ST_POLAR_INTENSITY_DIAGRAM = 180;
        public const int STR_6_ST_CARTESIAN_INTENSITY_DIAGRAM = 181;
        public const int STR_6_ST_UTILISATION_FACTOR_TABLE = 182;
        public const int STR_6_ST_QUANTITY_ESTIMATION_DIAGRAM = 183;
        public const int STR_6_ST_GLARE_LIMITATION_DIAGRAM = 184;
        public const int STR_6_ST_UNIFIED_GLARE_RATING_TABLE = 185;
        public const int STR_6_ST_UNIFIED_GLARE_RATING_DIAGRAM = 186;
        public const int STR_6_ST_BEAM_DIAGRAM = 187;
        public const int STR_6_ST_VISUAL_IMPACT_DIAGRAM = 188;
        public const int STR_6_ST_LUMINANCE_TABLE = 189;
        public const int STR_6_ST_OUTDOOR_LIGHTING = 190;
        public const int STR_6_ST_PEDESTRIAN_LIGHTING = 191;
        public const int STR_6_ST_ROAD_LIGTHING = 192;
        public const int STR_6_ST_FLOOD_LIGHTING = 193;
        public const int STR_6_ST_LIGHT_TRESPASS = 194;
        public const int STR_6_ST_RELATIVE_ISOLUX_DIAGRAM = 195;
        public const int STR_6_ST_ROAD_LIGHTING_SCHEMES = 196;
        public const int STR_6_ST_FLOOD_BEAM_DIAGRAM = 197;
        public const int STR_6_ST_FLOOD_ISOLUX_DIAGRAM = 198;
        public const int STR_6_ST_CREATE_DATASHEET = 199;

        /// <summary>
        /// The STR_7 names start here at 200 to 203, then appear singly at 237 and 273, each time
        /// surrounded by values with other prefixes.
        /// </summary>
        public const int STR_7_ST_FILE = 200;
        public const int STR_7_ST_PRINT_PREVIEW = 201;
        public const int STR_7_ST_PRINT = 202;
        public const int STR_7_ST_PAGE_SETUP = 203;

        public const int STR_1_ST_LBH = 204;
        public const int STR_1_ST_HD = 205;
        public const int STR_1_ST_D = 206;
        public const int STR_1_ST_NO_DIMENSIONS = 207;

        public const int STR_1_PB_RESET_ALL = 208;
        public const int STR_1_ST_DIM_FLUX = 209;
        public const int STR_1_ST_DIM_POWER = 210;
        public const int STR_1_ST_DIM_METER = 211;
        public const int STR_4_ST_MAX = 212;
        public const int STR_1_PB_UPDATE = 213;
        public const int STR_1_ST_DIMENSIONS = 214;

        public const int STR_2_GB_LUMINAIRES = 215;
        public const int STR_2_ST_SELECTED_LUMINAIRES = 216;
        public const int STR_1_LL_MULTI_SELECTION_MODE = 217;
        public const int STR_1_LL_SINGLE_SELECTION_MODE = 218;
        public const int STR_1_ST_PRECENTAGE = 219;
        public const int STR_1_ST_SORT_BY_COLOUR = 220;

        public const int STR_8_ST_BACK = 221;
        public const int STR_8_ST_VISUAL = 222;
        public const int STR_8_ST_SELECTION_MODE = 223;
        public const int STR_8_ST_INDOOR = 224;
        public const int STR_8_ST_OUTDOOR = 225;
        public const int STR_8_ST_HOUSING = 226;
        public const int STR_8_ST_DISTRIBUTOR = 227;
        public const int STR_8_ST_LAMP_SOURCES = 228;
        public const int STR_8_ST_GEAR = 229;
        public const int STR_8_ST_COLOUR = 230;
        public const int STR_8_ST_SYSTEM_FLUX = 231;
        public const int STR_8_ST_SYSTEM_POWER = 232;
        public const int STR_8_ST_SPEC = 233;
        public const int STR_8_ST_PICTURE = 234;
        public const int STR_8_ST_DIMENSIONS = 235;
        public const int STR_8_ST_HOME = 236;
        /// <summary>
        /// STR_7_ST_ZOOM at 237 falls inside the STR_8 run from 221 to 239, so numeric neighbours
        /// need not share a prefix.
        /// </summary>
        public const int STR_7_ST_ZOOM = 237;

        public const int STR_8_PB_ECATALOG = 238;
        public const int STR_8_ST_MULTIPLE_LUMINAIRES_SELECTED = 239;

        public const int STR_9_PB_CLEAR = 240;
        public const int STR_9_PB_OK = 241;
        public const int STR_9_PB_CANCEL = 242;

        public const int STR_9_ST_TEXT_FILTER = 243;
        public const int STR_9_ST_MIN = 244;
        public const int STR_9_ST_MAX = 245;
        public const int STR_9_ST_SORT_AZ = 246;
        public const int STR_9_ST_SORT_ZA = 247;

        /// <summary>
        /// Twenty-three consecutive STR_8 entries occupy 248 to 270.
        /// </summary>
        public const int STR_8_ST_AREA = 248;
        public const int STR_8_ST_BATT = 249;
        public const int STR_8_ST_CLEAN = 250;
        public const int STR_8_ST_DECOR = 251;
        public const int STR_8_ST_DESK = 252;
        public const int STR_8_ST_DOWNL = 253;
        public const int STR_8_ST_FLOOD = 254;
        public const int STR_8_ST_FLOOR = 255;
        public const int STR_8_ST_HLBAY = 256;
        public const int STR_8_ST_IMULTI = 257;
        public const int STR_8_ST_PEDEST = 258;
        public const int STR_8_ST_PROJ = 259;
        public const int STR_8_ST_REC = 260;
        public const int STR_8_ST_ROAD = 261;
        public const int STR_8_ST_SPECP = 262;
        public const int STR_8_ST_SPECPO = 263;
        public const int STR_8_ST_SPORTS = 264;
        public const int STR_8_ST_SURF = 265;
        public const int STR_8_ST_TRUNK = 266;
        public const int STR_8_ST_TUNNEL = 267;
        public const int STR_8_ST_WALL = 268;
        public const int STR_8_ST_WATER = 269;
        public const int STR_8_ST_SUSP = 270;

        /// <summary>
        /// The two entries at 271 and 272 differ only in their _L1 and _L2 suffixes. Each is a
        /// separate number, and a caller reads them one at a time.
        /// </summary>
        public const int STR_1_ST_TOOLTIP_UPDATE_L1 = 271;
        public const int STR_1_ST_TOOLTIP_UPDATE_L2 = 272;
        
        public const int STR_7_ST_PAGE = 273;

        public const int STR_1_PB_INVERT = 274;

        #region database selection, choice regio, language
        /// <summary>
        /// The region opened above covers values 275 to 296. STR_4_ST_LDT_RANGE at 277 sits inside
        /// it even though it carries a different prefix.
        /// </summary>
        public const int STR_1_ST_LOCAL_DB = 275;
        public const int STR_1_ST_REMOTE_DB = 276;
        public const int STR_4_ST_LDT_RANGE = 277;

        public const int STR_10_ST_DISCLAIMER_LINK = 278;
        public const int STR_10_ST_CONTACTUS_LINK = 279;
        public const int STR_10_ST_TERMSOFUSE = 280;
        public const int STR_10_ST_UPDATE_LINK = 281;
        public const int STR_10_ST_PPSURL_LINK = 282;
        /// <summary>
        /// The UK footer has four numbered lines, 283 to 286, followed by its link at 287. The DE
        /// footer has six lines, 288 to 293, followed by its link at 294. Nothing here records
        /// these counts, so code that loops over footer lines has to know each one separately.
        /// </summary>
        public const int STR_10_ST_FOOTER_UK_1 = 283;
        public const int STR_10_ST_FOOTER_UK_2 = 284;
        public const int STR_10_ST_FOOTER_UK_3 = 285;
        public const int STR_10_ST_FOOTER_UK_4 = 286;

        public const int STR_10_ST_FOOTER_UK_LINK = 287;

        public const int STR_10_ST_FOOTER_DE_1 = 288;
        public const int STR_10_ST_FOOTER_DE_2 = 289;
        public const int STR_10_ST_FOOTER_DE_3 = 290;
        public const int STR_10_ST_FOOTER_DE_4 = 291;
        public const int STR_10_ST_FOOTER_DE_5 = 292;
        public const int STR_10_ST_FOOTER_DE_6 = 293;

        public const int STR_10_ST_FOOTER_DE_LINK = 294;

        public const int STR_10_ST_FOOTER_UK_CHANGE = 295;
        public const int STR_10_ST_FOOTER_DE_CHANGE = 296;
        #endregion

        public const int STR_1_ST_INCLUDE = 297;
        public const int STR_1_CB_NON_CLO = 298;
        public const int STR_1_CB_CLO = 299;

        /// <summary>
        /// Unlike most names, STR_5_SWITCH_TO_LOCAL and STR_1_API_URL have no ST, PB, CB, GB or LL
        /// token after the number. They are still plain numbers in the same sequence.
        /// </summary>
        public const int STR_5_SWITCH_TO_LOCAL = 300;

        public const int STR_1_API_URL = 301;
        public const int STR_1_ST_TOOLTIP_CONNECTION = 302;
        public const int STR_1_ST_TOOLTIP_REGION = 303;
        /// <summary>
        /// STR_1_ST_TOOLTIP_LANGUAGE is the highest value, 304. A constant appended after it would
        /// take 305, which keeps the run from 70 free of gaps.
        /// </summary>
        public const int STR_1_ST_TOOLTIP_LANGUAGE = 304;
        #endregion
    }
	#endregion // of class CLiterals
}
