/*
 * Checks that serial settings written by one My_Serial_Port_conf are read back unchanged by a new
 * instance. It then checks that those settings open and close a real port: the program end of a
 * SerialLine, which exists only for the duration of the using block.
 */
using My_Serial_Port;
using Xunit;

namespace IXSAVIOSenseConfigurator.Tests
{
    public class SerialPortTests
    {
        [Fact]
        public void Saved_settings_are_read_by_a_new_instance_and_open_the_port()
        {
            using (SerialLine line = new SerialLine())
            {
                My_Serial_Port_conf.Serial_Settings saved = new My_Serial_Port_conf.Serial_Settings
                {
                    Name = line.ProgramEnd, Baudrate = 1200, Parity = "NONE", DataBits = 8, StopBits = "2", Handshaking = "None",
                    RTS_Enable = "", DTR_Enable = "true", DataMode = "Big Endian Unicode", ReadTimeout = 700, WriteTimeout = 900
                };
                new My_Serial_Port_conf().Write_Settings_file(saved);

                // Because this is a new instance, the values must come from the settings file and
                // not from memory.
                My_Serial_Port_conf serialPort = new My_Serial_Port_conf();
                My_Serial_Port_conf.Serial_Settings read = serialPort.Read_Settings_File();
                Assert.Equal(saved, read);

                // The settings are applied before Open, so the port opened is the one named by
                // line.ProgramEnd.
                serialPort.Reload_Serial_Configs(read);
                serialPort.Open();
                Assert.True(serialPort.IsOpen());
                serialPort.Close();
                Assert.False(serialPort.IsOpen());
            }
        }
    }
}
