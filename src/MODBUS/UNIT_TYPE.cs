/*
 * Maps unit type names to fixed numeric codes, which are not in declaration order.
 */
using ELVOVIO;

namespace MODBUS
{
    public enum UNIT_TYPE
    {
        NONE = 0,
        ELVOVIO = 33,
        ELVOVIO_II = 1,
        ELVOVIO_NW = 15,
        ELVOVIO_GF = 41,
        AC_PROUP = 34,
        N_TYPE = 51,
        COM = 254,
        NOT_DETECTED = 255
    }
}
