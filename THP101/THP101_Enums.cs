/*
 * Declares the enumerations in the THP101 namespace for device models, function results, sensor
 * families and types, and wire counts.
 */
using My_Serial_Port;
using MSTRANS;
using ReportPDF;
using System.Windows;
using System.Xml.Serialization;

namespace THP101
{
    public enum Device_Models { NONE = 0, THU1102 = 1, THP1217 = 2, TDU1218 = 3, TDU1219 = 4, THT1216 = 5, THP101 = 6 };
    /// <summary>
    /// NO_ERROR is 2, so a zero value means COMM_ERROR rather than success.
    /// </summary>
    public enum Func_Return { COMM_ERROR = 0, DEVICE_NOT_FOUND = 1, NO_ERROR = 2, EXCEPTION = 3, DEVICE_FOUND = 4, FILE_NOT_SAVED = 5, FILE_SAVED = 6, FILE_OPENED = 7, FILE_NOT_OPEN = 8, MODEL_NOT_SUPPORTED = 9 };
    /// <summary>
    /// NONE is 1 here, so default(Sensor_Family) is RTD.
    /// </summary>
    public enum Sensor_Family { RTD = 0, NONE = 1 };
    public enum Sensor_Types { NONE = 0, PT100 = 1 };
    public enum Number_Wires { TWO_WIRES = 0, THREE_WIRES = 1, FOUR_WIRES = 2 };
}
