using System.IO;
using THP101;
using Xunit;

namespace IXSAVIOSenseConfigurator.Tests
{
    public class THP101Tests
    {
        [Fact]
        public void Written_configuration_is_read_back_from_the_transmitter()
        {
            using (SerialLine line = new SerialLine())
            {
                line.Answer_As("THP101");
                THP101_Functions functions = new THP101_Functions();
                THP101_Functions.Transmitter_struct configuration = functions.Get_Configurations_From_Device("THP101");
                Assert.Equal("THP101", configuration.Descriptor);

                configuration.Descriptor = "BOILER 2";
                configuration.Temp_Max = 150;
                configuration.Temp_Min = -20;
                configuration.Refresh_Time = 500;
                configuration.Current_Offset = -5;
                Assert.Equal(Func_Return.NO_ERROR, functions.Send_Configuration_to_Device(configuration));

                // This second read returns whatever SEND_CONFIG stored, so a field lost in
                // encoding or decoding shows up as a mismatch here.
                THP101_Functions.Transmitter_struct read = functions.Get_Configurations_From_Device("THP101");
                Assert.Equal("BOILER 2", read.Descriptor);
                Assert.Equal(150, read.Temp_Max);
                Assert.Equal(-20, read.Temp_Min);
                Assert.Equal(500, read.Refresh_Time);
                Assert.Equal(-5, read.Current_Offset);
                // Sensor_Type was never changed, so PT100 here shows that the written frame
                // carried the default type byte 10 through unaltered.
                Assert.Equal(Sensor_Types.PT100, read.Sensor_Type);
            }
        }

        [Fact]
        public void A_command_that_the_transmitter_rejects_gives_no_answer()
        {
            using (SerialLine line = new SerialLine())
            {
                line.Answer_As("MSTRANS"); // an MSTRANS rejects the THP101 line-compensation calibration
                THP101_Functions functions = new THP101_Functions();
                // The test expects a 0 as the first byte of the array returned for that rejected
                // command.
                Assert.Equal(0, functions.Send_Command_to_Device(functions.Get_Command_Info(THP101_Functions.Command_Names.CALIB_COMP_LINE_1))[0]);
            }
        }

        [Fact]
        public void With_nothing_answering_writing_and_loading_defaults_fail()
        {
            using (new SerialLine())
            {
                THP101_Functions functions = new THP101_Functions();
                Assert.Equal(Func_Return.COMM_ERROR, functions.Send_Configuration_to_Device(new THP101_Functions.Transmitter_struct()));
                Assert.Equal(Func_Return.COMM_ERROR, functions.Load_default_settings());
            }
        }

        [Fact]
        public void Saved_configuration_opens_with_the_same_values()
        {
            THP101_Functions functions = new THP101_Functions();
            THP101_Functions.Transmitter_struct saved = new THP101_Functions.Transmitter_struct
            {
                Descriptor = "LINE 1", Sensor_Type = Sensor_Types.PT100, Refresh_Time = 2000, Temp_Max = 120, Temp_Min = -40, Curr_Max = 200, Curr_Min = 40,
                Current_Offset = 3, Curr_Out_Upper_Limit = 205, Curr_Out_Lower_Limit = 38, Curr_Fault_Error = 216, NAMUR_Activate = true, InvertOutput = true
            };
            string file = Path.GetTempFileName();

            Assert.Equal(Func_Return.FILE_SAVED, functions.Save_Configuration(saved, file, Device_Models.THP101));
            THP101_Functions.Transmitter_struct opened = new THP101_Functions.Transmitter_struct();
            Assert.Equal(Func_Return.FILE_OPENED, functions.Open_Configuration(ref opened, file, Device_Models.THP101));

            // Compares the sensor type, the numeric fields set above and the two flags one by one;
            // both flags must come back true.
            Assert.Equal(Sensor_Types.PT100, opened.Sensor_Type);
            Assert.Equal(saved.Refresh_Time, opened.Refresh_Time);
            Assert.Equal(saved.Temp_Max, opened.Temp_Max);
            Assert.Equal(saved.Temp_Min, opened.Temp_Min);
            Assert.Equal(saved.Curr_Max, opened.Curr_Max);
            Assert.Equal(saved.Curr_Min, opened.Curr_Min);
            Assert.Equal(saved.Current_Offset, opened.Current_Offset);
            Assert.Equal(saved.Curr_Out_Upper_Limit, opened.Curr_Out_Upper_Limit);
            Assert.Equal(saved.Curr_Out_Lower_Limit, opened.Curr_Out_Lower_Limit);
            Assert.Equal(saved.Curr_Fault_Error, opened.Curr_Fault_Error);
            Assert.True(opened.NAMUR_Activate);
            Assert.True(opened.InvertOutput);
        }
    }
}
