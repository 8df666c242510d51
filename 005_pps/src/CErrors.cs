/*
 * Collects the application's numeric error codes as integer constants with no behaviour. The digit
 * after ERR_ groups the codes by kind, but the values are handed out in one running sequence. From
 * 106 on, codes of different groups interleave, and the values 22 and 24 to 80 are unused. Every
 * constant has a distinct value, and ERR_1_NO_ERROR is zero.
 */
namespace pps
{
    public class CErrors
    {
        public const int ERR_1_NO_ERROR = 0;
        public const int ERR_1_DATABASE_READ_ERROR = 1;
        public const int ERR_1_DATABASE_OPEN_ERROR = 2;
        public const int ERR_1_DATABASE_LANGUAGE_ERROR = 3;
        public const int ERR_1_DATABASE_PROCESS_CRITERIA_ERROR = 4;
        public const int ERR_1_DATABASE_SELECT_COUNT_ERROR = 5;
        public const int ERR_1_DATABASE_FILL_ERROR = 6;
        public const int ERR_1_DATABASE_FILLLB_ERROR = 7;
        public const int ERR_1_DATABASE_READ_LUMINAIRE_ERROR = 8;
        public const int ERR_1_SELECTION_NO_SELECTION = 9;
        public const int ERR_1_SELECTION_NO_SELECTION_VALUE = 10;
        public const int ERR_1_DATABASE_BRAND_LOGO_ERROR = 11;
        public const int ERR_1_DATABASE_PICTURE_ERROR = 12;
        public const int ERR_1_LUMINAIRE_DUPLICATION_ERROR = 13;
        public const int ERR_1_LASTSETTINGS_ACCESS_ERROR = 14;
        public const int ERR_1_DATABASE_GENERAL_ERROR = 15;
        public const int ERR_1_LANGSTRING_LOCATION_ERROR = 16;
        public const int ERR_1_DATABASE_NOT_FOUND = 17;
        public const int ERR_1_DATABASE_VERSION_ERROR = 18;
        public const int ERR_1_VERSION_NOT_ACCEPTED = 19;
        public const int ERR_1_PDT_COMPONENT_NOT_FOUND = 20;
        public const int ERR_1_CREATION_DATE_ERROR = 21;

        /// <summary>
        /// Value 22 is not assigned, and after this code the sequence jumps straight to 81.
        /// </summary>
        public const int ERR_2_TXTS_TXTF_ERROR = 23;
        public const int ERR_2_INVALID_VALUE_FOR_IES_FIELD = 81;
        public const int ERR_2_B_BETA_NOT_SUPPORTED = 82;
        public const int ERR_2_INVALID_VALUE_FOR_EULUMDAT_FIELD = 83;
        public const int ERR_2_INVALID_VALUE_FOR_TM14_FIELD = 84;
        public const int ERR_2_INVALID_VALUE_FOR_PHILLUM_FIELD = 85;
        public const int ERR_2_KEY_NOT_FOUND_IN_PHILLUM_FILE = 86;
        public const int ERR_2_INVALID_INPUT = 87;
        /// <summary>
        /// ERR_2_STR_* codes 88 to 96 follow the fields of a luminaire description in order:
        /// housing, optics, lamp name, lamp count, ballast, lamp colour, lamp flux, C-plane
        /// rotation and reference name.
        /// </summary>
        public const int ERR_2_STR_HOUSING = 88;
        public const int ERR_2_STR_OPTICS = 89;
        public const int ERR_2_STR_LAMP_NAME = 90;
        public const int ERR_2_STR_NUMBER_OF_LAMPS = 91;
        public const int ERR_2_STR_BALLAST = 92;
        public const int ERR_2_STR_LAMP_COLOUR = 93;
        public const int ERR_2_STR_LAMP_FLUX = 94;
        public const int ERR_2_STR_ROTATE_CPLANES = 95;
        public const int ERR_2_STR_REFERENCE_NAME = 96;
        public const int ERR_2_CHANGE_LUMINAIRE_ERROR = 97;
        public const int ERR_2_GENERAL_READ_ERROR = 98;
        public const int ERR_2_ERROR = 99;

        public const int ERR_3_OUTPUT_FOLDER_ERROR = 100;
        public const int ERR_3_FILE_NAME_ERROR = 101;
        public const int ERR_3_WRITE_ERROR = 102;
        public const int ERR_3_PDTCOM_ERROR = 103;
        public const int ERR_3_EXTENSION_ERROR = 104;
        public const int ERR_3_ROTATION_ERROR = 105;

        /// <summary>
        /// From here on, the prefix digit no longer follows the value order. A new code of any
        /// group takes the next free number, which after 132 is 133.
        /// </summary>
        public const int ERR_5_MESSAGEBOX_CAPTION = 106;
        public const int ERR_2_REQUIRED_LABEL_MISSING_IES2002 = 107;

        public const int ERR_6_NO_ROTATE = 108;
        public const int ERR_4_NO_FLUX_GIVEN = 109;
        public const int ERR_1_PDF_FILE_OPEN_ERROR = 110;
        public const int ERR_3_MULTI_LUMINAIRE_DUPLICATION_ERROR = 111;
        public const int ERR_1_KEY_FILE_IS_INCORRECT = 112;
        public const int ERR_1_KEY_FILE_IS_OUT_OF_DATE = 113;
        public const int ERR_1_KEY_FILE_IS_ALMOST_OUT_OF_DATE = 114;
        public const int ERR_4_LUMINAIRE_EXPORT_NOT_ALLOWED = 115;

        /// <summary>
        /// Followed by one string code for each field that luminaire validation can reject.
        /// </summary>
        public const int ERR_5_LUMINAIRE_VALIDATION_ERROR = 116; 
        /// <summary>
        /// ERR_5_STR_* codes 117 to 127 run in the same order as CErrorPdt's PDT_INVALID_* codes 3
        /// to 13, each 114 above its field code. PDT_INVALID_MEASUREMENT_SYSTEM 3 matches 117 by
        /// position, and PDT_INVALID_TILT_ANGLE 13 matches 127. Field codes 1 and 2, lumen output
        /// and lamp count, have no ERR_5 entry.
        /// </summary>
        public const int ERR_5_STR_MEASUREMENT_SYSTEM = 117;
        public const int ERR_5_STR_LUMEN_BASIS= 118;
        public const int ERR_5_STR_SYMMETRY_CODE_CONES= 119;
        public const int ERR_5_STR_SYMMETRY_CODE_PLANES= 120;
        public const int ERR_5_STR_PLANE_ANGLES= 121;
        public const int ERR_5_STR_CONE_ANGLES= 122;
        public const int ERR_5_STR_INTENSITY_VALUES= 123;
        public const int ERR_5_STR_B_ANGLE= 124;
        public const int ERR_5_STR_CORRECTION_FACTOR= 125;
        public const int ERR_5_STR_SECURITY_LEVEL= 126;
        public const int ERR_5_STR_TILT_AT_MEASUREMENT= 127;
        
        public const int ERR_1_CLIENT_NOT_COMPATIBLE = 128;

        public const int ERR_3_NO_MAX_FILE = 129;

        public const int ERR_4_NOT_CONTINUUS = 130;
        public const int ERR_4_NOT_UNIQUE = 131;
        public const int ERR_5_INTERNET_COMMUNICATION_ERROR = 132;
    }
}
