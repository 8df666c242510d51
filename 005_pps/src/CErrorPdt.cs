/*
 * Sorts integer result codes from PDT-COM calls into three broad error types, and defines the
 * field codes that luminaire validation reports. GetErrorType is a static lookup with no state: it
 * casts the integer to EPdtErrors and picks a category in a single switch. Callers can therefore
 * react to a category instead of handling each code. Codes the switch does not name land in
 * UNKNOWN, and so do integers that match no EPdtErrors member.
 */
namespace pps
{
    /// <summary>
    /// Has no instance members; everything in it is const or static.
    /// </summary>
    internal class CErrorPdt
    { 
        /// <summary>
        /// Success code of every PDT-COM call (EPdtErrors.COM_ERR_OK).
        /// </summary>
        public const int PDT_NO_ERROR = (int)EPdtErrors.COM_ERR_OK;

        /// <summary>
        /// Field codes CLuminaire.IsValid(out int) reports for the first check that fails, in the
        /// order of its checks. All differ from PDT_NO_ERROR, which means "no field failed".
        /// </summary>
        public const int PDT_INVALID_LUMEN_OUTPUT = 1;
        /// <summary>
        /// Codes 2 to 13 continue the gap-free sequence started by PDT_INVALID_LUMEN_OUTPUT, so a
        /// new field check would take the next unused number, 14.
        /// </summary>
        public const int PDT_INVALID_NUMBER_OF_LAMPS = 2;
        public const int PDT_INVALID_MEASUREMENT_SYSTEM = 3;
        public const int PDT_INVALID_LUMEN_BASIS = 4;
        public const int PDT_INVALID_SYMMETRY_CONE_CODE = 5;
        public const int PDT_INVALID_SYMMETRY_PLANE_CODE = 6;
        public const int PDT_INVALID_PLANE_ANGLE = 7;
        public const int PDT_INVALID_CONE_ANGLE = 8;
        public const int PDT_INVALID_INTENSITY = 9;
        public const int PDT_INVALID_B_ANGLE = 10;
        public const int PDT_INVALID_CORRECTION_FACTOR = 11;
        public const int PDT_INVALID_SECURITY_LEVEL = 12;
        public const int PDT_INVALID_TILT_ANGLE = 13;

