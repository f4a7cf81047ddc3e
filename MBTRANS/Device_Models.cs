/*
 * Device model choices; NONE is listed first, so it is zero and the default value.
 */
namespace MBTRANS
{
    public enum Device_Models { NONE, MBTRANS };
}
