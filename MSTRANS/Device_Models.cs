/*
 * Lists supported device models; NONE is zero, so it is the default value.
 */
namespace MSTRANS
{
    public enum Device_Models
    {
        NONE,
        THU1102,
        THP1217,
        TDU1218,
        TDU1219,
        MSTRANS,
    }
}