        /// <summary>
        /// Returns the category for a PDT-COM result code. Casting an int to an enum never throws
        /// in C#, so any integer is accepted. For example,
        /// GetErrorType((int)EPdtErrors.COM_ERR_TILT_OUT_OF_RANGE) yields SET_UNDEFINED and
        /// GetErrorType(PDT_NO_ERROR) yields NO_ERROR.
        /// </summary>
        public static EPdtErrorTypes GetErrorType(int aPdtError)
        {
            // The initial NO_ERROR is only a placeholder, because every branch of the switch,
            // default included, assigns its own value.
            EPdtErrorTypes lReturnValue = EPdtErrorTypes.NO_ERROR;
            switch((EPdtErrors)aPdtError)
            {
                // Only the success code maps to NO_ERROR.
                case EPdtErrors.COM_ERR_OK:
                    lReturnValue = EPdtErrorTypes.NO_ERROR;
                    break;
                // These codes concern the call and its parameters rather than the luminaire's
                // measured data: template and drawing parameters, picture types, export options,
                // rotation, colour lists, RGB values and data exchange with other programs. They
                // are all reported as UNEXPECTED_ERROR.
                case EPdtErrors.COM_ERR_UNKNOWN_ID:
                case EPdtErrors.COM_ERR_ILLEGAL_TEMPLATE_ID:
                case EPdtErrors.COM_ERR_TEMPLATE_NOT_YET_IMPLEMENTED:
                case EPdtErrors.COM_ERR_OUTPUT_OUT_OF_RANGE:
                case EPdtErrors.COM_ERR_ILLEGAL_PATH:
                case EPdtErrors.COM_ERR_ILLEGAL_WIDTH:
                case EPdtErrors.COM_ERR_ILLEGAL_HEIGHT:
                case EPdtErrors.COM_ERR_DRAW_FAILED:
                case EPdtErrors.COM_ERR_ILLEGAL_LANG:
                case EPdtErrors.COM_ERR_DRAW_BMP_NO_WIDTH:
                case EPdtErrors.COM_ERR_DRAW_BMP_NO_HEIGHT:
                case EPdtErrors.COM_ERR_DRAW_BMP_NO_FILENAME:
                case EPdtErrors.COM_ERR_DRAW_SCR_NO_DC:
                case EPdtErrors.COM_ERR_TEMPLATE_ILLEGAL_PARAMETER:
                case EPdtErrors.COM_ERR_TEMPLATE_PARAMETER_NOT_SUPPORTED:
                case EPdtErrors.COM_ERR_TEMPLATE_PARAMETER_TYPE_NOT_CORRECT:
                case EPdtErrors.COM_ERR_TEMPLATE_PARAMETER_NOT_SET:
                case EPdtErrors.COM_ERR_TEMPLATE_ILLEGAL_PARAMETER_VALUE:
                case EPdtErrors.COM_ERR_CIE_CODE_INDEX_OUT_OF_RANGE:
                case EPdtErrors.COM_ERR_ILLEGAL_PICTURE_TYPE:
                case EPdtErrors.COM_ERR_PICTURE_DATA_NOT_RECOGNISED:
                case EPdtErrors.COM_ERR_MEASUREMENTSYSTEM_NOT_C_GAMMA:
                case EPdtErrors.COM_ERR_UNKNOWN_EXPORT_FILE_TYPE:
                case EPdtErrors.COM_ERR_UNKNOWN_IES_VERSION:
                case EPdtErrors.COM_ERR_LUMINAIRE_EXPORT_ILLEGAL_PARAMETER_OPTION:
                case EPdtErrors.COM_ERR_LUMINAIRE_EXPORT_ILLEGAL_PARAMETER_VALUE:
                case EPdtErrors.COM_ERR_LUMINAIRE_EXPORT_TYPE_NOT_CORRECT:
                case EPdtErrors.COM_ERR_LUMINAIRE_EXPORT_PARAMETER_NOT_SET:
                case EPdtErrors.COM_ERR_ROTATION_NOT_POSSIBLE:
                case EPdtErrors.COM_ERR_ULD_CREATION_NOT_POSSIBLE:
                case EPdtErrors.COM_ERR_ADD_DUPLICATE_COLOUR:
                case EPdtErrors.COM_ERR_LAMPCOLOURTEMPERATURE_LIST_FULL:
                case EPdtErrors.COM_ERR_DIALUX_NOT_INSTALLED:
                case EPdtErrors.COM_ERR_SENDING_DATA_TO_DIALUX_FAILED:
                case EPdtErrors.COM_ERR_RETRIEVING_DATA_FROM_DIALUX_FAILED:
                case EPdtErrors.COM_ERR_QUADRANT_OUT_OF_RANGE:
                case EPdtErrors.COM_ERR_NOT_ALLOWED:
                case EPdtErrors.COM_ERR_TARGETCODE_OUT_OF_RANGE:
                case EPdtErrors.COM_ERR_LUMINAIRE_VOLTAGE_NOT_POSITIVE:
                case EPdtErrors.COM_ERR_ILLEGAL_RGB_VALUE:
                    lReturnValue = EPdtErrorTypes.UNEXPECTED_ERROR;
                    break;
                // These codes concern values in the luminaire's own data set: lamp flux and count,
                // optical and geometrical types and dimensions, and the measuring system. They
                // also cover the symmetry codes, the cone and plane angle tables, intensity
                // values, and derived figures such as the spacing-height ratio and ULOR limits.
                // All of them map to SET_UNDEFINED.
                case EPdtErrors.COM_ERR_LAMP_FLUX_NOT_POSITIVE:
                case EPdtErrors.COM_ERR_OPTICAL_TYPE_OUT_OF_RANGE:
                case EPdtErrors.COM_ERR_NR_OF_LAMPS_NOT_POSITIVE:
                case EPdtErrors.COM_ERR_POINT_HAS_NO_DIMENSIONS:
                case EPdtErrors.COM_ERR_SPHERE_HAS_ONE_DIMENSION:
                case EPdtErrors.COM_ERR_CYLINDER_HAS_TWO_DIMENSIONS:
                case EPdtErrors.COM_ERR_OPTICAL_DIMENSION_NEGATIVE:
                case EPdtErrors.COM_ERR_CORRECTION_FACTOR_NOT_POSITIVE:
                case EPdtErrors.COM_ERR_UNKNOWN_MEASURING_SYSTEM:
                case EPdtErrors.COM_ERR_ILLEGAL_REDEFINITION_OF_MEASURING_SYSTEM:
                case EPdtErrors.COM_ERR_B_ANGLE_OUT_OF_RANGE:
                case EPdtErrors.COM_ERR_TILT_OUT_OF_RANGE:
                case EPdtErrors.COM_ERR_LUMENBASIS_NOT_POSITIVE:
                case EPdtErrors.COM_ERR_UNKNOWN_SYMMETRYCODE_CONES:
                case EPdtErrors.COM_ERR_ILLEGAL_REDEFINITION_OF_SYMM_CODE_CONES:
                case EPdtErrors.COM_ERR_UNKNOWN_SYMMETRYCODE_PLANES:
                case EPdtErrors.COM_ERR_ILLEGAL_REDEFINITION_OF_SYMM_CODE_PLANES:
                case EPdtErrors.COM_ERR_ILLEGAL_NR_OF_CONE_ANGLES:
                case EPdtErrors.COM_ERR_ILLEGAL_NR_OF_PLANE_ANGLES:
                case EPdtErrors.COM_ERR_NR_OF_CONE_ANGLES_ALREADY_DEFINED:
                case EPdtErrors.COM_ERR_NR_OF_PLANE_ANGLES_ALREADY_DEFINED:
                case EPdtErrors.COM_ERR_TOO_MUCH_CONE_ANGLES:
                case EPdtErrors.COM_ERR_NON_INCREASING_CONE_ANGLE:
                case EPdtErrors.COM_ERR_TOO_MUCH_PLANE_ANGLES:
                case EPdtErrors.COM_ERR_NON_INCREASING_PLANE_ANGLE:
                case EPdtErrors.COM_ERR_CONE_ANGLE_INDEX_OUT_OF_RANGE:
                case EPdtErrors.COM_ERR_PLANE_ANGLE_INDEX_OUT_OF_RANGE:
                case EPdtErrors.COM_ERR_INTENSITY_VALUE_NEGATIVE:
                case EPdtErrors.COM_ERR_UNDEFINED_SYMMETRY_CODE_CONES:
                case EPdtErrors.COM_ERR_CONE_ANGLE_INCONSISTENT_WITH_SYMMETRY_CODE:
                case EPdtErrors.COM_ERR_UNDEFINED_SYMMETRY_CODE_PLANES:
                case EPdtErrors.COM_ERR_PLANE_ANGLE_INCONSISTENT_WITH_SYMMETRY_CODE:
                case EPdtErrors.COM_ERR_INTENSITY_TABLE_NOT_DEFINED:
                case EPdtErrors.COM_ERR_INTENSITY_STRING_NOT_COMPLETE:
                case EPdtErrors.COM_ERR_CONE_ANGLES_STRING_NOT_COMPLETE:
                case EPdtErrors.COM_ERR_CONE_ANGLES_TABLE_NOT_DEFINED:
                case EPdtErrors.COM_ERR_PLANE_ANGLES_STRING_NOT_COMPLETE:
                case EPdtErrors.COM_ERR_PLANE_ANGLES_TABLE_NOT_DEFINED:
                case EPdtErrors.COM_ERR_OPTICAL_TYPE_NOT_DEFINED:
                case EPdtErrors.COM_ERR_KFACTOR_OUT_OF_RANGE:
                case EPdtErrors.COM_ERR_SURFACE76_IS_NEGATIVE:
                case EPdtErrors.COM_ERR_SURFACE85_IS_NEGATIVE:
                case EPdtErrors.COM_ERR_CIE_CODE_VALUE_OUT_OF_RANGE:
                case EPdtErrors.COM_ERR_SPACING_HEIGHT_RATIO_IS_NEGATIVE:
                case EPdtErrors.COM_ERR_VISUAL_BEAM_ANGLE_OUT_OF_RANGE:
                case EPdtErrors.COM_ERR_GEOMETRICAL_TYPE_OUT_OF_RANGE:
                case EPdtErrors.COM_ERR_GEOMETRICAL_TYPE_NOT_DEFINED:
                case EPdtErrors.COM_ERR_GEOMETRICAL_DIMENSION_NEGATIVE:
                case EPdtErrors.COM_ERR_LUMINAIRE_WATTAGE_NOT_POSITIVE:
                case EPdtErrors.COM_ERR_VALUES_OUT_OF_RANGE:
                case EPdtErrors.COM_ERR_LAMPCOLOURTEMPERATURE_NR_NOT_SET:
                // COM_ERR_NOT_DEFINED belongs to this data group, so it yields SET_UNDEFINED and
                // not UNKNOWN.
                case EPdtErrors.COM_ERR_NOT_DEFINED:
                case EPdtErrors.COM_ERR_MAX_ULR_OUT_OF_RANGE:
                case EPdtErrors.COM_ERR_MAX_ULOR_OUT_OF_RANGE:
                    lReturnValue = EPdtErrorTypes.SET_UNDEFINED;
                    break;

                // Reached by any EPdtErrors member not listed above and by integers outside the
                // enum. A new PDT-COM code must be added to one of the groups, or it is reported
                // as UNKNOWN.
                default:
                    lReturnValue = EPdtErrorTypes.UNKNOWN;
                    break;
            }
            return lReturnValue;
        } 
    }
}
