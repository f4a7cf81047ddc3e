using System.IO;
using MSTRANS;
using Xunit;

namespace IXSAVIOSenseConfigurator.Tests
{
    public class MSTRANSTests
    {
        [Fact]
        public void Reading_a_transmitter_gives_its_model_and_configuration()
        {
            using (SerialLine line = new SerialLine())
            {
                line.Answer_As("MSTRANS");
                MSTRANS_Functions functions = new MSTRANS_Functions();

                MSTRANS_Functions.Device_Info_struct info = functions.Get_Device_Info();
                Assert.Equal(Device_Models.MSTRANS, info.Model_String);
                Assert.Equal(2, info.Firmware_Version.Major);

                MSTRANS_Functions.Transmitter_struct_v2 configuration = functions.Get_Configurations_From_Device_v2("MSTRANS");
                Assert.Equal(5, configuration.Transmitter_Type);
                Assert.Equal("MSTRANS", configuration.String_ID);
                Assert.Equal("SR05", configuration.Sensor_Model);
                Assert.Equal(Sensor_Family.IRRADIANCE, configuration.Sensor_Family);
                Assert.Equal(10.0f, configuration.SensorSensivity);
                Assert.Equal(1600, configuration.MaximumSensorVal);
                Assert.Equal("IX000123", configuration.Serial_Number_IXSAVIO);
                Assert.Equal(123456u, configuration.Serial_Number);
            }
        }

        [Fact]
        public void With_nothing_answering_no_model_is_reported()
        {
            using (new SerialLine())
            {
                MSTRANS_Functions functions = new MSTRANS_Functions();
                Assert.Equal(Device_Models.NONE, functions.Get_Device_Info().Model_String);
                // No LOAD_DEFAULT reply comes back, so the call must report COMM_ERROR.
                Assert.Equal(Func_Return.COMM_ERROR, functions.Load_default_settings());
            }
        }

        [Fact]
        public void A_command_that_the_transmitter_rejects_gives_no_answer()
        {
            using (SerialLine line = new SerialLine())
            {
                line.Answer_As("THP101"); // a THP101 rejects the MSTRANS millivolt reading
                MSTRANS_Functions functions = new MSTRANS_Functions();
                // The test expects the first byte of the array returned for that rejected command
                // to be 0.
                Assert.Equal(0, functions.Send_Command_to_Device(functions.Get_Command_Info(MSTRANS_Functions.Command_Names.GET_MV_IRR_TMP))[0]);
            }
        }

        [Fact]
        public void Saved_configuration_opens_with_the_same_values()
        {
            MSTRANS_Functions functions = new MSTRANS_Functions();
            // The initializer sets fields of several kinds, such as strings, float coefficients, a
            // negative offset and an equation, and each one must survive the file round trip,
            // while the unset fields compare at their defaults.
            MSTRANS_Functions.Transmitter_struct_v2 saved = new MSTRANS_Functions.Transmitter_struct_v2
            {
                Serial_Number_IXSAVIO = "IX000777", Sensor_Model = "SR20", SensorSensivity = 7.25f, MaximumSensorVal = 2000,
                MinimumSensorVal = -10, Current_Out_Offset = -3, equation = Equations.IXSAVIO_EQUATION_ITC, TC_coef1 = 0.5f, TC_coef7 = 1.5f, NonLinear_coef2 = 2.5f
            };
            string file = Path.GetTempFileName();

            Assert.Equal(Func_Return.FILE_SAVED, functions.Save_Configuration(saved, file, Device_Models.MSTRANS));
            MSTRANS_Functions.Transmitter_struct_v2 opened = new MSTRANS_Functions.Transmitter_struct_v2();
            Assert.Equal(Func_Return.FILE_OPENED, functions.Open_Configuration(ref opened, file, Device_Models.MSTRANS));

            Assert.Equal(saved, opened);
        }
    }
}
