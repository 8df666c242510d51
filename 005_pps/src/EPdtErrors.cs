/*
 * Defines the result codes that calls report. Zero means success and has four names. Every other
 * member is a separate failure code, covering photometric data checks (lamp flux, optical
 * dimensions, symmetry codes, cone and plane angle tables, intensities), template parameters,
 * drawing, picture and export options, colour lists and output limits.
 */
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace pps
{
    public enum EPdtErrors
    {
        /// <summary>
        /// Zero is the only success value, and every failure code below is nonzero. A caller can
        /// therefore tell success from failure by comparing a result with zero or with any alias of
        /// it.
        /// </summary>
        COM_ERR_OK = 0,
        /// <summary>
        /// Other spellings of the success value, used by some callers.
        /// </summary>
        ERR_PDT_OK = COM_ERR_OK,
        /// <summary>
        /// These aliases share the value 0, so ToString on a success result may give any of the
        /// four names. A switch also cannot hold case labels for two of them, because they would be
        /// duplicates.
        /// </summary>
        NoError = COM_ERR_OK,
        EOk = COM_ERR_OK,
        /// <summary>
        /// An implicit value is one more than the member before it. After EOk, which is 0, this
        /// member is 1, the next is 2, and the failure codes keep counting up in declaration order.
        /// </summary>
        COM_ERR_UNKNOWN_ID,
        COM_ERR_LAMP_FLUX_NOT_POSITIVE,
        COM_ERR_OPTICAL_TYPE_OUT_OF_RANGE,
        COM_ERR_NR_OF_LAMPS_NOT_POSITIVE,
        COM_ERR_POINT_HAS_NO_DIMENSIONS,
        COM_ERR_SPHERE_HAS_ONE_DIMENSION,
        COM_ERR_CYLINDER_HAS_TWO_DIMENSIONS,
        COM_ERR_OPTICAL_DIMENSION_NEGATIVE,
        COM_ERR_CORRECTION_FACTOR_NOT_POSITIVE,
        COM_ERR_UNKNOWN_MEASURING_SYSTEM,
        COM_ERR_ILLEGAL_REDEFINITION_OF_MEASURING_SYSTEM,
        COM_ERR_B_ANGLE_OUT_OF_RANGE,
        COM_ERR_TILT_OUT_OF_RANGE,
        COM_ERR_LUMENBASIS_NOT_POSITIVE,
        COM_ERR_UNKNOWN_SYMMETRYCODE_CONES,
        COM_ERR_ILLEGAL_REDEFINITION_OF_SYMM_CODE_CONES,
        COM_ERR_UNKNOWN_SYMMETRYCODE_PLANES,
        COM_ERR_ILLEGAL_REDEFINITION_OF_SYMM_CODE_PLANES,
        COM_ERR_ILLEGAL_NR_OF_CONE_ANGLES,
        COM_ERR_ILLEGAL_NR_OF_PLANE_ANGLES,
        COM_ERR_NR_OF_CONE_ANGLES_ALREADY_DEFINED,
        COM_ERR_NR_OF_PLANE_ANGLES_ALREADY_DEFINED,
        COM_ERR_TOO_MUCH_CONE_ANGLES,
        COM_ERR_NON_INCREASING_CONE_ANGLE,
        COM_ERR_TOO_MUCH_PLANE_ANGLES,
        COM_ERR_NON_INCREASING_PLANE_ANGLE,
        COM_ERR_CONE_ANGLE_INDEX_OUT_OF_RANGE,
        COM_ERR_PLANE_ANGLE_INDEX_OUT_OF_RANGE,
        COM_ERR_INTENSITY_VALUE_NEGATIVE,
        COM_ERR_UNDEFINED_SYMMETRY_CODE_CONES,
        COM_ERR_CONE_ANGLE_INCONSISTENT_WITH_SYMMETRY_CODE,
        COM_ERR_UNDEFINED_SYMMETRY_CODE_PLANES,
        COM_ERR_PLANE_ANGLE_INCONSISTENT_WITH_SYMMETRY_CODE,
        COM_ERR_ILLEGAL_TEMPLATE_ID,
        COM_ERR_TEMPLATE_NOT_YET_IMPLEMENTED,
        COM_ERR_OUTPUT_OUT_OF_RANGE,
        COM_ERR_ILLEGAL_PATH,
        COM_ERR_ILLEGAL_WIDTH,
        COM_ERR_ILLEGAL_HEIGHT,
        COM_ERR_DRAW_FAILED,
        COM_ERR_ILLEGAL_LANG,
        COM_ERR_DRAW_BMP_NO_WIDTH,
        COM_ERR_DRAW_BMP_NO_HEIGHT,
        /// <summary>
        /// Counting on from 1, this member is worth 44.
        /// </summary>
        COM_ERR_DRAW_BMP_NO_FILENAME,
        COM_ERR_DRAW_SCR_NO_DC,
        COM_ERR_INTENSITY_TABLE_NOT_DEFINED,
        COM_ERR_INTENSITY_STRING_NOT_COMPLETE,
        COM_ERR_CONE_ANGLES_STRING_NOT_COMPLETE,
        COM_ERR_CONE_ANGLES_TABLE_NOT_DEFINED,
        COM_ERR_PLANE_ANGLES_STRING_NOT_COMPLETE,
        COM_ERR_PLANE_ANGLES_TABLE_NOT_DEFINED,
        COM_ERR_OPTICAL_TYPE_NOT_DEFINED,
        COM_ERR_TEMPLATE_ILLEGAL_PARAMETER,
        COM_ERR_TEMPLATE_PARAMETER_NOT_SUPPORTED,
        COM_ERR_TEMPLATE_PARAMETER_TYPE_NOT_CORRECT,
        COM_ERR_TEMPLATE_PARAMETER_NOT_SET,
        COM_ERR_TEMPLATE_ILLEGAL_PARAMETER_VALUE,
        COM_ERR_KFACTOR_OUT_OF_RANGE,
        COM_ERR_SURFACE76_IS_NEGATIVE,
        COM_ERR_SURFACE85_IS_NEGATIVE,
        COM_ERR_CIE_CODE_VALUE_OUT_OF_RANGE,
        COM_ERR_CIE_CODE_INDEX_OUT_OF_RANGE,
        COM_ERR_SPACING_HEIGHT_RATIO_IS_NEGATIVE,
        COM_ERR_VISUAL_BEAM_ANGLE_OUT_OF_RANGE,
        COM_ERR_GEOMETRICAL_TYPE_OUT_OF_RANGE,
        COM_ERR_GEOMETRICAL_TYPE_NOT_DEFINED,
        COM_ERR_GEOMETRICAL_DIMENSION_NEGATIVE,
        COM_ERR_LUMINAIRE_WATTAGE_NOT_POSITIVE,
        COM_ERR_ILLEGAL_PICTURE_TYPE,
        COM_ERR_PICTURE_DATA_NOT_RECOGNISED,
        COM_ERR_MEASUREMENTSYSTEM_NOT_C_GAMMA,
        COM_ERR_VALUES_OUT_OF_RANGE,
        COM_ERR_UNKNOWN_EXPORT_FILE_TYPE,
        COM_ERR_UNKNOWN_IES_VERSION,
        COM_ERR_LUMINAIRE_EXPORT_ILLEGAL_PARAMETER_OPTION,
        COM_ERR_LUMINAIRE_EXPORT_ILLEGAL_PARAMETER_VALUE,
        COM_ERR_LUMINAIRE_EXPORT_TYPE_NOT_CORRECT,
        COM_ERR_LUMINAIRE_EXPORT_PARAMETER_NOT_SET,
        COM_ERR_ROTATION_NOT_POSSIBLE,
        COM_ERR_ULD_CREATION_NOT_POSSIBLE,
        COM_ERR_ADD_DUPLICATE_COLOUR,
        COM_ERR_LAMPCOLOURTEMPERATURE_LIST_FULL,
        COM_ERR_LAMPCOLOURTEMPERATURE_NR_NOT_SET,
        COM_ERR_DIALUX_NOT_INSTALLED,
        COM_ERR_SENDING_DATA_TO_DIALUX_FAILED,
        COM_ERR_RETRIEVING_DATA_FROM_DIALUX_FAILED,
        COM_ERR_QUADRANT_OUT_OF_RANGE,
        COM_ERR_NOT_ALLOWED,
        COM_ERR_TARGETCODE_OUT_OF_RANGE,
        COM_ERR_LUMINAIRE_VOLTAGE_NOT_POSITIVE,
        COM_ERR_ILLEGAL_RGB_VALUE,
        COM_ERR_NOT_DEFINED,
        COM_ERR_MAX_ULR_OUT_OF_RANGE,
        /// <summary>
        /// This last member is worth 94. A code appended after it leaves every existing number
        /// alone. A code inserted higher up shifts each later member up by one, which changes the
        /// meaning of any of these values already stored or passed on as an integer.
        /// </summary>
        COM_ERR_MAX_ULOR_OUT_OF_RANGE
    }
}
