/*
 * Result codes for device and file operations; COMM_ERROR is zero, so it is the default.
 */
namespace MSTRANS
{
    public enum Func_Return
    {
        COMM_ERROR,
        DEVICE_NOT_FOUND,
        NO_ERROR,
        EXCEPTION,
        DEVICE_FOUND,
        FILE_NOT_SAVED,
        FILE_SAVED,
        FILE_OPENED,
        FILE_NOT_OPEN,
        MODEL_NOT_SUPPORTED
    }
}
