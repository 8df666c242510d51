/*
 * Result codes: zero means no error, the rest name failure kinds.
 */
namespace pps
{
    public enum EPdtErrorTypes
    {
        NO_ERROR = 0,
        SET_UNDEFINED = 1,
        UNEXPECTED_ERROR = 2,
        UNKNOWN = 3
    }
}
