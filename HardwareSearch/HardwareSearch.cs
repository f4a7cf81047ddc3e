using System.IO.Ports;

namespace HardwareSearch
{
    public enum HW_RET
    {
        TDU1218,
        TDU1219,
        SARC,
        NOT_FOUND
    }

    /// <summary>
    /// Lists the serial ports where a board may answer; the caller probes each one
    /// </summary>
    public class HardwareSearch
    {
        public HW_RET GetTDU_serialPortName(ref string[] ports)
        {
            return GetSerialPortNames(ref ports);
        }

        public HW_RET GetSARC_serialPortName(ref string[] ports)
        {
            return GetSerialPortNames(ref ports);
        }

        /// <summary>
        /// Any serial port present yields SARC and no ports yield NOT_FOUND, whichever public
        /// method is called. The ports themselves are not probed here.
        /// </summary>
        private HW_RET GetSerialPortNames(ref string[] ports)
        {
            ports = SerialPort.GetPortNames();
            return ports.Length > 0 ? HW_RET.SARC : HW_RET.NOT_FOUND;
        }
    }
}
