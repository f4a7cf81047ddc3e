/*
 * Checks MBTRANSFunctions file handling and language choice without any serial line. A saved
 * configuration and its Modbus bus settings must open unchanged, and a file naming another model
 * must be refused. The chosen language must also carry over to a new instance. The language test
 * changes a setting that every test shares, so it restores English in a finally block, and the
 * assembly-wide disabled parallelization keeps other tests from reading the setting in between.
 */
using System.IO;
using MBTRANS;
using Xunit;

namespace IXSAVIOSenseConfigurator.Tests
{
    public class MBTRANSTests
    {
        [Fact]
        public void Saved_configuration_opens_with_the_same_values()
        {
            MBTRANSFunctions functions = new MBTRANSFunctions();
            MBTRANSFunctions.Transmitter_struct saved = new MBTRANSFunctions.Transmitter_struct
            {
                String_ID = "MB1234", Sensor_Model = "SR05", MinimumSensorVal = -20, MaximumSensorVal = 1600,
                SensorSensivity = 8.5f, Modbus_ID = 17, Modbus_Baudrate = 19200, Modbus_Parity = 2, Configuration = true
            };
            MBTRANSFunctions.Modbus_Serial_Conf bus = new MBTRANSFunctions.Modbus_Serial_Conf { ComPort = "COM3", Baudrate = "9600", Parity = "None", RefreshTime = 1000, NodeIndex = 17 };
            // Path.GetTempFileName creates an empty file with a unique name, which
            // Save_Configuration then fills.
            string file = Path.GetTempFileName();

            Assert.Equal(Func_Return.FILE_SAVED, functions.Save_Configuration(saved, bus, file, Device_Models.MBTRANS));
            MBTRANSFunctions.Transmitter_struct opened = new MBTRANSFunctions.Transmitter_struct();
            MBTRANSFunctions.Modbus_Serial_Conf openedBus = new MBTRANSFunctions.Modbus_Serial_Conf();
            Assert.Equal(Func_Return.FILE_OPENED, functions.Open_Configuration(ref opened, ref openedBus, file, Device_Models.MBTRANS));

            // Both the transmitter values and the bus settings must come back equal, so any field
            // that is not written to the file, or not read back from it, fails here.
            Assert.Equal(saved, opened);
            Assert.Equal(bus, openedBus);
        }

        [Fact]
        public void A_file_of_another_model_is_not_opened()
        {
            MBTRANSFunctions functions = new MBTRANSFunctions();
            string file = Path.GetTempFileName();
            // A minimal file whose MODEL is THP101 while the call below asks for MBTRANS.
            File.WriteAllText(file, "<ROOT><MODEL>THP101</MODEL><SERIAL_NUMBER>X1</SERIAL_NUMBER></ROOT>");
            MBTRANSFunctions.Transmitter_struct opened = new MBTRANSFunctions.Transmitter_struct();
            MBTRANSFunctions.Modbus_Serial_Conf bus = new MBTRANSFunctions.Modbus_Serial_Conf();

            Assert.Equal(Func_Return.MODEL_NOT_SUPPORTED, functions.Open_Configuration(ref opened, ref bus, file, Device_Models.MBTRANS));
            // The ref struct keeps its default, so a refused file leaves the caller's values as
            // they were.
            Assert.Null(opened.String_ID);
        }

        [Fact]
        public void Language_selected_gives_the_phrases_of_that_language()
        {
            MBTRANSFunctions functions = new MBTRANSFunctions();
            try
            {
                functions.Set_Language_Selected("PORTUGUESE");
                Assert.Equal("Paridade:", functions.Get_Translation_Phrase("PARITY"));
                // A fresh instance reporting PORTUGUESE shows that the choice is kept outside the
                // instance and not only in its memory.
                Assert.Equal("PORTUGUESE", new MBTRANSFunctions().Language_Selected);
            }
            finally
            {
                functions.Set_Language_Selected("ENGLISH");
            }
            // After the finally block has switched back, the English phrase must be returned
            // again.
            Assert.Equal("Parity:", functions.Get_Translation_Phrase("PARITY"));
        }
    }
}
