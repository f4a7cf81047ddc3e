/*
 * Keeps the configuration side of a serial link to the transmitter and the XML files beside the
 * executable. On construction it rebuilds, whenever a file's VERSION differs from the assembly's
 * product version, a settings file and one UI-text file per language. The settings file holds
 * serial defaults, sensor ranges, output-current limits stored in tenths, refresh-time bounds and
 * a command table. Lookup methods reload these files on every call and turn the stored text into
 * the limit structs. Device methods take a command's bytes, timeout and retries from the settings
 * file and pass them to Send_Command_to_Device, which opens the port, gathers text from the
 * receive event, checks frame length and checksum, closes the port, and hands back bytes that the
 * caller decodes at fixed offsets. Save_Configuration and Open_Configuration keep the user-facing
 * transmitter fields in a separate XML file tagged with the device model.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using My_Serial_Port;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Diagnostics;

namespace THP101
{
    /// <summary>
    /// Each device method overwrites the shared command field, and each exchange clears the shared
    /// message_received text, so a call replaces whatever the previous exchange left there. Every
    /// exchange opens and closes the port itself, and every lookup reloads its XML file, so nothing
    /// is cached between calls.
    /// </summary>
    public class THP101_Functions
    {       
        /// <summary>
        /// Each member's ToString() must equal an element name under COMMANDS in the settings file,
        /// because Get_Command_Info matches on that text. If a member is renamed without renaming
        /// the element, the lookup finds nothing and returns an empty Command_struct, which makes
        /// Send_Command_to_Device fail at once because it has zero retries.
        /// </summary>
        public enum Command_Names
        {
            /// <summary>
            /// Sent by Enter_Configuration_Mode, which Get_Configurations_From_Device calls before
            /// it asks for the configuration block.
            /// </summary>
            CONFIG_ENTER,
            CONFIG_EXIT,
            CALIB_ENTER,
            CALIB_EXIT,
            INCREMENT_PWM4MA,
            DECREMENT_PWM4MA,
            INCREMENT_PWM20MA,
            DECREMENT_PWM20MA,
            SAVE_CALIB_4MA,
            SAVE_CALIB_20MA,
            /// <summary>
            /// Its reply carries the 74-byte configuration block that
            /// Get_Configurations_From_Device decodes field by field.
            /// </summary>
            GET_TOTAL_INFO,
            /// <summary>
            /// Used by Get_Sensor_Temperature, which reads a four-byte value in hundredths from the
            /// reply.
            /// </summary>
            GET_TEMP,
            GET_TEMP_CONT,
            STOP_TEMP,
            SAVE_USER_IDS,
            READ_USER_IDS,
            /// <summary>
            /// Used by Get_Cable_Resistance, which decodes its reply with the same four-byte layout
            /// as the temperature reply.
            /// </summary>
            MEASURE_RES_CABLE,
            WRITE_TEST_RESULT,
            WRITE_TEST_DATE,
            CALIB_VOLTAGE_REF,
            /// <summary>
            /// Sent both by Get_Device_Info and, as a presence check, by
            /// Send_Configuration_to_Device before the configuration frame is built.
            /// </summary>
            GET_DEVICE_INFO,
            /// <summary>
            /// The stored entry holds only the start and command bytes;
            /// Send_Configuration_to_Device adds the length, the payload and the checksums.
            /// </summary>
            SEND_CONFIG,
            LOAD_DEFAULT,
            CALIB_COMP_LINE_1,
            CALIB_COMP_LINE_2,
            CALIB_COMP_LINE_3
        }

        /// <summary>
        /// Filled by Get_Command_Info from one COMMANDS entry. A default instance has null bytes, a
        /// timeout of 0 and zero retries, and that is what a failed lookup returns.
        /// </summary>
        public struct Command_struct
        {
            /// <summary>
            /// Complete frame bytes for most entries, e.g. {0x3A,0x01,0x00,0x3B}. For SEND_CONFIG,
            /// Send_Configuration_to_Device replaces this array with the full 78-byte frame before
            /// sending.
            /// </summary>
            public Byte[] Command_bytes;
            /// <summary>
            /// Milliseconds per attempt. Send_Command_to_Device sleeps 10 ms per poll and ends the
            /// attempt once the polls add up to more than this value, so 500 allows 51 polls, about
            /// 510 ms.
            /// </summary>
            public Int32 Timeout;
            /// <summary>
            /// Total number of sends, not extra sends: 3 means the frame goes out at most three
            /// times. With 0 the send loop never runs and the failure marker comes back.
            /// </summary>
            public Int32 Retries;
        }

        /// <summary>
        /// Read by position from the REFRESH_TIME children: default, maximum, minimum. The
        /// generated defaults are 1000, 10000 and 500, which the tooltip text describes as
        /// milliseconds.
        /// </summary>
        public struct Refresh_Time_Struct
        {
            public decimal Default;
            public decimal Maximum;
            public decimal Minimum;
        }

        /// <summary>
        /// Whole degrees read from SENSORS/&lt;sensor&gt;/TEMPERATURE. Both stay 0 when the
        /// sensor's display name cannot be mapped to a settings element.
        /// </summary>
        public struct Temperature_limits_struct
        {
            public Int32 Maximum;
            public Int32 Minimum;
        }

        /// <summary>
        /// Decimal values after the stored integers are divided by 10, e.g. 205 becomes 20.5 and 38
        /// becomes 3.8. Decimal keeps those tenths exact.
        /// </summary>
        public struct NAMUR_Limits_struct
        {
            public decimal Current_UP;
            public decimal Current_DOWN;
            public decimal Error_UpScale;
            public decimal Error_DownScale;
        }

        /// <summary>
        /// Bounds for the upper and lower fault currents, scaled by 10 like the NAMUR values. The
        /// generated defaults give 20.1 to 21.7 for the upper fault and 3.4 to 3.9 for the lower.
        /// </summary>
        public struct Error_Limits_struct
        {
            public decimal error_Up_maximum;
            public decimal error_Up_minimum;
            public decimal error_Down_maximum;
            public decimal error_Down_minimum; 
        }

        /// <summary>
        /// Integer results of dividing CURRENT_MAX and CURRENT_MIN by 10, so 200 gives 20 and 40
        /// gives 4. Any tenths in the stored value are dropped.
        /// </summary>
        public struct Current_Limits_struct
        {
            public Int32 current_max;
            public Int32 current_min;
        }

        /// <summary>
        /// Decimal offsets after dividing by 10, so the stored -10 and 10 become -1.0 and 1.0.
        /// </summary>
        public struct Offset_Current_struct
        {
            public decimal offset_max;
            public decimal offset_min;
        }

        /// <summary>
        /// Save_Configuration writes Wires_Number as text, while Open_Configuration sets it to
        /// THREE_WIRES whatever the file holds.
        /// </summary>
        public struct RTD_Sensor_Struct
        {
            public float[] Coeficients;
            public Number_Wires Wires_Number;
        }

        public struct Linear_Sensor_Struct
        {
            public float Maximum;
            public float Minimum;
            public float M;
            public float B;
            public float Cable_Resistance;
            public Number_Wires Number_Wires;
        }

        /// <summary>
        /// In-memory image of the device's 74-byte configuration block.
        /// Get_Configurations_From_Device decodes it and Send_Configuration_to_Device encodes it in
        /// the same field order, so any new block field must be added to both methods and counted
        /// in NUM_BYTES_STRUCT_TRANS_UNIV. InvertOutput, NAMUR_Activate and RTD are not sent as
        /// block bytes; the first two are mirrors of bits in Calibration_byte.
        /// </summary>
        public struct Transmitter_struct
        {
            /// <summary>
            /// Two bytes on the wire, low byte first: 01 00 decodes to 1.
            /// </summary>
            public UInt16 Transmitter_Type;
            /// <summary>
            /// At most 16 characters on the wire. Shorter text is padded with 0xFF, and 0xFF bytes
            /// are skipped when the block is read back, so the padding never shows up in the
            /// string.
            /// </summary>
            public String Descriptor;
            /// <summary>
            /// Signed 16-bit, low byte first, so negative limits survive: the wire bytes 0x38,0xFF
            /// decode to 0xFF38, which is -200.
            /// </summary>
            public Int16 Temp_Max;
            public Int16 Temp_Min;
            /// <summary>
            /// Raw single bytes as the device holds them. Save_Configuration stores the same
            /// numbers, so saved files keep the device's raw values rather than values scaled for
            /// display.
            /// </summary>
            public Byte Curr_Max;
            public Byte Curr_Min;
            public Byte Curr_Out_Upper_Limit;
            public Byte Curr_Out_Lower_Limit;
            public Byte Curr_Fault_Error;
            /// <summary>
            /// Wire byte 0 maps to RTD and any other byte to NONE. The two Define_Sensor_Family
            /// overloads convert in each direction.
            /// </summary>
            public Sensor_Family Sensor_Family;
            /// <summary>
            /// Wire byte 10 maps to PT100 and every other byte to NONE.
            /// </summary>
            public Sensor_Types Sensor_Type;
            public UInt16 Refresh_Time;
            /// <summary>
            /// Bit flags: bit 0x08 is mirrored into InvertOutput and bit 0x20 into NAMUR_Activate.
            /// Only this byte, not the booleans, is sent back to the device.
            /// </summary>
            public Byte Calibration_byte;
            /// <summary>
            /// PWM set-points are two bytes each, low byte first, and travel unchanged from read to
            /// write.
            /// </summary>
            public UInt16 PWM_4mA;
            public UInt16 PWM_20mA;   
            /// <summary>
            /// Signed byte: wire byte 0xFF reads as -1, and -1 is sent back as 0xFF.
            /// </summary>
            public SByte Current_Offset;
            /// <summary>
            /// Each float travels as the four bytes BitConverter produces or reads in machine
            /// order. Reading and writing use the same order, so values round-trip.
            /// </summary>
            public float gain;
            public float offset;
            public float gain2;
            public float offset2;
            /// <summary>
            /// 16-bit, low byte first on the wire.
            /// </summary>
            public UInt16 ADC_setPoint;
            public float Cable_Resistance;
            /// <summary>
            /// Four bytes, low byte first, the reverse of Device_Info_struct.Serial_Number, which
            /// Get_Device_Info assembles high byte first.
            /// </summary>
            public UInt32 Serial_Number;
            public Version_struct Firmware_Version;
            public Version_struct Hardware_Version;
            /// <summary>
            /// Day, month and year as single bytes in that order. Year is one byte, so it cannot
            /// hold a four-digit year.
            /// </summary>
            public Date_Struct Production_Date;
            public Byte Test_Result;
            /// <summary>
            /// Inner checksum as received. Send_Configuration_to_Device computes a new one rather
            /// than sending this value.
            /// </summary>
            public byte CHK;

            /// <summary>
            /// Set from bit 0x08 of Calibration_byte when read from the device, or from the
            /// INVERTOUT text when a saved file is opened.
            /// </summary>
            public bool InvertOutput;
            /// <summary>
            /// Set from bit 0x20 of Calibration_byte or from the NAMUR text of a saved file.
            /// </summary>
            public bool NAMUR_Activate;

            public RTD_Sensor_Struct RTD;
        }

        /// <summary>
        /// Result of Get_Device_Info. Model and Serial_Number are assembled high byte first, and
        /// Serial_Number and both versions stay zero when Model is not one of the recognised codes.
        /// </summary>
        public struct Device_Info_struct
        {
            /// <summary>
            /// Raw code from the reply: 1 THU1102, 2 THP1217, 3 TDU1218, 4 TDU1219, 9 THP101 and 10
            /// THT1216. Any other code maps to NONE.
            /// </summary>
            public UInt16 Model;
            public Device_Models Model_String;
            /// <summary>
            /// Declared 64-bit, but only four bytes are shifted in, so the value never exceeds
            /// 4294967295.
            /// </summary>
            public UInt64 Serial_Number;
            public Version_struct Firmware_Version;
            public Version_struct Harware_Version;
        }

        /// <summary>
        /// Three bytes in the order Major, Midle, Minor, the same order as they appear in device
        /// replies.
        /// </summary>
        public struct Version_struct
        {
            public Byte Major;
            public Byte Midle;
            public Byte Minor;
        }

        public struct Date_Struct
        {
            public byte Day;
            public byte Month;
            public byte Year;
        }

        /// <summary>
        /// Full paths built in the constructor as &lt;exe folder&gt;\THP101&lt;suffix&gt;.
        /// Get_Translation_Phrase and Get_Temperature_Limits rebuild the language path from
        /// Language_Selected instead of reading these fields.
        /// </summary>
        private String Settings_File_path;
        private String English_File_path;
        private String Portugues_File_path;
        private String Spanish_File_path;
        private String Japonese_File_path;

        /// <summary>
        /// Folder of the running executable's main module. All generated and read files live here,
        /// whatever the current directory is.
        /// </summary>
        private String appPath;
    
        /// <summary>
        /// Frame layout used when building SEND_CONFIG: one start byte, one command byte, one
        /// length byte, the payload and one checksum byte, which gives 1+1+1+74+1 = 78 bytes.
        /// </summary>
        private const int NUM_BYTES_START = 1;
        private const int NUM_BYTES_CMD = 1;
        private const int NUM_BYTES_PAYLOAD = 1;
        private const int NUM_BYTES_CHK = 1;
        private const int NUM_BYTES_DESCRIPTOR = 16;
        /// <summary>
        /// Length of the configuration payload, including its own trailing checksum byte. It is
        /// also the value written into the frame's length byte.
        /// </summary>
        private const int NUM_BYTES_STRUCT_TRANS_UNIV = 74;
        private const int NUM_BYTES_STRUCT_THERMOCOUPLES = 0;
        private const int NUM_BYTES_STRUCT_RTD = 41;
        private const int NUM_BYTES_STRUCT_PTC_NTC = 17;
        private const int NUM_BYTES_STRUCT_LINEAR = 21;
        private const int NUM_RTD_COEFICIENTS = 9;
        /// <summary>
        /// Masks for Calibration_byte. The first two test or set a flag, and the NO_ masks are
        /// their complements for clearing one, e.g. 0x28 &amp; 0xF7 = 0x20 clears inversion but
        /// keeps the NAMUR bit.
        /// </summary>
        public const byte INVERT_OUTPUT_MASK = 0x08;
        public const byte NAMUR_STANDARD_MASK = 0x20;
        public const byte NO_INVERT_OUTPUT_MASK = 0xF7;
        public const byte NO_NAMUR_STANDARD_MASK = 0xDF;

        /// <summary>
        /// Text collected by Serial_Port_ReceivedMessage. Send_Command_to_Device clears it before
        /// every attempt and checks it while waiting. Each character later becomes one byte, so
        /// characters above 255 cannot be carried.
        /// </summary>
        private String message_received;
       
        /// <summary>
        /// Prefix of every generated file name, and the model string Read_Temperature passes on.
        /// </summary>
        private String Model = "THP101";
        /// <summary>
        /// Suffixes joined to Model. A language file is found only if its suffix equals '_' plus
        /// the upper-cased Language_Selected plus ".xml", e.g. ENGLISH gives THP101_ENGLISH.xml.
        /// </summary>
        private String Settings_file = "_Settings.xml";
        private String English_file = "_ENGLISH.xml";
        private String Portugues_file = "_PORTUGUESE.xml";
        private String Spanish_file = "_SPANISH.xml";
        private String Japonese_file = "_JAPANESE.xml";

        /// <summary>
        /// Selects the language file by name. Set_Language_Selected stores it upper-cased, while
        /// the constructor takes it exactly as written in LANG_CHOSEN.
        /// </summary>
        public String Language_Selected;
        /// <summary>
        /// ProductVersion of the running assembly. A generated file whose VERSION text differs from
        /// it is deleted and rebuilt at start-up.
        /// </summary>
        private String AssemblyVersion;
        /// <summary>
        /// Values in milliseconds that Add_ToolTip passes to ToolTipService: 300 ms before a
        /// tooltip appears, 5000 ms before it hides.
        /// </summary>
        private int ToolTip_delay = 300;
        private int ToolTip_duration = 5000;
        /// <summary>
        /// Single port wrapper reused by every exchange. Its ReceivedMessage event, subscribed in
        /// the constructor, is the only source of message_received.
        /// </summary>
        private My_Serial_Port_conf Serial_Port = new My_Serial_Port_conf();
        /// <summary>
        /// Last command looked up. Device methods overwrite it, and Send_Configuration_to_Device
        /// also replaces its bytes with the full configuration frame.
        /// </summary>
        private Command_struct command = new Command_struct();

        /// <summary>
        /// Order matters: AssemblyVersion must be set before the Create_ methods compare against
        /// it, and the settings file must exist before Get_Language_Selected reads LANG_CHOSEN.
        /// </summary>
        public THP101_Functions()
        {
            // The product version of the executing assembly, not its file version, is the value
            // compared with each file's VERSION element.
            System.Reflection.Assembly assy = System.Reflection.Assembly.GetExecutingAssembly();
            System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(assy.Location);
            AssemblyVersion = fvi.ProductVersion;

            // MainModule gives the executable's path, so the files are kept beside the program
            // rather than in the process's current directory.
            appPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            Settings_File_path = appPath + "\\" + Model + Settings_file;
            English_File_path = appPath + "\\" + Model + English_file;
            Portugues_File_path = appPath + "\\" + Model + Portugues_file;
            Spanish_File_path = appPath + "\\" + Model + Spanish_file;
            Japonese_File_path = appPath + "\\" + Model + Japonese_file;

            // Each Create_ method returns early when the file's VERSION equals AssemblyVersion, so
            // edits to these files survive only until the product version changes. After that the
            // file is rebuilt from the defaults in code, which resets, for example, a chosen
            // language back to ENGLISH.
            Create_Settings_File(Settings_File_path);
            Create_English_File(English_File_path);
            Create_Portuguese_File(Portugues_File_path);
            Create_Spanish_File(Spanish_File_path);
            Create_Japanese_File(Japonese_File_path);
            
            // Without this subscription message_received never grows, and every
            // Send_Command_to_Device attempt runs into its timeout.
            Serial_Port.ReceivedMessage += new My_Serial_Port_conf.ReceivedMessage_Serial(Serial_Port_ReceivedMessage);

            // If the settings file cannot be read, a message box appears and "English" is used.
            Language_Selected = Get_Language_Selected();
        }

        /// <summary>
        /// Appends rather than replaces, because a reply can arrive in several pieces.
        /// Send_Command_to_Device decides when the pieces make up a whole frame.
        /// </summary>
        private void Serial_Port_ReceivedMessage(String message)
        {
            message_received += message;
        }

        /// <summary>
        /// Builds the settings document from scratch: serial defaults, sensor temperature ranges,
        /// output current limits in tenths, refresh-time bounds and the command table. Any
        /// exception, such as no write access to the program folder, is shown in a message box. The
        /// file may then be missing, and later lookups report the failure and return their zeroed
        /// defaults.
        /// </summary>
        private void Create_Settings_File(String FileName)
        {
            try
            {
                if (File.Exists(FileName))
                {
                    // Get_Version_File returns "NONE" or "ERROR" for a file without a readable
                    // VERSION. Those texts differ from the product version, so such files are
                    // deleted and rebuilt.
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;

                    File.Delete(FileName);
                }
                XmlDocument doc = new XmlDocument();

                // The declaration names UTF-16, and XmlDocument.Save writes the file in the
                // encoding given there.
                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(docNode);

                XmlNode root = doc.CreateElement("ROOT");
                doc.AppendChild(root);

                // Compared with AssemblyVersion on the next start-up to decide whether to rebuild.
                XmlNode Version = doc.CreateElement("VERSION");
                Version.InnerText = AssemblyVersion;
                root.AppendChild(Version);

                XmlNode Languages = doc.CreateElement("LANGUAGES");
                root.AppendChild(Languages);

                // Only English is listed under LANGUAGES, and LANG_CHOSEN starts as a copy of its
                // text, ENGLISH, which matches the THP101_ENGLISH.xml file name.
                XmlNode lang = doc.CreateElement("LANGUAGE_1");
                lang.InnerText = "ENGLISH";
                Languages.AppendChild(lang);

                XmlNode lang_chosen = doc.CreateElement("LANG_CHOSEN");
                lang_chosen.InnerText = lang.InnerText;
                root.AppendChild(lang_chosen);

                // Copy_Serial_Settings reads these children by name. NAME is not among the values
                // it copies, so the port name comes from the serial library's own settings.
                XmlNode serial_port = doc.CreateElement("SERIAL_PORT");
                root.AppendChild(serial_port);

                XmlNode port_name = doc.CreateElement("NAME");
                port_name.InnerText = "COM1";
                serial_port.AppendChild(port_name);

                XmlNode data_bits = doc.CreateElement("DATABITS");
                // Data bits, baud rate and both timeouts go through Convert.ToInt32 in
                // Copy_Serial_Settings, so they must stay plain integers. Parity, stop bits and
                // handshake are passed on as text.
                data_bits.InnerText = "8";
                serial_port.AppendChild(data_bits);

                XmlNode baudrate = doc.CreateElement("BAUDRATE");
                baudrate.InnerText = "1200";
                serial_port.AppendChild(baudrate);

                XmlNode parity = doc.CreateElement("PARITY");
                parity.InnerText = "NONE";
                serial_port.AppendChild(parity);

                XmlNode stop_bits = doc.CreateElement("STOP_BITS");
                stop_bits.InnerText = "2";
                serial_port.AppendChild(stop_bits);

                // Port-level timeouts for the serial library, separate from the per-command
                // TIMEOUT values in the command table below.
                XmlNode writetimeout = doc.CreateElement("WRITETIMEOUT");
                writetimeout.InnerText = "1000";
                serial_port.AppendChild(writetimeout);

                XmlNode readtimeout = doc.CreateElement("READTIMEOUT");
                readtimeout.InnerText = "1000";
                serial_port.AppendChild(readtimeout);

                XmlNode handshake = doc.CreateElement("HANDSHAKE");
                handshake.InnerText = "None";
                serial_port.AppendChild(handshake);

                // Child names must equal the language-file element whose text is the sensor's
                // display name, because Get_Temperature_Limits turns display text back into one of
                // these names.
                XmlNode sensors = doc.CreateElement("SENSORS");
                root.AppendChild(sensors);

                XmlNode temperature = doc.CreateElement("TEMPERATURE");
                XmlNode min = doc.CreateElement("MINIMUM");
                XmlNode max = doc.CreateElement("MAXIMUM");

                XmlNode Pt100 = doc.CreateElement("PT100");
                sensors.AppendChild(Pt100);

                temperature = doc.CreateElement("TEMPERATURE");
                Pt100.AppendChild(temperature);
                min = doc.CreateElement("MINIMUM");
                // Whole degrees for the PT100 range, -200 to 850. Convert.ToInt32 in
                // Get_Temperature_Limits rejects decimal text here.
                min.InnerText = "-200";
                max = doc.CreateElement("MAXIMUM");
                max.InnerText = "850";
                temperature.AppendChild(min);
                temperature.AppendChild(max);

                // Current values are stored as integers in tenths, and each reader divides by 10.
                XmlNode Current = doc.CreateElement("OUTPUT_CURRENT");
                root.AppendChild(Current);

                // Get_Current_Limits uses integer division: 200 gives 20 and 40 gives 4.
                XmlNode curr_max = doc.CreateElement("CURRENT_MAX");
                curr_max.InnerText = "200";
                Current.AppendChild(curr_max);

                XmlNode curr_min = doc.CreateElement("CURRENT_MIN");
                curr_min.InnerText = "40";
                Current.AppendChild(curr_min);

                // Read by Get_Namur_Limits: 205 gives 20.5, 38 gives 3.8, 216 gives 21.6 and 35
                // gives 3.5.
                XmlNode namur_up = doc.CreateElement("NAMUR_UP_SCALE");
                namur_up.InnerText = "205";
                Current.AppendChild(namur_up);

                XmlNode namur_down = doc.CreateElement("NAMUR_DOWN_SCALE");
                namur_down.InnerText = "38";
                Current.AppendChild(namur_down);

                XmlNode namur_up_error = doc.CreateElement("NAMUR_UP_SCALE_ERROR");
                namur_up_error.InnerText = "216";
                Current.AppendChild(namur_up_error);

                XmlNode namur_down_error = doc.CreateElement("NAMUR_DOWN_SCALE_ERROR");
                namur_down_error.InnerText = "35";
                Current.AppendChild(namur_down_error);

                // Bounds read by Get_Error_Limits: 217 and 201 become 21.7 and 20.1 for the upper
                // fault, and 39 and 34 become 3.9 and 3.4 for the lower.
                XmlNode error_up_max = doc.CreateElement("ERROR_UP_MAX");
                error_up_max.InnerText = "217";
                Current.AppendChild(error_up_max);

                XmlNode error_up_min = doc.CreateElement("ERROR_UP_MIN");
                error_up_min.InnerText = "201";
                Current.AppendChild(error_up_min);

                XmlNode error_down_max = doc.CreateElement("ERROR_DOWN_MAX");
                error_down_max.InnerText = "39";
                Current.AppendChild(error_down_max);

                XmlNode error_down_min = doc.CreateElement("ERROR_DOWN_MIN");
                error_down_min.InnerText = "34";
                Current.AppendChild(error_down_min);

                // Read by Get_Offset_Limits, where 10 and -10 become 1.0 and -1.0.
                XmlNode Offset_max = doc.CreateElement("OFFSET_MAX");
                Offset_max.InnerText = "10";
                Current.AppendChild(Offset_max);

                XmlNode Offset_min = doc.CreateElement("OFFSET_MIN");
                Offset_min.InnerText = "-10";
                Current.AppendChild(Offset_min);

                // Semicolon-separated list split by Get_Sensor_Probes. Each entry must also be an
                // element name in every language file so it can be translated.
                XmlNode pt100 = doc.CreateElement("PROBES");
                pt100.InnerText = "PT100";
                root.AppendChild(pt100);

                // Get_Time_Refresh_Values reads these children by position, not by name, so the
                // order default, maximum, minimum must be kept.
                XmlNode Refresh_Time = doc.CreateElement("REFRESH_TIME");
                root.AppendChild(Refresh_Time);

                XmlNode Default = doc.CreateElement("DEFAULT");
                Default.InnerText = "1000";
                Refresh_Time.AppendChild(Default);

                XmlNode Max = doc.CreateElement("MAXIMUM");
                Max.InnerText = "10000";
                Refresh_Time.AppendChild(Max);

                XmlNode Min = doc.CreateElement("MINIMUM");
                Min.InnerText = "500";
                Refresh_Time.AppendChild(Min);

                XmlNode Description = doc.CreateElement("DESCRIPTION");
                Description.InnerText = "Head Universal";
                root.AppendChild(Description);

                // Each entry holds COMMAND, TIMEOUT and RETRIES in that order, and
                // Get_Command_Info reads them as ChildNodes[0], [1] and [2]. Entry names must
                // equal Command_Names members for the lookup to find them.
                XmlNode Commands = doc.CreateElement("COMMANDS");
                root.AppendChild(Commands);

                XmlNode get_device_info = doc.CreateElement("GET_DEVICE_INFO");
                Commands.AppendChild(get_device_info);
                // A frame is the start byte 0x3A, a command byte, a payload-length byte and a
                // checksum equal to the low eight bits of the sum of the earlier bytes:
                // 0x3A+0x01+0x00 = 0x3B. Convert_ByteArray2String stores it as "3A;01;00;3B".
                Byte[] cmd = { 0x3A, 0x01, 0x00, 0x3B };
                XmlNode Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd);
                get_device_info.AppendChild(Command);
                XmlNode Timeout = doc.CreateElement("TIMEOUT");
                // With 2000 ms each attempt polls up to 201 times at 10 ms. With 3 retries the
                // caller can wait about six seconds when the device is silent.
                Timeout.InnerText = "2000";
                get_device_info.AppendChild(Timeout);
                XmlNode Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                get_device_info.AppendChild(Retries);

                XmlNode config_enter = doc.CreateElement("CONFIG_ENTER");
                Commands.AppendChild(config_enter);
                // Same checksum rule: 0x3A+0x02+0x00 = 0x3C. Enter_Configuration_Mode sends this
                // frame.
                Byte[] cmd2 = { 0x3A, 0x02, 0x00, 0x3C };
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd2);
                config_enter.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "2000";
                config_enter.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                config_enter.AppendChild(Retries);

                Byte[] cmd3 = { 0x3A, 0x03, 0x00, 0x3D };
                XmlNode config_exit = doc.CreateElement("CONFIG_EXIT");
                Commands.AppendChild(config_exit);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd3);
                config_exit.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                // 500 ms per attempt allows 51 polls of 10 ms before the frame is sent again.
                Timeout.InnerText = "500";
                config_exit.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                config_exit.AppendChild(Retries);

                // 0x3A+0x04+0x00 = 0x3E. Timeouts differ from entry to entry, and TIMEOUT times
                // RETRIES roughly bounds how long the caller blocks, since every wait is a
                // Thread.Sleep on the calling thread.
                Byte[] cmd4 = { 0x3A, 0x04, 0x00, 0x3E };
                XmlNode Calib_enter = doc.CreateElement("CALIB_ENTER");
                Commands.AppendChild(Calib_enter);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd4);
                Calib_enter.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "1000";
                Calib_enter.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Calib_enter.AppendChild(Retries);

                // 0x3A+0x05+0x00 = 0x3F.
                Byte[] cmd5 = { 0x3A, 0x05, 0x00, 0x3F };
                XmlNode Increment_PWM4mA = doc.CreateElement("INCREMENT_PWM4MA");
                Commands.AppendChild(Increment_PWM4mA);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd5);
                Increment_PWM4mA.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "500";
                Increment_PWM4mA.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Increment_PWM4mA.AppendChild(Retries);

                // The sum carries into the next hex digit: 0x3A+0x06 = 0x40.
                Byte[] cmd6 = { 0x3A, 0x06, 0x00, 0x40 };
                XmlNode Decrement_PWM4mA = doc.CreateElement("DECREMENT_PWM4MA");
                Commands.AppendChild(Decrement_PWM4mA);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd6);
                Decrement_PWM4mA.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "500";
                Decrement_PWM4mA.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Decrement_PWM4mA.AppendChild(Retries);

                Byte[] cmd7 = { 0x3A, 0x07, 0x00, 0x41 };
                XmlNode Save_Calib_4mA = doc.CreateElement("SAVE_CALIB_4MA");
                Commands.AppendChild(Save_Calib_4mA);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd7);
                Save_Calib_4mA.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "1000";
                Save_Calib_4mA.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Save_Calib_4mA.AppendChild(Retries);

                // 0x3A+0x08 = 0x42, checksummed like the others even though its command byte
                // follows SAVE_CALIB_4MA's.
                Byte[] cmd8 = { 0x3A, 0x08, 0x00, 0x42 };
                XmlNode Calib_Exit = doc.CreateElement("CALIB_EXIT");
                Commands.AppendChild(Calib_Exit);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd8);
                Calib_Exit.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "1000";
                Calib_Exit.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Calib_Exit.AppendChild(Retries);

                // Its reply carries the configuration block that Get_Configurations_From_Device
                // decodes. The 3000 ms per attempt is the longest among the early entries.
                Byte[] cmd9 = { 0x3A, 0x09, 0x00, 0x43 };
                XmlNode get_total_info = doc.CreateElement("GET_TOTAL_INFO");
                Commands.AppendChild(get_total_info);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd9);
                get_total_info.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "3000";
                get_total_info.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                get_total_info.AppendChild(Retries);

                // Only the start and command bytes are stored. Send_Configuration_to_Device copies
                // these two and appends the length byte, the 74 payload bytes and the outer
                // checksum itself.
                Byte[] cmd10 = { 0x3A, 0x0A };
                XmlNode Send_Config_file = doc.CreateElement("SEND_CONFIG");
                Commands.AppendChild(Send_Config_file);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd10);
                Send_Config_file.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "3000";
                Send_Config_file.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Send_Config_file.AppendChild(Retries);

                // Get_Sensor_Temperature sends this frame and reads four bytes after the
                // three-byte header of the reply as a value in hundredths.
                Byte[] cmd11 = { 0x3A, 0x0B, 0x00, 0x45 };
                XmlNode Read_temp = doc.CreateElement("GET_TEMP");
                Commands.AppendChild(Read_temp);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd11);
                Read_temp.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "2000";
                Read_temp.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Read_temp.AppendChild(Retries);

                // 0x3A+0x0C = 0x46.
                Byte[] cmd12 = { 0x3A, 0x0C, 0x00, 0x46 };
                XmlNode Read_temp_cont = doc.CreateElement("GET_TEMP_CONT");
                Commands.AppendChild(Read_temp_cont);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd12);
                Read_temp_cont.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "1000";
                Read_temp_cont.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Read_temp_cont.AppendChild(Retries);

                // 0x3A+0x0D = 0x47.
                Byte[] cmd13 = { 0x3A, 0x0D, 0x00, 0x47 };
                XmlNode Read_temp_stop = doc.CreateElement("STOP_TEMP");
                Commands.AppendChild(Read_temp_stop);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd13);
                Read_temp_stop.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "500";
                Read_temp_stop.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Read_temp_stop.AppendChild(Retries);

                // 0x3A+0x0E = 0x48.
                Byte[] cmd14 = { 0x3A, 0x0E, 0x00, 0x48 };
                XmlNode Increment_PWM20mA = doc.CreateElement("INCREMENT_PWM20MA");
                Commands.AppendChild(Increment_PWM20mA);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd14);
                Increment_PWM20mA.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "500";
                Increment_PWM20mA.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Increment_PWM20mA.AppendChild(Retries);

                Byte[] cmd15 = { 0x3A, 0x0F, 0x00, 0x49 };
                XmlNode Decrement_PWM20mA = doc.CreateElement("DECREMENT_PWM20MA");
                Commands.AppendChild(Decrement_PWM20mA);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd15);
                Decrement_PWM20mA.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "500";
                Decrement_PWM20mA.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Decrement_PWM20mA.AppendChild(Retries);

                // 0x3A+0x10 = 0x4A.
                Byte[] cmd16 = { 0x3A, 0x10, 0x00, 0x4A };
                XmlNode Save_Calib_20mA = doc.CreateElement("SAVE_CALIB_20MA");
                Commands.AppendChild(Save_Calib_20mA);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd16);
                Save_Calib_20mA.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "1000";
                Save_Calib_20mA.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Save_Calib_20mA.AppendChild(Retries);

                // Holds only the start and command bytes, like SEND_CONFIG, so a full frame with
                // length and checksum has to be built from it.
                Byte[] cmd17 = { 0x3A, 0x11 };
                XmlNode Save_user_IDs = doc.CreateElement("SAVE_USER_IDS");
                Commands.AppendChild(Save_user_IDs);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd17);
                Save_user_IDs.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "500";
                Save_user_IDs.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Save_user_IDs.AppendChild(Retries);

                // 0x3A+0x12 = 0x4C.
                Byte[] cmd18 = { 0x3A, 0x12, 0x00, 0x4C };
                XmlNode Read_user_IDs = doc.CreateElement("READ_USER_IDS");
                Commands.AppendChild(Read_user_IDs);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd18);
                Read_user_IDs.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "500";
                Read_user_IDs.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Read_user_IDs.AppendChild(Retries);

                // Get_Cable_Resistance sends this frame and decodes its reply with the same
                // four-byte, hundredths layout as the temperature reply.
                Byte[] cmd19 = { 0x3A, 0x13, 0x00, 0x4D };
                XmlNode Measure_Rcables = doc.CreateElement("MEASURE_RES_CABLE");
                Commands.AppendChild(Measure_Rcables);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd19);
                Measure_Rcables.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "2000";
                Measure_Rcables.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Measure_Rcables.AppendChild(Retries);

                Byte[] cmd20 = { 0x3A, 0x14, 0x00, 0x4E };
                XmlNode write_test_result = doc.CreateElement("WRITE_TEST_RESULT");
                Commands.AppendChild(write_test_result);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd20);
                write_test_result.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "1000";
                write_test_result.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                write_test_result.AppendChild(Retries);

                // Two bytes only, like SEND_CONFIG and SAVE_USER_IDS.
                Byte[] cmd21 = { 0x3A, 0x15 };
                XmlNode write_test_date = doc.CreateElement("WRITE_TEST_DATE");
                Commands.AppendChild(write_test_date);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd21);
                write_test_date.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "1000";
                write_test_date.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                write_test_date.AppendChild(Retries);

                // 0x3A+0x16 = 0x50.
                Byte[] cmd22 = { 0x3A, 0x16, 0x00, 0x50 };
                XmlNode Calib_volt_ref = doc.CreateElement("CALIB_VOLTAGE_REF");
                Commands.AppendChild(Calib_volt_ref);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd22);
                Calib_volt_ref.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "1000";
                Calib_volt_ref.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Calib_volt_ref.AppendChild(Retries);

                // Load_default_settings sends this frame and treats any valid reply as success.
                Byte[] cmd23 = { 0x3A, 0x17, 0x00, 0x51 };
                XmlNode Load_default = doc.CreateElement("LOAD_DEFAULT");
                Commands.AppendChild(Load_default);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd23);
                Load_default.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "1000";
                Load_default.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Load_default.AppendChild(Retries);

                // The command byte jumps from 0x17 to 0x21 here, and the checksum still follows
                // the sum rule: 0x3A+0x21 = 0x5B.
                Byte[] cmd24 = { 0x3A, 0x21, 0x00, 0x5B };
                XmlNode Calib_comp_line_1 = doc.CreateElement("CALIB_COMP_LINE_1");
                Commands.AppendChild(Calib_comp_line_1);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd24);
                Calib_comp_line_1.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                // 10000 ms per attempt allows up to 1001 polls, so three silent attempts can block
                // the caller for about thirty seconds.
                Timeout.InnerText = "10000";
                Calib_comp_line_1.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Calib_comp_line_1.AppendChild(Retries);

                Byte[] cmd25 = { 0x3A, 0x22, 0x00, 0x5C };
                XmlNode Calib_comp_line_2 = doc.CreateElement("CALIB_COMP_LINE_2");
                Commands.AppendChild(Calib_comp_line_2);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd25);
                Calib_comp_line_2.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "10000";
                Calib_comp_line_2.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Calib_comp_line_2.AppendChild(Retries);

                // 0x3A+0x23 = 0x5D.
                Byte[] cmd26 = { 0x3A, 0x23, 0x00, 0x5D };
                XmlNode Calib_comp_line_3 = doc.CreateElement("CALIB_COMP_LINE_3");
                Commands.AppendChild(Calib_comp_line_3);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd26);
                Calib_comp_line_3.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "10000";
                Calib_comp_line_3.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Calib_comp_line_3.AppendChild(Retries);

                // 0x3A+0x24 = 0x5E. The following entries continue the pattern up to 0x3A+0x27 =
                // 0x61.
                Byte[] cmd27 = { 0x3A, 0x24, 0x00, 0x5E };
                XmlNode Cmd_Calib_Point_1 = doc.CreateElement("CMD_CALIB_POINT_1");
                Commands.AppendChild(Cmd_Calib_Point_1);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd27);
                Cmd_Calib_Point_1.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "10000";
                Cmd_Calib_Point_1.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Cmd_Calib_Point_1.AppendChild(Retries);

                Byte[] cmd28 = { 0x3A, 0x25, 0x00, 0x5F };
                XmlNode Cmd_Calib_Point_2 = doc.CreateElement("CMD_CALIB_POINT_2");
                Commands.AppendChild(Cmd_Calib_Point_2);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd28);
                Cmd_Calib_Point_2.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "10000";
                Cmd_Calib_Point_2.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Cmd_Calib_Point_2.AppendChild(Retries);

                Byte[] cmd29 = { 0x3A, 0x26, 0x00, 0x60 };
                XmlNode Cmd_Calib_Point_3 = doc.CreateElement("CMD_CALIB_POINT_3");
                Commands.AppendChild(Cmd_Calib_Point_3);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd29);
                Cmd_Calib_Point_3.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "10000";
                Cmd_Calib_Point_3.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Cmd_Calib_Point_3.AppendChild(Retries);

                Byte[] cmd30 = { 0x3A, 0x27, 0x00, 0x61 };
                XmlNode Cmd_Calib_Point_4 = doc.CreateElement("CMD_CALIB_POINT_4");
                Commands.AppendChild(Cmd_Calib_Point_4);
                Command = doc.CreateElement("COMMAND");
                Command.InnerText = Convert_ByteArray2String(cmd30);
                Cmd_Calib_Point_4.AppendChild(Command);
                Timeout = doc.CreateElement("TIMEOUT");
                Timeout.InnerText = "10000";
                Cmd_Calib_Point_4.AppendChild(Timeout);
                Retries = doc.CreateElement("RETRIES");
                Retries.InnerText = "3";
                Cmd_Calib_Point_4.AppendChild(Retries);

                // Saved only after every element has been built, so an exception part-way through
                // writes nothing from this run.
                doc.Save(FileName);              

            }
            catch (Exception ex)
            {
                // The message box is the only report. The constructor carries on, and later
                // readers fall back to their defaults.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating " + "Settings.xml", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Builds the English text table. Each root child's name is a lookup key and its text is
        /// the phrase Get_Translation_Phrase returns. Keys are matched by exact name in whichever
        /// language file is selected, so renaming a key here without doing the same in the other
        /// files leaves that key unfound in those files, and the lookup returns an empty string.
        /// </summary>
        private void Create_English_File(String FileName)
        {
            try
            {
                if (File.Exists(FileName))
                {
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;

                    File.Delete(FileName);
                }
                XmlDocument doc = new XmlDocument();

                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(docNode);

                XmlNode root = doc.CreateElement("ROOT");
                doc.AppendChild(root);

                // Lets a later start skip the rebuild while the product version stays the same.
                XmlNode Version = doc.CreateElement("VERSION");
                Version.InnerText = AssemblyVersion;
                root.AppendChild(Version);

                XmlNode open_config = doc.CreateElement("OPEN_CONFIG");
                open_config.InnerText = "Open";
                root.AppendChild(open_config);

                XmlNode save_config = doc.CreateElement("SAVE_CONFIG");
                save_config.InnerText = "Save";
                root.AppendChild(save_config);

                XmlNode save_config_as = doc.CreateElement("SAVE_CONFIG_AS");
                save_config_as.InnerText = "Save As";
                root.AppendChild(save_config_as);

                XmlNode close_config = doc.CreateElement("CLOSE");
                close_config.InnerText = "End";
                root.AppendChild(close_config);

                XmlNode tools = doc.CreateElement("TOOLS");
                tools.InnerText = "Tools";
                root.AppendChild(tools);

                XmlNode Get_config = doc.CreateElement("GET_CONFIG");
                Get_config.InnerText = "Read Configuration";
                root.AppendChild(Get_config);

                // Get_config is reused for three elements. Each CreateElement makes a new node, so
                // reusing the variable loses nothing already appended.
                Get_config = doc.CreateElement("SEND_CONFIG");
                Get_config.InnerText = "Write Configuration";
                root.AppendChild(Get_config);

                Get_config = doc.CreateElement("SEARCH_CONNECT");
                Get_config.InnerText = "Search and Connect";
                root.AppendChild(Get_config);

                XmlNode trans_calib = doc.CreateElement("TRANS_CALIB");
                trans_calib.InnerText = "Transmitter Calibration";
                root.AppendChild(trans_calib);

                XmlNode config = doc.CreateElement("CONFIGURATION");
                config.InnerText = "Configuration";
                root.AppendChild(config);

                XmlNode trans_descri = doc.CreateElement("TRANS_DESCRI");
                trans_descri.InnerText = "Serial Number";
                root.AppendChild(trans_descri);

                XmlNode Refresh_Time = doc.CreateElement("REFRESH_TIME");
                Refresh_Time.InnerText = "Refresh Time";
                root.AppendChild(Refresh_Time);

                XmlNode Sensor_Type = doc.CreateElement("SENSOR_TYPE");
                Sensor_Type.InnerText = "Sensor Type";
                root.AppendChild(Sensor_Type);

                XmlNode Input_config = doc.CreateElement("INPUT_CONFIG");
                Input_config.InnerText = "Input Configurations";
                root.AppendChild(Input_config);

                XmlNode Output_config = doc.CreateElement("OUTPUT_CONFIG");
                Output_config.InnerText = "Output Configurations";
                root.AppendChild(Output_config);

                XmlNode Temp_Limit_Min = doc.CreateElement("TEMP_MIN");
                Temp_Limit_Min.InnerText = "Temperature Min.";
                root.AppendChild(Temp_Limit_Min);

                XmlNode Temp_Limit_Max = doc.CreateElement("TEMP_MAX");
                Temp_Limit_Max.InnerText = "Temperature Max.";
                root.AppendChild(Temp_Limit_Max);

                // The degree sign is kept as written because the file is saved in UTF-16.
                XmlNode Unit_Degrees = doc.CreateElement("UNIT_DEGREES");
                Unit_Degrees.InnerText = "ºC";
                root.AppendChild(Unit_Degrees);

                XmlNode Res_Wires = doc.CreateElement("RESIST_WIRES");
                Res_Wires.InnerText = "Resistance of the Wires";
                root.AppendChild(Res_Wires);

                XmlNode Meas = doc.CreateElement("MEASURE");
                Meas.InnerText = "Measure";
                root.AppendChild(Meas);

                XmlNode current_max = doc.CreateElement("CURRENT_MAX");
                current_max.InnerText = "Current Max.";
                root.AppendChild(current_max);

                XmlNode current_min = doc.CreateElement("CURRENT_MIN");
                current_min.InnerText = "Current Min.";
                root.AppendChild(current_min);

                XmlNode Invert_out = doc.CreateElement("INVERT_OUTPUT");
                Invert_out.InnerText = "Invert Output";
                root.AppendChild(Invert_out);

                XmlNode error_current_min = doc.CreateElement("DOWN_ERROR");
                error_current_min.InnerText = "Lower Limit";
                root.AppendChild(error_current_min);

                XmlNode error_current_max = doc.CreateElement("UP_ERROR");
                error_current_max.InnerText = "Upper Limit";
                root.AppendChild(error_current_max);

                XmlNode Namur_Standard = doc.CreateElement("NAMUR_STANDARD");
                Namur_Standard.InnerText = "Namur NE43";
                root.AppendChild(Namur_Standard);

                XmlNode Current_Units = doc.CreateElement("CURRENT_UNITS");
                Current_Units.InnerText = "mA";
                root.AppendChild(Current_Units);

                // The text "PT100" is what Get_Sensor_Probes shows and what Get_Temperature_Limits
                // searches for to find the settings element. That search compares whole texts and
                // takes the first match, so no earlier element may carry exactly this text.
                XmlNode Pt100 = doc.CreateElement("PT100");
                Pt100.InnerText = "PT100";
                root.AppendChild(Pt100);

                XmlNode Ohms_Units = doc.CreateElement("OHMS_UNITS");
                Ohms_Units.InnerText = "ohms";
                root.AppendChild(Ohms_Units);

                XmlNode start_Measure = doc.CreateElement("START");
                start_Measure.InnerText = "Start";
                root.AppendChild(start_Measure);

                XmlNode restart_Measure = doc.CreateElement("RESTART");
                restart_Measure.InnerText = "ReStart";
                root.AppendChild(restart_Measure);

                XmlNode Adjust_Current = doc.CreateElement("ADJUST_CURRENT");
                Adjust_Current.InnerText = "Adjust Current";
                root.AppendChild(Adjust_Current);

                XmlNode Increment = doc.CreateElement("INCREMENT");
                Increment.InnerText = "Increment";
                root.AppendChild(Increment);

                XmlNode Decrement = doc.CreateElement("DECREMENT");
                Decrement.InnerText = "Decrement";
                root.AppendChild(Decrement);

                XmlNode Commands = doc.CreateElement("COMMANDS");
                Commands.InnerText = "Commands";
                root.AppendChild(Commands);

                XmlNode Save = doc.CreateElement("SAVE");
                Save.InnerText = "Save";
                root.AppendChild(Save);

                XmlNode current_inc = doc.CreateElement("CURRENT_INCREMENTED");
                current_inc.InnerText = "Current Incremented";
                root.AppendChild(current_inc);

                XmlNode current_not_inc = doc.CreateElement("CURRENT_NOT_INCREMENTED");
                current_not_inc.InnerText = "Current Not Incremented. Please Retry...";
                root.AppendChild(current_not_inc);

                XmlNode current_dnc = doc.CreateElement("CURRENT_DECREMENTED");
                current_dnc.InnerText = "Current Decremented";
                root.AppendChild(current_dnc);

                XmlNode current_not_dnc = doc.CreateElement("CURRENT_NOT_DECREMENTED");
                current_not_dnc.InnerText = "Current Not Decremented. Please Retry...";
                root.AppendChild(current_not_dnc);

                XmlNode Calib_ON = doc.CreateElement("CALIB_STARTED");
                Calib_ON.InnerText = "Calibration Started";
                root.AppendChild(Calib_ON);

                XmlNode Calib_not_ON = doc.CreateElement("CALIB_NOT_STARTED");
                Calib_not_ON.InnerText = "Calibration Not Started. Please Retry...";
                root.AppendChild(Calib_not_ON);

                XmlNode Calib_save = doc.CreateElement("CALIB_SAVED");
                Calib_save.InnerText = "Calibration Saved";
                root.AppendChild(Calib_save);

                XmlNode Calib_not_save = doc.CreateElement("CALIB_NOT_SAVED");
                Calib_not_save.InnerText = "Calibration Not Saved. Please Retry...";
                root.AppendChild(Calib_not_save);

                XmlNode Calib_End = doc.CreateElement("CALIB_ENDED");
                Calib_End.InnerText = "Calibration donne";
                root.AppendChild(Calib_End);

                XmlNode Calib_not_OFF = doc.CreateElement("CALIB_NOT_ENDED");
                Calib_not_OFF.InnerText = "Calibration not ended. Please retry...";
                root.AppendChild(Calib_not_OFF);

                XmlNode Calib_step1 = doc.CreateElement("CALIB_STEP_1");
                Calib_step1.InnerText = "Step 1 of 2 - Calibrating 4mA";
                root.AppendChild(Calib_step1);

                XmlNode Calib_step2 = doc.CreateElement("CALIB_STEP_2");
                Calib_step2.InnerText = "Step 2 of 2 - Calibrating 20mA";
                root.AppendChild(Calib_step2);

                XmlNode current_offset = doc.CreateElement("CURRENT_OFFSET");
                current_offset.InnerText = "Current Offset";
                root.AppendChild(current_offset);                

                XmlNode mili_volts = doc.CreateElement("MILIVOLTS");
                mili_volts.InnerText = "mV";
                root.AppendChild(mili_volts);

                XmlNode res_max = doc.CreateElement("RES_MAX");
                res_max.InnerText = "Resistance Max.";
                root.AppendChild(res_max);

                XmlNode res_min = doc.CreateElement("RES_MIN");
                res_min.InnerText = "Resistance Min.";
                root.AppendChild(res_min);

                XmlNode tens_max = doc.CreateElement("TENS_MAX");
                tens_max.InnerText = "Tension Max.";
                root.AppendChild(tens_max);

                XmlNode tens_min = doc.CreateElement("TENS_MIN");
                tens_min.InnerText = "Tension Min.";
                root.AppendChild(tens_min);               

                XmlNode get_temp = doc.CreateElement("GET_TEMPERATURE");
                get_temp.InnerText = "Read Temperature";
                root.AppendChild(get_temp);               

                XmlNode get_milivolts = doc.CreateElement("GET_MILIVOLTS");
                get_milivolts.InnerText = "Read MiliVolts";
                root.AppendChild(get_milivolts);

                XmlNode get_resitance = doc.CreateElement("GET_RESISTANCE");
                get_resitance.InnerText = "Read Resistance";
                root.AppendChild(get_resitance);

                XmlNode warning = doc.CreateElement("WARNING");
                warning.InnerText = "Warning";
                root.AppendChild(warning);

                // Shares its name with a command entry in the settings file. The two are separate
                // documents read by different methods, so the names do not clash.
                XmlNode no_device = doc.CreateElement("GET_DEVICE_INFO");
                no_device.InnerText = "No device found. Please verify if your device is connected correctly. If the problem persist, please contact your product supplier.";
                root.AppendChild(no_device);

                XmlNode config_no = doc.CreateElement("SEND_CONFIG");
                config_no.InnerText = "Sending configuration failed. Please retry. If the problem persist, please contact your product supplier.";
                root.AppendChild(config_no);

                XmlNode comm_error = doc.CreateElement("COMUNICATION_ERROR");
                comm_error.InnerText = "Comunication Error.";
                root.AppendChild(comm_error);

                XmlNode connect = doc.CreateElement("BTN_CONNECT");
                connect.InnerText = "Connect";
                root.AppendChild(connect);

                XmlNode read = doc.CreateElement("BTN_READ");
                read.InnerText = "Read Device";
                root.AppendChild(read);

                XmlNode write = doc.CreateElement("BTN_WRITE");
                write.InnerText = "Write Device";
                root.AppendChild(write);

                XmlNode report = doc.CreateElement("BTN_PDF");
                report.InnerText = "Report";
                root.AppendChild(report);

                XmlNode default_settings = doc.CreateElement("BTN_LOAD_DEF");
                default_settings.InnerText = "Load Default";
                root.AppendChild(default_settings);               

                XmlNode calib_sensor = doc.CreateElement("BTN_CALIB");
                calib_sensor.InnerText = "Calibration";
                root.AppendChild(calib_sensor);

                XmlNode param_range = doc.CreateElement("PARAMETER");
                param_range.InnerText = "Limits: ";
                root.AppendChild(param_range);

                XmlNode param_max = doc.CreateElement("MAXIMUM");
                param_max.InnerText = "Maximum: ";
                root.AppendChild(param_max);               

                XmlNode param_min = doc.CreateElement("MINIMUM");
                param_min.InnerText = "Minimum: ";
                root.AppendChild(param_min);                

                XmlNode tool_tip_open = doc.CreateElement("TOOLTIP_OPEN");
                tool_tip_open.InnerText = "Click to open a saved configuration";
                root.AppendChild(tool_tip_open);

                XmlNode tool_tip_save = doc.CreateElement("TOOLTIP_SAVE");
                tool_tip_save.InnerText = "Click to save the current configuration";
                root.AppendChild(tool_tip_save);

                XmlNode tool_tip_save_as = doc.CreateElement("TOOLTIP_SAVE_AS");
                tool_tip_save_as.InnerText = "Click to save the current configuration at diferent file";
                root.AppendChild(tool_tip_save_as);

                XmlNode tool_tip_read = doc.CreateElement("TOOLTIP_READ");
                tool_tip_read.InnerText = "Click to read configurations from the device";
                root.AppendChild(tool_tip_read);

                XmlNode tool_tip_write = doc.CreateElement("TOOLTIP_WRITE");
                tool_tip_write.InnerText = "Click to write configurations to device";
                root.AppendChild(tool_tip_write);

                XmlNode tool_tip_pdf = doc.CreateElement("TOOLTIP_PDF");
                tool_tip_pdf.InnerText = "Click to generate the configuration report.";
                root.AppendChild(tool_tip_pdf);

                XmlNode tool_tip_default = doc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                tool_tip_default.InnerText = "Click to load default factory settings";
                root.AppendChild(tool_tip_default);

                XmlNode tool_tip_description = doc.CreateElement("TOOLTIP_DESC");
                tool_tip_description.InnerText = "String descriptor of transmitter";
                root.AppendChild(tool_tip_description);

                XmlNode tool_refresh_time = doc.CreateElement("TOOLTIP_REFRESH");
                tool_refresh_time.InnerText = "Time in miliseconds to update the Transmitter output";
                root.AppendChild(tool_refresh_time);

                XmlNode sensor_type = doc.CreateElement("TOOLTIP_SENSOR");
                sensor_type.InnerText = "Choose the temperature sensor";
                root.AppendChild(sensor_type);

                XmlNode tool_tip_temp = doc.CreateElement("TOOLTIP_TEMPERATURE");
                tool_tip_temp.InnerText = "Operating Temperature range";
                root.AppendChild(tool_tip_temp);

                XmlNode tool_tip_mili = doc.CreateElement("TOOLTIP_MILIVOLTS");
                tool_tip_mili.InnerText = "Operating Milivolts range";
                root.AppendChild(tool_tip_mili);

                XmlNode tool_tip_res = doc.CreateElement("TOOLTIP_RESISTANCE");
                tool_tip_res.InnerText = "Operating Resistance range";
                root.AppendChild(tool_tip_res);

                XmlNode tool_tip_ohms = doc.CreateElement("TOOLTIP_OHMS");
                tool_tip_ohms.InnerText = "Click on Measure button to measure the cable resistance.";
                root.AppendChild(tool_tip_ohms);

                XmlNode tool_measure_ohms = doc.CreateElement("TOOLTIP_BTN_MEASURE_OHMS");
                tool_measure_ohms.InnerText = "Click to measure the cable resistance.";
                root.AppendChild(tool_measure_ohms);

                XmlNode tool_measure_temp = doc.CreateElement("TOOLTIP_BTN_MEASURE_TEMP");
                tool_measure_temp.InnerText = "Click to measure sensor temperature.";
                root.AppendChild(tool_measure_temp);

                XmlNode tool_txt_temp = doc.CreateElement("TOOLTIP_TXT_TEMP");
                tool_txt_temp.InnerText = "Click on the button to measure sensor temperature.";
                root.AppendChild(tool_txt_temp);

                XmlNode tool_tip_curr = doc.CreateElement("TOOLTIP_CURR");
                tool_tip_curr.InnerText = "Current Output range";
                root.AppendChild(tool_tip_curr);

                XmlNode tool_tip_invert = doc.CreateElement("TOOLTIP_INVERT");
                tool_tip_invert.InnerText = "Toggle the output current mode.";
                root.AppendChild(tool_tip_invert);

                XmlNode tool_tip_curr_offset = doc.CreateElement("TOOLTIP_CURR_OFFSET");
                tool_tip_curr_offset.InnerText = "Current output offset in mA.";
                root.AppendChild(tool_tip_curr_offset);

                XmlNode tool_tip_error = doc.CreateElement("TOOLTIP_ERROR");
                tool_tip_error.InnerText = "Current when sensor is below of the operation range.";
                root.AppendChild(tool_tip_error);

                XmlNode tool_tip_error_up = doc.CreateElement("TOOLTIP_ERROR_UP");
                tool_tip_error_up.InnerText = "Current when sensor is above of the operation range.";
                root.AppendChild(tool_tip_error_up);

                XmlNode final_stage_limit = doc.CreateElement("TOOLTIP_CURRENT_LIMIT");
                final_stage_limit.InnerText = "Output Current limit. Namur NE43 or user define.";
                root.AppendChild(final_stage_limit);

                XmlNode tool_tip_namur = doc.CreateElement("TOOLTIP_NAMUR");
                tool_tip_namur.InnerText = "Output current according to NAMUR NE43 or user define.";
                root.AppendChild(tool_tip_namur);

                XmlNode tool_tip_namur_down = doc.CreateElement("TOOLTIP_DOWNSCALE_ERROR");
                tool_tip_namur_down.InnerText = "Define the current in case of fault error. Lower scale current.";
                root.AppendChild(tool_tip_namur_down);

                XmlNode tool_tip_namur_up = doc.CreateElement("TOOLTIP_UPSCALE_ERROR");
                tool_tip_namur_up.InnerText = "Define the current in case of fault error. Superior scale current.";
                root.AppendChild(tool_tip_namur_up);

                XmlNode Load_default = doc.CreateElement("LOAD_DEFAULT");
                Load_default.InnerText = "Loading transmitter settings to default";
                root.AppendChild(Load_default);

                XmlNode tool_tip_calib = doc.CreateElement("TOOLTIP_CALIB");
                tool_tip_calib.InnerText = "Click to calibrate the transmitter";
                root.AppendChild(tool_tip_calib);           

                // Plain quantity names. Like every key here, they are found only as direct
                // children of ROOT, because Get_Translation_Phrase does not search deeper.
                XmlNode Temperature = doc.CreateElement("TEMPERATURE");
                Temperature.InnerText = "Temperature";
                root.AppendChild(Temperature);

                XmlNode Resistance = doc.CreateElement("RESISTANCE");
                Resistance.InnerText = "Resistance";
                root.AppendChild(Resistance);

                XmlNode Tension = doc.CreateElement("TENSION");
                Tension.InnerText = "Voltage";
                root.AppendChild(Tension);

                XmlNode Current = doc.CreateElement("CURRENT");
                Current.InnerText = "Current";
                root.AppendChild(Current);

                XmlNode Continuous = doc.CreateElement("CONTINUOS");
                Continuous.InnerText = "Continuos";
                root.AppendChild(Continuous);

                XmlNode Error_Limits = doc.CreateElement("ERROR_LIMITS");
                Error_Limits.InnerText = "Error Limits";
                root.AppendChild(Error_Limits);

                XmlNode Downscale = doc.CreateElement("DOWNSCALE");
                Downscale.InnerText = "Sensor fault";
                root.AppendChild(Downscale);

                XmlNode Current_Limits = doc.CreateElement("CURR_LIMITS");
                Current_Limits.InnerText = "Current Limits";
                root.AppendChild(Current_Limits);

                XmlNode invalid_config = doc.CreateElement("INVALID_CONFIG");
                invalid_config.InnerText = "This file is invalid for this model.";
                root.AppendChild(invalid_config);

                XmlNode invalid_config_2 = doc.CreateElement("CORRUPT_FILE");
                invalid_config_2.InnerText = "This file is invalid for this model or is corrupted.";
                root.AppendChild(invalid_config_2);

                XmlNode Wrong_Device = doc.CreateElement("WRONG_DEVICE");
                Wrong_Device.InnerText = "You are trying to read a diferent device. Please click on Search and Connect button...";
                root.AppendChild(Wrong_Device);

                XmlNode Report_Title = doc.CreateElement("REPORT_TITLE");
                Report_Title.InnerText = "PT100 Temperature Transmitter";
                root.AppendChild(Report_Title);

                XmlNode file_saved = doc.CreateElement("UNSAVED_QUESTION");
                file_saved.InnerText = "Do you want to save the changes made to";
                root.AppendChild(file_saved);

                XmlNode advanced_options = doc.CreateElement("BTN_ADVANCED_OPTIONS");
                advanced_options.InnerText = "Advanced Options";
                root.AppendChild(advanced_options);

                XmlNode tool_tip_advanced_options = doc.CreateElement("TOOLTIP_AVANCADAS");
                tool_tip_advanced_options.InnerText = "Show advanced options";
                root.AppendChild(tool_tip_advanced_options);

                XmlNode basic_options = doc.CreateElement("BTN_BASIC_OPTIONS");
                basic_options.InnerText = "Basic Options";
                root.AppendChild(basic_options);

                XmlNode tool_tip_basic_options = doc.CreateElement("TOOLTIP_BASIC_OPTIONS");
                tool_tip_basic_options.InnerText = "Show basic options";
                root.AppendChild(tool_tip_basic_options);


                // Nothing is written unless every element above was created.
                doc.Save(FileName);

            }
            catch (Exception ex)
            {
                // Reports the failure and leaves the English table missing or stale, so lookups in
                // English return empty strings until a later start succeeds.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating English Language File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same keys as the English table plus a few that English lacks, such as THEMES,
        /// SERIAL_CONFIG, ERROR_CONDITION, the NAMUR_ and USER_ scale keys, MAXIMUM_A and
        /// MINIMUM_A. Looking up one of those while English or Japanese is selected gives an empty
        /// string.
        /// </summary>
        private void Create_Portuguese_File(String FileName)
        {
            try
            {
                if (File.Exists(FileName))
                {
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;

                    File.Delete(FileName);
                }
                XmlDocument doc = new XmlDocument();

                // Accented text such as "Calibração" is written in the declared UTF-16 encoding.
                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(docNode);

                XmlNode root = doc.CreateElement("ROOT");
                doc.AppendChild(root);

                // Checked on the next start-up exactly like the settings file's VERSION.
                XmlNode Version = doc.CreateElement("VERSION");
                Version.InnerText = AssemblyVersion;
                root.AppendChild(Version);

                XmlNode open_config = doc.CreateElement("OPEN_CONFIG");
                open_config.InnerText = "Abrir";
                root.AppendChild(open_config);

                XmlNode save_config = doc.CreateElement("SAVE_CONFIG");
                save_config.InnerText = "Guardar";
                root.AppendChild(save_config);

                XmlNode save_config_as = doc.CreateElement("SAVE_CONFIG_AS");
                save_config_as.InnerText = "Guardar Como...";
                root.AppendChild(save_config_as);

                XmlNode close_config = doc.CreateElement("CLOSE");
                close_config.InnerText = "Fechar";
                root.AppendChild(close_config);

                XmlNode tools = doc.CreateElement("TOOLS");
                tools.InnerText = "Ferramentas";
                root.AppendChild(tools);

                XmlNode Get_config = doc.CreateElement("GET_CONFIG");
                Get_config.InnerText = "Ler";
                root.AppendChild(Get_config);

                Get_config = doc.CreateElement("SEND_CONFIG");
                Get_config.InnerText = "Escrever";
                root.AppendChild(Get_config);

                Get_config = doc.CreateElement("SEARCH_CONNECT");
                Get_config.InnerText = "Procurar e Ligar";
                root.AppendChild(Get_config);

                // One of the keys found only in the Portuguese and Spanish tables.
                XmlNode themes = doc.CreateElement("THEMES");
                themes.InnerText = "Temas";
                root.AppendChild(themes);

                XmlNode Config_Serial = doc.CreateElement("SERIAL_CONFIG");
                Config_Serial.InnerText = "Configurar Porta Serie";
                root.AppendChild(Config_Serial);

                XmlNode trans_calib = doc.CreateElement("TRANS_CALIB");
                trans_calib.InnerText = "Calibração Transmissor";
                root.AppendChild(trans_calib);

                XmlNode config = doc.CreateElement("CONFIGURATION");
                config.InnerText = "Configuração";
                root.AppendChild(config);

                XmlNode trans_descri = doc.CreateElement("TRANS_DESCRI");
                trans_descri.InnerText = "Número Série";
                root.AppendChild(trans_descri);

                XmlNode Refresh_Time = doc.CreateElement("REFRESH_TIME");
                Refresh_Time.InnerText = "Período de Actualização";
                root.AppendChild(Refresh_Time);

                XmlNode Sensor_Type = doc.CreateElement("SENSOR_TYPE");
                Sensor_Type.InnerText = "Tipo de Sensor";
                root.AppendChild(Sensor_Type);

                XmlNode Input_config = doc.CreateElement("INPUT_CONFIG");
                Input_config.InnerText = "Configurações de Entrada";
                root.AppendChild(Input_config);

                XmlNode Output_config = doc.CreateElement("OUTPUT_CONFIG");
                Output_config.InnerText = "Configurações de Saída";
                root.AppendChild(Output_config);

                XmlNode Temp_Limit_Min = doc.CreateElement("TEMP_MIN");
                Temp_Limit_Min.InnerText = "Temperatura Mín.";
                root.AppendChild(Temp_Limit_Min);

                XmlNode Temp_Limit_Max = doc.CreateElement("TEMP_MAX");
                Temp_Limit_Max.InnerText = "Temperatura Máx.";
                root.AppendChild(Temp_Limit_Max);

                XmlNode Unit_Degrees = doc.CreateElement("UNIT_DEGREES");
                Unit_Degrees.InnerText = "ºC";
                root.AppendChild(Unit_Degrees);

                XmlNode Res_Wires = doc.CreateElement("RESIST_WIRES");
                Res_Wires.InnerText = "Resistência dos fios";
                root.AppendChild(Res_Wires);

                XmlNode Meas = doc.CreateElement("MEASURE");
                Meas.InnerText = "Medir";
                root.AppendChild(Meas);

                XmlNode current_max = doc.CreateElement("CURRENT_MAX");
                current_max.InnerText = "Corrente Máxima";
                root.AppendChild(current_max);

                XmlNode current_min = doc.CreateElement("CURRENT_MIN");
                current_min.InnerText = "Corrente Mínima";
                root.AppendChild(current_min);

                XmlNode Invert_out = doc.CreateElement("INVERT_OUTPUT");
                Invert_out.InnerText = "Inverter Saída";
                root.AppendChild(Invert_out);

                XmlNode error_current_min = doc.CreateElement("DOWN_ERROR");
                error_current_min.InnerText = "Corrente Mínima";
                root.AppendChild(error_current_min);

                XmlNode error_current_max = doc.CreateElement("UP_ERROR");
                error_current_max.InnerText = "Corrente Máxima";
                root.AppendChild(error_current_max);

                XmlNode Namur_Standard = doc.CreateElement("NAMUR_STANDARD");
                Namur_Standard.InnerText = "Namur NE43";
                root.AppendChild(Namur_Standard);

                XmlNode Current_Units = doc.CreateElement("CURRENT_UNITS");
                Current_Units.InnerText = "mA";
                root.AppendChild(Current_Units);

                XmlNode Pt100 = doc.CreateElement("PT100");
                Pt100.InnerText = "PT100";
                root.AppendChild(Pt100);

                XmlNode Ohms_Units = doc.CreateElement("OHMS_UNITS");
                Ohms_Units.InnerText = "ohms";
                root.AppendChild(Ohms_Units);

                XmlNode start_Measure = doc.CreateElement("START");
                start_Measure.InnerText = "Iniciar";
                root.AppendChild(start_Measure);

                XmlNode restart_Measure = doc.CreateElement("RESTART");
                restart_Measure.InnerText = "Reiniciar";
                root.AppendChild(restart_Measure);

                XmlNode Adjust_Current = doc.CreateElement("ADJUST_CURRENT");
                Adjust_Current.InnerText = "Ajustar Corrente";
                root.AppendChild(Adjust_Current);

                XmlNode Increment = doc.CreateElement("INCREMENT");
                Increment.InnerText = "Incrementar";
                root.AppendChild(Increment);

                XmlNode Decrement = doc.CreateElement("DECREMENT");
                Decrement.InnerText = "Decrementar";
                root.AppendChild(Decrement);

                XmlNode Commands = doc.CreateElement("COMMANDS");
                Commands.InnerText = "Comandos";
                root.AppendChild(Commands);

                XmlNode Save = doc.CreateElement("SAVE");
                Save.InnerText = "Guardar";
                root.AppendChild(Save);

                XmlNode current_inc = doc.CreateElement("CURRENT_INCREMENTED");
                current_inc.InnerText = "Corrente Incrementada";
                root.AppendChild(current_inc);

                XmlNode current_not_inc = doc.CreateElement("CURRENT_NOT_INCREMENTED");
                current_not_inc.InnerText = "Corrente não foi incrementada. Tente novamente...";
                root.AppendChild(current_not_inc);

                XmlNode current_dnc = doc.CreateElement("CURRENT_DECREMENTED");
                current_dnc.InnerText = "Corrente Decrementada";
                root.AppendChild(current_dnc);

                XmlNode current_not_dnc = doc.CreateElement("CURRENT_NOT_DECREMENTED");
                current_not_dnc.InnerText = "Current não decrementada. Tente novamente...";
                root.AppendChild(current_not_dnc);

                XmlNode Calib_ON = doc.CreateElement("CALIB_STARTED");
                Calib_ON.InnerText = "Calibração Guardada";
                root.AppendChild(Calib_ON);

                XmlNode Calib_not_ON = doc.CreateElement("CALIB_NOT_STARTED");
                Calib_not_ON.InnerText = "Calibração não iniciada. Tente novamente...";
                root.AppendChild(Calib_not_ON);

                XmlNode Calib_save = doc.CreateElement("CALIB_SAVED");
                Calib_save.InnerText = "Calibração guardada";
                root.AppendChild(Calib_save);

                XmlNode Calib_not_save = doc.CreateElement("CALIB_NOT_SAVED");
                Calib_not_save.InnerText = "Calibração não guardada. Tente novamente...";
                root.AppendChild(Calib_not_save);

                XmlNode Calib_End = doc.CreateElement("CALIB_ENDED");
                Calib_End.InnerText = "Calibração terminada.";
                root.AppendChild(Calib_End);

                XmlNode Calib_not_OFF = doc.CreateElement("CALIB_NOT_ENDED");
                Calib_not_OFF.InnerText = "Calibração não terminada. Tente novamente...";
                root.AppendChild(Calib_not_OFF);

                XmlNode Calib_step1 = doc.CreateElement("CALIB_STEP_1");
                Calib_step1.InnerText = "Passo 1 de 2 - A calibrar os 4mA";
                root.AppendChild(Calib_step1);

                XmlNode Calib_step2 = doc.CreateElement("CALIB_STEP_2");
                Calib_step2.InnerText = "Passo 2 de 2 - A calibrar os 19mA";
                root.AppendChild(Calib_step2);

                // The error-condition and scale keys exist only in the Portuguese and Spanish
                // tables.
                XmlNode Error_Condition = doc.CreateElement("ERROR_CONDITION");
                Error_Condition.InnerText = "Condição de erro";
                root.AppendChild(Error_Condition);

                XmlNode current_error_up = doc.CreateElement("NAMUR_UPSCALE");
                current_error_up.InnerText = "Namur NE43 Escala Superior";
                root.AppendChild(current_error_up);

                XmlNode current_error_down = doc.CreateElement("NAMUR_DOWNSCALE");
                current_error_down.InnerText = "Namur NE43 Escala Inferior";
                root.AppendChild(current_error_down);

                XmlNode current_error_up_user = doc.CreateElement("USER_UPSCALE");
                current_error_up_user.InnerText = "Escala Superior Utilizador";
                root.AppendChild(current_error_up_user);

                XmlNode current_error_down_user = doc.CreateElement("USER_DOWNSCALE");
                current_error_down_user.InnerText = "Escala Inferior Utilizador";
                root.AppendChild(current_error_down_user);

                XmlNode current_offset = doc.CreateElement("CURRENT_OFFSET");
                current_offset.InnerText = "Desvio de Corrente";
                root.AppendChild(current_offset);

                XmlNode mili_volts = doc.CreateElement("MILIVOLTS");
                mili_volts.InnerText = "mV";
                root.AppendChild(mili_volts);

                XmlNode res_max = doc.CreateElement("RES_MAX");
                res_max.InnerText = "Resistência Máx.";
                root.AppendChild(res_max);

                XmlNode res_min = doc.CreateElement("RES_MIN");
                res_min.InnerText = "Resistência Mín.";
                root.AppendChild(res_min);

                XmlNode tens_max = doc.CreateElement("TENS_MAX");
                tens_max.InnerText = "Tensão Máx.";
                root.AppendChild(tens_max);

                XmlNode tens_min = doc.CreateElement("TENS_MIN");
                tens_min.InnerText = "Tensão Mín.";
                root.AppendChild(tens_min);                

                XmlNode get_temp = doc.CreateElement("GET_TEMPERATURE");
                get_temp.InnerText = "Ler Temperatura";
                root.AppendChild(get_temp);                

                XmlNode get_milivolts = doc.CreateElement("GET_MILIVOLTS");
                get_milivolts.InnerText = "Ler MiliVolts";
                root.AppendChild(get_milivolts);

                XmlNode get_resitance = doc.CreateElement("GET_RESISTANCE");
                get_resitance.InnerText = "Ler Resistência";
                root.AppendChild(get_resitance);

                XmlNode warning = doc.CreateElement("WARNING");
                warning.InnerText = "Aviso";
                root.AppendChild(warning);

                XmlNode no_device = doc.CreateElement("GET_DEVICE_INFO");
                no_device.InnerText = "Não foi encontrado nenhum dispositivo. Tente novamente por favor. Se o problema persistir contacte o seu fornecedor.";
                root.AppendChild(no_device);

                XmlNode config_no = doc.CreateElement("SEND_CONFIG");
                // The two literals are joined into one string in the element text.
                config_no.InnerText = "O envio da configuração falhou. Tente novamente por favor."
                                      + "Se o problema persistir contacte o seu fornecedor.";
                root.AppendChild(config_no);

                XmlNode comm_error = doc.CreateElement("COMUNICATION_ERROR");
                comm_error.InnerText = "Erro de Comunicação";
                root.AppendChild(comm_error);

                XmlNode connect = doc.CreateElement("BTN_CONNECT");
                connect.InnerText = "Ligar";
                root.AppendChild(connect);

                XmlNode read = doc.CreateElement("BTN_READ");
                read.InnerText = "Ler";
                root.AppendChild(read);

                XmlNode write = doc.CreateElement("BTN_WRITE");
                write.InnerText = "Escrever";
                root.AppendChild(write);

                XmlNode report = doc.CreateElement("BTN_PDF");
                report.InnerText = "Relatório";
                root.AppendChild(report);

                XmlNode default_settings = doc.CreateElement("BTN_LOAD_DEF");
                default_settings.InnerText = "Definições Fábrica";
                root.AppendChild(default_settings);                

                XmlNode calib_sensor = doc.CreateElement("BTN_CALIB");
                calib_sensor.InnerText = "Calibração";
                root.AppendChild(calib_sensor);

                XmlNode param_range = doc.CreateElement("PARAMETER");
                param_range.InnerText = "Limites: ";
                root.AppendChild(param_range);

                XmlNode param_max = doc.CreateElement("MAXIMUM");
                param_max.InnerText = "Máximo: ";
                root.AppendChild(param_max);

                // MAXIMUM_A and MINIMUM_A hold the feminine forms alongside the masculine MAXIMUM
                // and MINIMUM.
                XmlNode param_max_a = doc.CreateElement("MAXIMUM_A");
                param_max_a.InnerText = "Máxima: ";
                root.AppendChild(param_max_a);

                XmlNode param_min = doc.CreateElement("MINIMUM");
                param_min.InnerText = "Mínimo: ";
                root.AppendChild(param_min);

                XmlNode param_min_a = doc.CreateElement("MINIMUM_A");
                param_min_a.InnerText = "Mínima: ";
                root.AppendChild(param_min_a);

                XmlNode tool_tip_open = doc.CreateElement("TOOLTIP_OPEN");
                tool_tip_open.InnerText = "Abrir um configuração guardada";
                root.AppendChild(tool_tip_open);

                XmlNode tool_tip_save = doc.CreateElement("TOOLTIP_SAVE");
                tool_tip_save.InnerText = "Guardar a configuração actual";
                root.AppendChild(tool_tip_save);

                XmlNode tool_tip_save_as = doc.CreateElement("TOOLTIP_SAVE_AS");
                tool_tip_save_as.InnerText = "Guardar a configuração actual noutro ficheiro";
                root.AppendChild(tool_tip_save_as);

                XmlNode tool_tip_read = doc.CreateElement("TOOLTIP_READ");
                tool_tip_read.InnerText = "Ler as configurações do dispositivo";
                root.AppendChild(tool_tip_read);

                XmlNode tool_tip_write = doc.CreateElement("TOOLTIP_WRITE");
                tool_tip_write.InnerText = "Escrever as configurações no dispositivo";
                root.AppendChild(tool_tip_write);

                XmlNode tool_tip_pdf = doc.CreateElement("TOOLTIP_PDF");
                tool_tip_pdf.InnerText = "Gerar um relatório da configuração em PDF";
                root.AppendChild(tool_tip_pdf);

                XmlNode tool_tip_default = doc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                tool_tip_default.InnerText = "Escrever as configurações de fábrica";
                root.AppendChild(tool_tip_default);

                XmlNode tool_tip_description = doc.CreateElement("TOOLTIP_DESC");
                tool_tip_description.InnerText = "Frase descritiva do transmissor";
                root.AppendChild(tool_tip_description);

                XmlNode tool_refresh_time = doc.CreateElement("TOOLTIP_REFRESH");
                tool_refresh_time.InnerText = "Período de actualização da saída em milisegundos";
                root.AppendChild(tool_refresh_time);

                XmlNode sensor_type = doc.CreateElement("TOOLTIP_SENSOR");
                sensor_type.InnerText = "Tipo de sensor ligado ao transmissor";
                root.AppendChild(sensor_type);

                XmlNode tool_tip_temp = doc.CreateElement("TOOLTIP_TEMPERATURE");
                tool_tip_temp.InnerText = "Gama de operação de temperatura do sensor";
                root.AppendChild(tool_tip_temp);

                XmlNode tool_tip_mili = doc.CreateElement("TOOLTIP_MILIVOLTS");
                tool_tip_mili.InnerText = "Gama de operação em milivolts";
                root.AppendChild(tool_tip_mili);

                XmlNode tool_tip_res = doc.CreateElement("TOOLTIP_RESISTANCE");
                tool_tip_res.InnerText = "Gama de operação em ohms";
                root.AppendChild(tool_tip_res);

                XmlNode tool_tip_ohms = doc.CreateElement("TOOLTIP_OHMS");
                tool_tip_ohms.InnerText = "Clicar no botão Medir para medir a resistência ligada ao transmissor";
                root.AppendChild(tool_tip_ohms);

                XmlNode tool_measure_ohms = doc.CreateElement("TOOLTIP_BTN_MEASURE_OHMS");
                tool_measure_ohms.InnerText = "Medir a resistência ligada ao transmissor";
                root.AppendChild(tool_measure_ohms);

                XmlNode tool_measure_temp = doc.CreateElement("TOOLTIP_BTN_MEASURE_TEMP");
                tool_measure_temp.InnerText = "Medir a temperatura do sensor";
                root.AppendChild(tool_measure_temp);

                XmlNode tool_txt_temp = doc.CreateElement("TOOLTIP_TXT_TEMP");
                // The escaped quotation marks become literal quotes in the element text; inside
                // element content they need no XML escaping.
                tool_txt_temp.InnerText = "Clique no botão \"Ler Temperatura\" para medir a temperatura do sensor";
                root.AppendChild(tool_txt_temp);

                XmlNode tool_tip_curr = doc.CreateElement("TOOLTIP_CURR");
                tool_tip_curr.InnerText = "Gama de saída da corrente em miliamperes";
                root.AppendChild(tool_tip_curr);

                XmlNode tool_tip_invert = doc.CreateElement("TOOLTIP_INVERT");
                tool_tip_invert.InnerText = "Inverter a saída em corrente";
                root.AppendChild(tool_tip_invert);

                XmlNode tool_tip_curr_offset = doc.CreateElement("TOOLTIP_CURR_OFFSET");
                tool_tip_curr_offset.InnerText = "Desvio da corrente de saída em miliamperes";
                root.AppendChild(tool_tip_curr_offset);

                XmlNode tool_tip_error = doc.CreateElement("TOOLTIP_ERROR");
                tool_tip_error.InnerText = "Corrente de saída quando o sensor está abaixo da gama de operação";
                root.AppendChild(tool_tip_error);

                XmlNode tool_tip_error_up = doc.CreateElement("TOOLTIP_ERROR_UP");
                tool_tip_error_up.InnerText = "Corrente de saída quando o sensor está acima da gama de operação";
                root.AppendChild(tool_tip_error_up);

                XmlNode final_stage_limit = doc.CreateElement("TOOLTIP_CURRENT_LIMIT");
                final_stage_limit.InnerText = "Limite da corrente de saída. Norma Namur NE43 ou definida pelo utilizador.";
                root.AppendChild(final_stage_limit);

                XmlNode tool_tip_namur = doc.CreateElement("TOOLTIP_NAMUR");
                tool_tip_namur.InnerText = "Corrente de saída de acordo com a norma Namur NE43 ou definida pelo utilizador.";
                root.AppendChild(tool_tip_namur);

                XmlNode tool_tip_namur_down = doc.CreateElement("TOOLTIP_DOWNSCALE_ERROR");
                tool_tip_namur_down.InnerText = "Corrente de saída no caso de falha do sensor. Fim de escala inferior.";
                root.AppendChild(tool_tip_namur_down);

                XmlNode tool_tip_namur_up = doc.CreateElement("TOOLTIP_UPSCALE_ERROR");
                tool_tip_namur_up.InnerText = "Corrente de saída no caso de falha do sensor. Fim de escala superior.";
                root.AppendChild(tool_tip_namur_up);

                XmlNode Load_default = doc.CreateElement("LOAD_DEFAULT");
                Load_default.InnerText = "Carregar definições de fábrica";
                root.AppendChild(Load_default);

                XmlNode tool_tip_calib = doc.CreateElement("TOOLTIP_CALIB");
                tool_tip_calib.InnerText = "Calibrar o transmissor";
                root.AppendChild(tool_tip_calib);
                
                XmlNode Temperature = doc.CreateElement("TEMPERATURE");
                Temperature.InnerText = "Temperatura";
                root.AppendChild(Temperature);

                XmlNode Resistance = doc.CreateElement("RESISTANCE");
                Resistance.InnerText = "Resistência";
                root.AppendChild(Resistance);

                XmlNode Tension = doc.CreateElement("TENSION");
                Tension.InnerText = "Tensão";
                root.AppendChild(Tension);

                XmlNode Current = doc.CreateElement("CURRENT");
                Current.InnerText = "Corrente";
                root.AppendChild(Current);

                XmlNode Continuous = doc.CreateElement("CONTINUOS");
                Continuous.InnerText = "Continuo";
                root.AppendChild(Continuous);

                XmlNode Error_Limits = doc.CreateElement("ERROR_LIMITS");
                Error_Limits.InnerText = "Limites de erro";
                root.AppendChild(Error_Limits);

                XmlNode Downscale = doc.CreateElement("DOWNSCALE");
                Downscale.InnerText = "Falha no sensor";
                root.AppendChild(Downscale);

                XmlNode Current_Limits = doc.CreateElement("CURR_LIMITS");
                Current_Limits.InnerText = "Limites de Corrente";
                root.AppendChild(Current_Limits);

                XmlNode invalid_config = doc.CreateElement("INVALID_CONFIG");
                invalid_config.InnerText = "O ficheiro escolhido é inválido para este modelo de transmissor.";
                root.AppendChild(invalid_config);

                XmlNode invalid_config_2 = doc.CreateElement("CORRUPT_FILE");
                invalid_config_2.InnerText = "O ficheiro escolhido é inválido para este modelo de transmissor ou está danificado.";
                root.AppendChild(invalid_config_2);

                XmlNode Wrong_Device = doc.CreateElement("WRONG_DEVICE");
                Wrong_Device.InnerText = "Está a tentar ler o dispositivo errado. Use o botão Procurar e Ligar, por favor...";
                root.AppendChild(Wrong_Device);

                XmlNode Report_Title = doc.CreateElement("REPORT_TITLE");
                Report_Title.InnerText = "Transmissor de Temperatura Termopar";
                root.AppendChild(Report_Title);

                XmlNode file_saved = doc.CreateElement("UNSAVED_QUESTION");
                file_saved.InnerText = "Pretende guardar as alterações realizadas no ficheiro ";
                root.AppendChild(file_saved);

                XmlNode advanced_options = doc.CreateElement("BTN_ADVANCED_OPTIONS");
                advanced_options.InnerText = "Opções Avançadas";
                root.AppendChild(advanced_options);

                XmlNode tool_tip_advanced_options = doc.CreateElement("TOOLTIP_AVANCADAS");
                tool_tip_advanced_options.InnerText = "Mostrar opções avançadas";
                root.AppendChild(tool_tip_advanced_options);

                XmlNode basic_options = doc.CreateElement("BTN_BASIC_OPTIONS");
                basic_options.InnerText = "Opções Básicas";
                root.AppendChild(basic_options);

                XmlNode tool_tip_basic_options = doc.CreateElement("TOOLTIP_BASIC_OPTIONS");
                tool_tip_basic_options.InnerText = "Mostrar opções básicas";
                root.AppendChild(tool_tip_basic_options);

                // Saved only if every element above was created.
                doc.Save(FileName);

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating Portuguese Language File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Builds a table with the same keys and texts as the English one, saved as its own file.
        /// Selecting JAPANESE therefore finds THP101_JAPANESE.xml and reads these texts.
        /// </summary>
        private void Create_Japanese_File(String FileName)
        {
            try
            {
                if (File.Exists(FileName))
                {
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;

                    File.Delete(FileName);
                }
                XmlDocument doc = new XmlDocument();

                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(docNode);

                XmlNode root = doc.CreateElement("ROOT");
                doc.AppendChild(root);

                // Same version stamp as the other generated files, so this file is rebuilt
                // together with them.
                XmlNode Version = doc.CreateElement("VERSION");
                Version.InnerText = AssemblyVersion;
                root.AppendChild(Version);

                XmlNode open_config = doc.CreateElement("OPEN_CONFIG");
                open_config.InnerText = "Open";
                root.AppendChild(open_config);

                XmlNode save_config = doc.CreateElement("SAVE_CONFIG");
                save_config.InnerText = "Save";
                root.AppendChild(save_config);

                XmlNode save_config_as = doc.CreateElement("SAVE_CONFIG_AS");
                save_config_as.InnerText = "Save As";
                root.AppendChild(save_config_as);

                XmlNode close_config = doc.CreateElement("CLOSE");
                close_config.InnerText = "End";
                root.AppendChild(close_config);

                XmlNode tools = doc.CreateElement("TOOLS");
                tools.InnerText = "Tools";
                root.AppendChild(tools);

                XmlNode Get_config = doc.CreateElement("GET_CONFIG");
                Get_config.InnerText = "Read Configuration";
                root.AppendChild(Get_config);

                Get_config = doc.CreateElement("SEND_CONFIG");
                Get_config.InnerText = "Write Configuration";
                root.AppendChild(Get_config);

                Get_config = doc.CreateElement("SEARCH_CONNECT");
                Get_config.InnerText = "Search and Connect";
                root.AppendChild(Get_config);

                XmlNode trans_calib = doc.CreateElement("TRANS_CALIB");
                trans_calib.InnerText = "Transmitter Calibration";
                root.AppendChild(trans_calib);

                XmlNode config = doc.CreateElement("CONFIGURATION");
                config.InnerText = "Configuration";
                root.AppendChild(config);

                XmlNode trans_descri = doc.CreateElement("TRANS_DESCRI");
                trans_descri.InnerText = "Serial Number";
                root.AppendChild(trans_descri);

                XmlNode Refresh_Time = doc.CreateElement("REFRESH_TIME");
                Refresh_Time.InnerText = "Refresh Time";
                root.AppendChild(Refresh_Time);

                XmlNode Sensor_Type = doc.CreateElement("SENSOR_TYPE");
                Sensor_Type.InnerText = "Sensor Type";
                root.AppendChild(Sensor_Type);

                XmlNode Input_config = doc.CreateElement("INPUT_CONFIG");
                Input_config.InnerText = "Input Configurations";
                root.AppendChild(Input_config);

                XmlNode Output_config = doc.CreateElement("OUTPUT_CONFIG");
                Output_config.InnerText = "Output Configurations";
                root.AppendChild(Output_config);

                XmlNode Temp_Limit_Min = doc.CreateElement("TEMP_MIN");
                Temp_Limit_Min.InnerText = "Temperature Min.";
                root.AppendChild(Temp_Limit_Min);

                XmlNode Temp_Limit_Max = doc.CreateElement("TEMP_MAX");
                Temp_Limit_Max.InnerText = "Temperature Max.";
                root.AppendChild(Temp_Limit_Max);

                XmlNode Unit_Degrees = doc.CreateElement("UNIT_DEGREES");
                Unit_Degrees.InnerText = "ºC";
                root.AppendChild(Unit_Degrees);

                XmlNode Res_Wires = doc.CreateElement("RESIST_WIRES");
                Res_Wires.InnerText = "Resistance of the Wires";
                root.AppendChild(Res_Wires);

                XmlNode Meas = doc.CreateElement("MEASURE");
                Meas.InnerText = "Measure";
                root.AppendChild(Meas);

                XmlNode current_max = doc.CreateElement("CURRENT_MAX");
                current_max.InnerText = "Current Max.";
                root.AppendChild(current_max);

                XmlNode current_min = doc.CreateElement("CURRENT_MIN");
                current_min.InnerText = "Current Min.";
                root.AppendChild(current_min);

                XmlNode Invert_out = doc.CreateElement("INVERT_OUTPUT");
                Invert_out.InnerText = "Invert Output";
                root.AppendChild(Invert_out);

                XmlNode error_current_min = doc.CreateElement("DOWN_ERROR");
                error_current_min.InnerText = "Lower Limit";
                root.AppendChild(error_current_min);

                XmlNode error_current_max = doc.CreateElement("UP_ERROR");
                error_current_max.InnerText = "Upper Limit";
                root.AppendChild(error_current_max);

                XmlNode Namur_Standard = doc.CreateElement("NAMUR_STANDARD");
                Namur_Standard.InnerText = "Namur NE43";
                root.AppendChild(Namur_Standard);

                XmlNode Current_Units = doc.CreateElement("CURRENT_UNITS");
                Current_Units.InnerText = "mA";
                root.AppendChild(Current_Units);

                XmlNode Pt100 = doc.CreateElement("PT100");
                Pt100.InnerText = "PT100";
                root.AppendChild(Pt100);

                XmlNode Ohms_Units = doc.CreateElement("OHMS_UNITS");
                Ohms_Units.InnerText = "ohms";
                root.AppendChild(Ohms_Units);

                XmlNode start_Measure = doc.CreateElement("START");
                start_Measure.InnerText = "Start";
                root.AppendChild(start_Measure);

                XmlNode restart_Measure = doc.CreateElement("RESTART");
                restart_Measure.InnerText = "ReStart";
                root.AppendChild(restart_Measure);

                XmlNode Adjust_Current = doc.CreateElement("ADJUST_CURRENT");
                Adjust_Current.InnerText = "Adjust Current";
                root.AppendChild(Adjust_Current);

                XmlNode Increment = doc.CreateElement("INCREMENT");
                Increment.InnerText = "Increment";
                root.AppendChild(Increment);

                XmlNode Decrement = doc.CreateElement("DECREMENT");
                Decrement.InnerText = "Decrement";
                root.AppendChild(Decrement);

                XmlNode Commands = doc.CreateElement("COMMANDS");
                Commands.InnerText = "Commands";
                root.AppendChild(Commands);

                XmlNode Save = doc.CreateElement("SAVE");
                Save.InnerText = "Save";
                root.AppendChild(Save);

                XmlNode current_inc = doc.CreateElement("CURRENT_INCREMENTED");
                current_inc.InnerText = "Current Incremented";
                root.AppendChild(current_inc);

                XmlNode current_not_inc = doc.CreateElement("CURRENT_NOT_INCREMENTED");
                current_not_inc.InnerText = "Current Not Incremented. Please Retry...";
                root.AppendChild(current_not_inc);

                XmlNode current_dnc = doc.CreateElement("CURRENT_DECREMENTED");
                current_dnc.InnerText = "Current Decremented";
                root.AppendChild(current_dnc);

                XmlNode current_not_dnc = doc.CreateElement("CURRENT_NOT_DECREMENTED");
                current_not_dnc.InnerText = "Current Not Decremented. Please Retry...";
                root.AppendChild(current_not_dnc);

                XmlNode Calib_ON = doc.CreateElement("CALIB_STARTED");
                Calib_ON.InnerText = "Calibration Started";
                root.AppendChild(Calib_ON);

                XmlNode Calib_not_ON = doc.CreateElement("CALIB_NOT_STARTED");
                Calib_not_ON.InnerText = "Calibration Not Started. Please Retry...";
                root.AppendChild(Calib_not_ON);

                XmlNode Calib_save = doc.CreateElement("CALIB_SAVED");
                Calib_save.InnerText = "Calibration Saved";
                root.AppendChild(Calib_save);

                XmlNode Calib_not_save = doc.CreateElement("CALIB_NOT_SAVED");
                Calib_not_save.InnerText = "Calibration Not Saved. Please Retry...";
                root.AppendChild(Calib_not_save);

                XmlNode Calib_End = doc.CreateElement("CALIB_ENDED");
                Calib_End.InnerText = "Calibration donne";
                root.AppendChild(Calib_End);

                XmlNode Calib_not_OFF = doc.CreateElement("CALIB_NOT_ENDED");
                Calib_not_OFF.InnerText = "Calibration not ended. Please retry...";
                root.AppendChild(Calib_not_OFF);

                XmlNode Calib_step1 = doc.CreateElement("CALIB_STEP_1");
                Calib_step1.InnerText = "Step 1 of 2 - Calibrating 4mA";
                root.AppendChild(Calib_step1);

                XmlNode Calib_step2 = doc.CreateElement("CALIB_STEP_2");
                Calib_step2.InnerText = "Step 2 of 2 - Calibrating 20mA";
                root.AppendChild(Calib_step2);


                XmlNode current_offset = doc.CreateElement("CURRENT_OFFSET");
                current_offset.InnerText = "Current Offset";
                root.AppendChild(current_offset);

                XmlNode mili_volts = doc.CreateElement("MILIVOLTS");
                mili_volts.InnerText = "mV";
                root.AppendChild(mili_volts);

                XmlNode res_max = doc.CreateElement("RES_MAX");
                res_max.InnerText = "Resistance Max.";
                root.AppendChild(res_max);

                XmlNode res_min = doc.CreateElement("RES_MIN");
                res_min.InnerText = "Resistance Min.";
                root.AppendChild(res_min);

                XmlNode tens_max = doc.CreateElement("TENS_MAX");
                tens_max.InnerText = "Tension Max.";
                root.AppendChild(tens_max);

                XmlNode tens_min = doc.CreateElement("TENS_MIN");
                tens_min.InnerText = "Tension Min.";
                root.AppendChild(tens_min);


                XmlNode get_temp = doc.CreateElement("GET_TEMPERATURE");
                get_temp.InnerText = "Read Temperature";
                root.AppendChild(get_temp);


                XmlNode get_milivolts = doc.CreateElement("GET_MILIVOLTS");
                get_milivolts.InnerText = "Read MiliVolts";
                root.AppendChild(get_milivolts);

                XmlNode get_resitance = doc.CreateElement("GET_RESISTANCE");
                get_resitance.InnerText = "Read Resistance";
                root.AppendChild(get_resitance);

                XmlNode warning = doc.CreateElement("WARNING");
                warning.InnerText = "Warning";
                root.AppendChild(warning);

                XmlNode no_device = doc.CreateElement("GET_DEVICE_INFO");
                no_device.InnerText = "No device found. Please verify if your device is connected correctly. If the problem persist, please contact your product supplier.";
                root.AppendChild(no_device);

                XmlNode config_no = doc.CreateElement("SEND_CONFIG");
                config_no.InnerText = "Sending configuration failed. Please retry. If the problem persist, please contact your product supplier.";
                root.AppendChild(config_no);

                XmlNode comm_error = doc.CreateElement("COMUNICATION_ERROR");
                comm_error.InnerText = "Comunication Error.";
                root.AppendChild(comm_error);

                XmlNode connect = doc.CreateElement("BTN_CONNECT");
                connect.InnerText = "Connect";
                root.AppendChild(connect);

                XmlNode read = doc.CreateElement("BTN_READ");
                read.InnerText = "Read Device";
                root.AppendChild(read);

                XmlNode write = doc.CreateElement("BTN_WRITE");
                write.InnerText = "Write Device";
                root.AppendChild(write);

                XmlNode report = doc.CreateElement("BTN_PDF");
                report.InnerText = "Report";
                root.AppendChild(report);

                XmlNode default_settings = doc.CreateElement("BTN_LOAD_DEF");
                default_settings.InnerText = "Load Default";
                root.AppendChild(default_settings);

                XmlNode calib_sensor = doc.CreateElement("BTN_CALIB");
                calib_sensor.InnerText = "Calibration";
                root.AppendChild(calib_sensor);


                XmlNode param_range = doc.CreateElement("PARAMETER");
                param_range.InnerText = "Limits: ";
                root.AppendChild(param_range);

                XmlNode param_max = doc.CreateElement("MAXIMUM");
                param_max.InnerText = "Maximum: ";
                root.AppendChild(param_max);

                XmlNode param_min = doc.CreateElement("MINIMUM");
                param_min.InnerText = "Minimum: ";
                root.AppendChild(param_min);

                XmlNode tool_tip_open = doc.CreateElement("TOOLTIP_OPEN");
                tool_tip_open.InnerText = "Click to open a saved configuration";
                root.AppendChild(tool_tip_open);

                XmlNode tool_tip_save = doc.CreateElement("TOOLTIP_SAVE");
                tool_tip_save.InnerText = "Click to save the current configuration";
                root.AppendChild(tool_tip_save);

                XmlNode tool_tip_save_as = doc.CreateElement("TOOLTIP_SAVE_AS");
                tool_tip_save_as.InnerText = "Click to save the current configuration at diferent file";
                root.AppendChild(tool_tip_save_as);

                XmlNode tool_tip_read = doc.CreateElement("TOOLTIP_READ");
                tool_tip_read.InnerText = "Click to read configurations from the device";
                root.AppendChild(tool_tip_read);

                XmlNode tool_tip_write = doc.CreateElement("TOOLTIP_WRITE");
                tool_tip_write.InnerText = "Click to write configurations to device";
                root.AppendChild(tool_tip_write);

                XmlNode tool_tip_pdf = doc.CreateElement("TOOLTIP_PDF");
                tool_tip_pdf.InnerText = "Click to generate the configuration report.";
                root.AppendChild(tool_tip_pdf);

                XmlNode tool_tip_default = doc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                tool_tip_default.InnerText = "Click to load default factory settings";
                root.AppendChild(tool_tip_default);

                XmlNode tool_tip_description = doc.CreateElement("TOOLTIP_DESC");
                tool_tip_description.InnerText = "String descriptor of transmitter";
                root.AppendChild(tool_tip_description);

                XmlNode tool_refresh_time = doc.CreateElement("TOOLTIP_REFRESH");
                tool_refresh_time.InnerText = "Time in miliseconds to update the Transmitter output";
                root.AppendChild(tool_refresh_time);

                XmlNode sensor_type = doc.CreateElement("TOOLTIP_SENSOR");
                sensor_type.InnerText = "Choose the temperature sensor";
                root.AppendChild(sensor_type);

                XmlNode tool_tip_temp = doc.CreateElement("TOOLTIP_TEMPERATURE");
                tool_tip_temp.InnerText = "Operating Temperature range";
                root.AppendChild(tool_tip_temp);

                XmlNode tool_tip_mili = doc.CreateElement("TOOLTIP_MILIVOLTS");
                tool_tip_mili.InnerText = "Operating Milivolts range";
                root.AppendChild(tool_tip_mili);

                XmlNode tool_tip_res = doc.CreateElement("TOOLTIP_RESISTANCE");
                tool_tip_res.InnerText = "Operating Resistance range";
                root.AppendChild(tool_tip_res);

                XmlNode tool_tip_ohms = doc.CreateElement("TOOLTIP_OHMS");
                tool_tip_ohms.InnerText = "Click on Measure button to measure the cable resistance.";
                root.AppendChild(tool_tip_ohms);

                XmlNode tool_measure_ohms = doc.CreateElement("TOOLTIP_BTN_MEASURE_OHMS");
                tool_measure_ohms.InnerText = "Click to measure the cable resistance.";
                root.AppendChild(tool_measure_ohms);

                XmlNode tool_measure_temp = doc.CreateElement("TOOLTIP_BTN_MEASURE_TEMP");
                tool_measure_temp.InnerText = "Click to measure sensor temperature.";
                root.AppendChild(tool_measure_temp);

                XmlNode tool_txt_temp = doc.CreateElement("TOOLTIP_TXT_TEMP");
                tool_txt_temp.InnerText = "Click on the button to measure sensor temperature.";
                root.AppendChild(tool_txt_temp);

                XmlNode tool_tip_curr = doc.CreateElement("TOOLTIP_CURR");
                tool_tip_curr.InnerText = "Current Output range";
                root.AppendChild(tool_tip_curr);

                XmlNode tool_tip_invert = doc.CreateElement("TOOLTIP_INVERT");
                tool_tip_invert.InnerText = "Toggle the output current mode.";
                root.AppendChild(tool_tip_invert);

                XmlNode tool_tip_curr_offset = doc.CreateElement("TOOLTIP_CURR_OFFSET");
                tool_tip_curr_offset.InnerText = "Current output offset in mA.";
                root.AppendChild(tool_tip_curr_offset);

                XmlNode tool_tip_error = doc.CreateElement("TOOLTIP_ERROR");
                tool_tip_error.InnerText = "Current when sensor is below of the operation range.";
                root.AppendChild(tool_tip_error);

                XmlNode tool_tip_error_up = doc.CreateElement("TOOLTIP_ERROR_UP");
                tool_tip_error_up.InnerText = "Current when sensor is above of the operation range.";
                root.AppendChild(tool_tip_error_up);

                XmlNode final_stage_limit = doc.CreateElement("TOOLTIP_CURRENT_LIMIT");
                final_stage_limit.InnerText = "Output Current limit. Namur NE43 or user define.";
                root.AppendChild(final_stage_limit);

                XmlNode tool_tip_namur = doc.CreateElement("TOOLTIP_NAMUR");
                tool_tip_namur.InnerText = "Output current according to NAMUR NE43 or user define.";
                root.AppendChild(tool_tip_namur);

                XmlNode tool_tip_namur_down = doc.CreateElement("TOOLTIP_DOWNSCALE_ERROR");
                tool_tip_namur_down.InnerText = "Define the current in case of fault error. Lower scale current.";
                root.AppendChild(tool_tip_namur_down);

                XmlNode tool_tip_namur_up = doc.CreateElement("TOOLTIP_UPSCALE_ERROR");
                tool_tip_namur_up.InnerText = "Define the current in case of fault error. Superior scale current.";
                root.AppendChild(tool_tip_namur_up);

                XmlNode Load_default = doc.CreateElement("LOAD_DEFAULT");
                Load_default.InnerText = "Loading transmitter settings to default";
                root.AppendChild(Load_default);

                XmlNode tool_tip_calib = doc.CreateElement("TOOLTIP_CALIB");
                tool_tip_calib.InnerText = "Click to calibrate the transmitter";
                root.AppendChild(tool_tip_calib);

                XmlNode Temperature = doc.CreateElement("TEMPERATURE");
                Temperature.InnerText = "Temperature";
                root.AppendChild(Temperature);

                XmlNode Resistance = doc.CreateElement("RESISTANCE");
                Resistance.InnerText = "Resistance";
                root.AppendChild(Resistance);

                XmlNode Tension = doc.CreateElement("TENSION");
                Tension.InnerText = "Voltage";
                root.AppendChild(Tension);

                XmlNode Current = doc.CreateElement("CURRENT");
                Current.InnerText = "Current";
                root.AppendChild(Current);

                XmlNode Continuous = doc.CreateElement("CONTINUOS");
                Continuous.InnerText = "Continuos";
                root.AppendChild(Continuous);

                XmlNode Error_Limits = doc.CreateElement("ERROR_LIMITS");
                Error_Limits.InnerText = "Error Limits";
                root.AppendChild(Error_Limits);

                XmlNode Downscale = doc.CreateElement("DOWNSCALE");
                Downscale.InnerText = "Sensor fault";
                root.AppendChild(Downscale);

                XmlNode Current_Limits = doc.CreateElement("CURR_LIMITS");
                Current_Limits.InnerText = "Current Limits";
                root.AppendChild(Current_Limits);

                XmlNode invalid_config = doc.CreateElement("INVALID_CONFIG");
                invalid_config.InnerText = "This file is invalid for this model.";
                root.AppendChild(invalid_config);

                XmlNode invalid_config_2 = doc.CreateElement("CORRUPT_FILE");
                invalid_config_2.InnerText = "This file is invalid for this model or is corrupted.";
                root.AppendChild(invalid_config_2);

                XmlNode Wrong_Device = doc.CreateElement("WRONG_DEVICE");
                Wrong_Device.InnerText = "You are trying to read a diferent device. Please click on Search and Connect button...";
                root.AppendChild(Wrong_Device);

                XmlNode Report_Title = doc.CreateElement("REPORT_TITLE");
                Report_Title.InnerText = "PT100 Temperature Transmitter";
                root.AppendChild(Report_Title);

                XmlNode file_saved = doc.CreateElement("UNSAVED_QUESTION");
                file_saved.InnerText = "Do you want to save the changes made to";
                root.AppendChild(file_saved);

                XmlNode advanced_options = doc.CreateElement("BTN_ADVANCED_OPTIONS");
                advanced_options.InnerText = "Advanced Options";
                root.AppendChild(advanced_options);

                XmlNode tool_tip_advanced_options = doc.CreateElement("TOOLTIP_AVANCADAS");
                tool_tip_advanced_options.InnerText = "Show advanced options";
                root.AppendChild(tool_tip_advanced_options);

                XmlNode basic_options = doc.CreateElement("BTN_BASIC_OPTIONS");
                basic_options.InnerText = "Basic Options";
                root.AppendChild(basic_options);

                XmlNode tool_tip_basic_options = doc.CreateElement("TOOLTIP_BASIC_OPTIONS");
                tool_tip_basic_options.InnerText = "Show basic options";
                root.AppendChild(tool_tip_basic_options);

                // Saved only if every element above was created.
                doc.Save(FileName);

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating Portuguese Language File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Key set matches the Portuguese table, including the error-condition, scale and feminine
        /// minimum and maximum keys that the English table lacks.
        /// </summary>
        private void Create_Spanish_File(String FileName)
        {
            try
            {
                if (File.Exists(FileName))
                {
                    if (AssemblyVersion == Get_Version_File(FileName))
                        return;

                    File.Delete(FileName);
                }
                XmlDocument doc = new XmlDocument();

                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(docNode);

                XmlNode root = doc.CreateElement("ROOT");
                doc.AppendChild(root);

                XmlNode Version = doc.CreateElement("VERSION");
                Version.InnerText = AssemblyVersion;
                root.AppendChild(Version);

                XmlNode open_config = doc.CreateElement("OPEN_CONFIG");
                open_config.InnerText = "Abrir";
                root.AppendChild(open_config);

                XmlNode save_config = doc.CreateElement("SAVE_CONFIG");
                save_config.InnerText = "Guardar";
                root.AppendChild(save_config);

                XmlNode save_config_as = doc.CreateElement("SAVE_CONFIG_AS");
                save_config_as.InnerText = "Guardar Como...";
                root.AppendChild(save_config_as);

                XmlNode close_config = doc.CreateElement("CLOSE");
                close_config.InnerText = "Cerrar";
                root.AppendChild(close_config);

                XmlNode tools = doc.CreateElement("TOOLS");
                tools.InnerText = "Herramientas";
                root.AppendChild(tools);

                XmlNode Get_config = doc.CreateElement("GET_CONFIG");
                Get_config.InnerText = "Leer";
                root.AppendChild(Get_config);

                Get_config = doc.CreateElement("SEND_CONFIG");
                Get_config.InnerText = "Escribir";
                root.AppendChild(Get_config);

                Get_config = doc.CreateElement("SEARCH_CONNECT");
                Get_config.InnerText = "Buscar y Conectarse";
                root.AppendChild(Get_config);

                XmlNode trans_calib = doc.CreateElement("TRANS_CALIB");
                trans_calib.InnerText = "Calibración del transmisor";
                root.AppendChild(trans_calib);

                XmlNode config = doc.CreateElement("CONFIGURATION");
                config.InnerText = "Configuración";
                root.AppendChild(config);

                XmlNode trans_descri = doc.CreateElement("TRANS_DESCRI");
                trans_descri.InnerText = "Número Série";
                root.AppendChild(trans_descri);

                XmlNode Refresh_Time = doc.CreateElement("REFRESH_TIME");
                Refresh_Time.InnerText = "Periodo Actualización";
                root.AppendChild(Refresh_Time);

                XmlNode Sensor_Type = doc.CreateElement("SENSOR_TYPE");
                Sensor_Type.InnerText = "Tipo de Sensor";
                root.AppendChild(Sensor_Type);

                XmlNode Input_config = doc.CreateElement("INPUT_CONFIG");
                Input_config.InnerText = "Configuraciones de Entrada";
                root.AppendChild(Input_config);

                XmlNode Output_config = doc.CreateElement("OUTPUT_CONFIG");
                Output_config.InnerText = "Configuraciones de Salida";
                root.AppendChild(Output_config);

                XmlNode Temp_Limit_Min = doc.CreateElement("TEMP_MIN");
                Temp_Limit_Min.InnerText = "Temperatura Mín.";
                root.AppendChild(Temp_Limit_Min);

                XmlNode Temp_Limit_Max = doc.CreateElement("TEMP_MAX");
                Temp_Limit_Max.InnerText = "Temperatura Máx.";
                root.AppendChild(Temp_Limit_Max);

                XmlNode Unit_Degrees = doc.CreateElement("UNIT_DEGREES");
                Unit_Degrees.InnerText = "ºC";
                root.AppendChild(Unit_Degrees);

                XmlNode Res_Wires = doc.CreateElement("RESIST_WIRES");
                Res_Wires.InnerText = "Resistencia de los Hilos";
                root.AppendChild(Res_Wires);

                XmlNode Meas = doc.CreateElement("MEASURE");
                Meas.InnerText = "Medir";
                root.AppendChild(Meas);

                XmlNode current_max = doc.CreateElement("CURRENT_MAX");
                current_max.InnerText = "Corriente Máxima";
                root.AppendChild(current_max);

                XmlNode current_min = doc.CreateElement("CURRENT_MIN");
                current_min.InnerText = "Corriente Mínima";
                root.AppendChild(current_min);

                XmlNode Invert_out = doc.CreateElement("INVERT_OUTPUT");
                Invert_out.InnerText = "Invertir la Salida";
                root.AppendChild(Invert_out);

                XmlNode error_current_min = doc.CreateElement("DOWN_ERROR");
                error_current_min.InnerText = "Corriente Mínima";
                root.AppendChild(error_current_min);

                XmlNode error_current_max = doc.CreateElement("UP_ERROR");
                error_current_max.InnerText = "Corriente Máxima";
                root.AppendChild(error_current_max);

                XmlNode Namur_Standard = doc.CreateElement("NAMUR_STANDARD");
                Namur_Standard.InnerText = "Namur NE43";
                root.AppendChild(Namur_Standard);

                XmlNode Current_Units = doc.CreateElement("CURRENT_UNITS");
                Current_Units.InnerText = "mA";
                root.AppendChild(Current_Units);

                XmlNode Pt100 = doc.CreateElement("PT100");
                Pt100.InnerText = "PT100";
                root.AppendChild(Pt100);

                XmlNode Ohms_Units = doc.CreateElement("OHMS_UNITS");
                Ohms_Units.InnerText = "ohms";
                root.AppendChild(Ohms_Units);

                XmlNode start_Measure = doc.CreateElement("START");
                start_Measure.InnerText = "Iniciar";
                root.AppendChild(start_Measure);

                XmlNode restart_Measure = doc.CreateElement("RESTART");
                restart_Measure.InnerText = "Reiniciar";
                root.AppendChild(restart_Measure);

                XmlNode Adjust_Current = doc.CreateElement("ADJUST_CURRENT");
                Adjust_Current.InnerText = "Ajustar Corriente";
                root.AppendChild(Adjust_Current);

                XmlNode Increment = doc.CreateElement("INCREMENT");
                Increment.InnerText = "Incrementar";
                root.AppendChild(Increment);

                XmlNode Decrement = doc.CreateElement("DECREMENT");
                Decrement.InnerText = "Decrementar";
                root.AppendChild(Decrement);

                XmlNode Commands = doc.CreateElement("COMMANDS");
                Commands.InnerText = "Comandos";
                root.AppendChild(Commands);

                XmlNode Save = doc.CreateElement("SAVE");
                Save.InnerText = "Guardar";
                root.AppendChild(Save);

                XmlNode current_inc = doc.CreateElement("CURRENT_INCREMENTED");
                current_inc.InnerText = "Corriente Incrementada";
                root.AppendChild(current_inc);

                XmlNode current_not_inc = doc.CreateElement("CURRENT_NOT_INCREMENTED");
                current_not_inc.InnerText = "La corriente no se incrementó. Inténtelo de nuevo ...";
                root.AppendChild(current_not_inc);

                XmlNode current_dnc = doc.CreateElement("CURRENT_DECREMENTED");
                current_dnc.InnerText = "Corriente Decrementada";
                root.AppendChild(current_dnc);

                XmlNode current_not_dnc = doc.CreateElement("CURRENT_NOT_DECREMENTED");
                current_not_dnc.InnerText = "Corriente no decrementada. Inténtelo de nuevo ...";
                root.AppendChild(current_not_dnc);

                XmlNode Calib_ON = doc.CreateElement("CALIB_STARTED");
                Calib_ON.InnerText = "Calibración Guardada";
                root.AppendChild(Calib_ON);

                XmlNode Calib_not_ON = doc.CreateElement("CALIB_NOT_STARTED");
                Calib_not_ON.InnerText = "Calibración no iniciada. Inténtelo de nuevo ...";
                root.AppendChild(Calib_not_ON);

                XmlNode Calib_save = doc.CreateElement("CALIB_SAVED");
                Calib_save.InnerText = "Calibración guardada";
                root.AppendChild(Calib_save);

                XmlNode Calib_not_save = doc.CreateElement("CALIB_NOT_SAVED");
                Calib_not_save.InnerText = "Calibración no guardada. Inténtelo de nuevo ...";
                root.AppendChild(Calib_not_save);

                XmlNode Calib_End = doc.CreateElement("CALIB_ENDED");
                Calib_End.InnerText = "Calibración terminada.";
                root.AppendChild(Calib_End);

                XmlNode Calib_not_OFF = doc.CreateElement("CALIB_NOT_ENDED");
                Calib_not_OFF.InnerText = "Calibración no terminada. Inténtelo de nuevo...";
                root.AppendChild(Calib_not_OFF);

                XmlNode Calib_step1 = doc.CreateElement("CALIB_STEP_1");
                Calib_step1.InnerText = "Passo 1 de 2 - A calibrar los 4mA";
                root.AppendChild(Calib_step1);

                XmlNode Calib_step2 = doc.CreateElement("CALIB_STEP_2");
                Calib_step2.InnerText = "Passo 2 de 2 - A calibrar los 19mA";
                root.AppendChild(Calib_step2);

                // Keys present only in the Portuguese and Spanish tables.
                XmlNode Error_Condition = doc.CreateElement("ERROR_CONDITION");
                Error_Condition.InnerText = "Condición de error";
                root.AppendChild(Error_Condition);

                XmlNode current_error_up = doc.CreateElement("NAMUR_UPSCALE");
                current_error_up.InnerText = "Namur NE43 Escala Superior";
                root.AppendChild(current_error_up);

                XmlNode current_error_down = doc.CreateElement("NAMUR_DOWNSCALE");
                current_error_down.InnerText = "Namur NE43 Escala Menor";
                root.AppendChild(current_error_down);

                XmlNode current_error_up_user = doc.CreateElement("USER_UPSCALE");
                current_error_up_user.InnerText = "Escala Superior Usuario";
                root.AppendChild(current_error_up_user);

                XmlNode current_error_down_user = doc.CreateElement("USER_DOWNSCALE");
                current_error_down_user.InnerText = "Escala Menor Usuario";
                root.AppendChild(current_error_down_user);

                XmlNode current_offset = doc.CreateElement("CURRENT_OFFSET");
                current_offset.InnerText = "Offset de Corriente";
                root.AppendChild(current_offset);

                XmlNode mili_volts = doc.CreateElement("MILIVOLTS");
                mili_volts.InnerText = "mV";
                root.AppendChild(mili_volts);

                XmlNode res_max = doc.CreateElement("RES_MAX");
                res_max.InnerText = "Resistencia Máx.";
                root.AppendChild(res_max);

                XmlNode res_min = doc.CreateElement("RES_MIN");
                res_min.InnerText = "Resistencia Mín.";
                root.AppendChild(res_min);

                XmlNode tens_max = doc.CreateElement("TENS_MAX");
                tens_max.InnerText = "Tension Máx.";
                root.AppendChild(tens_max);

                XmlNode tens_min = doc.CreateElement("TENS_MIN");
                tens_min.InnerText = "Tension Mín.";
                root.AppendChild(tens_min);


                XmlNode get_temp = doc.CreateElement("GET_TEMPERATURE");
                get_temp.InnerText = "Leer Temperatura";
                root.AppendChild(get_temp);


                XmlNode get_milivolts = doc.CreateElement("GET_MILIVOLTS");
                get_milivolts.InnerText = "Leer MiliVolts";
                root.AppendChild(get_milivolts);

                XmlNode get_resitance = doc.CreateElement("GET_RESISTANCE");
                get_resitance.InnerText = "Leer Resistencia";
                root.AppendChild(get_resitance);

                XmlNode warning = doc.CreateElement("WARNING");
                warning.InnerText = "Aviso";
                root.AppendChild(warning);

                XmlNode no_device = doc.CreateElement("GET_DEVICE_INFO");
                no_device.InnerText = "No se encontró dispositivo. Inténtelo de nuevo, por favor. Si el problema persiste, póngase en contacto con su distribuidor.";
                root.AppendChild(no_device);

                XmlNode config_no = doc.CreateElement("SEND_CONFIG");
                // The two literals are joined into one stored string.
                config_no.InnerText = "Envío de la configuración ha fallado. Inténtelo de nuevo favor."
                                      + "Se el problema persiste, contacte con su distribuidor.";
                root.AppendChild(config_no);

                XmlNode comm_error = doc.CreateElement("COMUNICATION_ERROR");
                comm_error.InnerText = "Error de Comunicacion";
                root.AppendChild(comm_error);

                XmlNode connect = doc.CreateElement("BTN_CONNECT");
                connect.InnerText = "Conectarse";
                root.AppendChild(connect);

                XmlNode read = doc.CreateElement("BTN_READ");
                read.InnerText = "Leer";
                root.AppendChild(read);

                XmlNode write = doc.CreateElement("BTN_WRITE");
                write.InnerText = "Escribir";
                root.AppendChild(write);

                XmlNode report = doc.CreateElement("BTN_PDF");
                report.InnerText = "Informe";
                root.AppendChild(report);

                XmlNode default_settings = doc.CreateElement("BTN_LOAD_DEF");
                default_settings.InnerText = "Definiciones Originales";
                root.AppendChild(default_settings);

                XmlNode calib_sensor = doc.CreateElement("BTN_CALIB");
                calib_sensor.InnerText = "Calibracion";
                root.AppendChild(calib_sensor);

                XmlNode param_range = doc.CreateElement("PARAMETER");
                param_range.InnerText = "Limites: ";
                root.AppendChild(param_range);

                XmlNode param_max = doc.CreateElement("MAXIMUM");
                param_max.InnerText = "Máximo: ";
                root.AppendChild(param_max);


                XmlNode param_max_a = doc.CreateElement("MAXIMUM_A");
                param_max_a.InnerText = "Máxima: ";
                root.AppendChild(param_max_a);

                XmlNode param_min = doc.CreateElement("MINIMUM");
                param_min.InnerText = "Mínimo: ";
                root.AppendChild(param_min);

                XmlNode param_min_a = doc.CreateElement("MINIMUM_A");
                param_min_a.InnerText = "Mínima: ";
                root.AppendChild(param_min_a);

                XmlNode tool_tip_open = doc.CreateElement("TOOLTIP_OPEN");
                tool_tip_open.InnerText = "Abrir una configuración guardada";
                root.AppendChild(tool_tip_open);

                XmlNode tool_tip_save = doc.CreateElement("TOOLTIP_SAVE");
                tool_tip_save.InnerText = "Guardar la configuración actual";
                root.AppendChild(tool_tip_save);

                XmlNode tool_tip_save_as = doc.CreateElement("TOOLTIP_SAVE_AS");
                tool_tip_save_as.InnerText = "Guardar la configuración actual en otro archivo";
                root.AppendChild(tool_tip_save_as);

                XmlNode tool_tip_read = doc.CreateElement("TOOLTIP_READ");
                tool_tip_read.InnerText = "Leer la configuración del dispositivo";
                root.AppendChild(tool_tip_read);

                XmlNode tool_tip_write = doc.CreateElement("TOOLTIP_WRITE");
                tool_tip_write.InnerText = "Escribir la configuración del dispositivo";
                root.AppendChild(tool_tip_write);

                XmlNode tool_tip_pdf = doc.CreateElement("TOOLTIP_PDF");
                tool_tip_pdf.InnerText = "Generar un informe de configuración en formato PDF";
                root.AppendChild(tool_tip_pdf);

                XmlNode tool_tip_default = doc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                tool_tip_default.InnerText = "Escribir las configuraciones de fábrica";
                root.AppendChild(tool_tip_default);

                XmlNode tool_tip_description = doc.CreateElement("TOOLTIP_DESC");
                tool_tip_description.InnerText = "Frase descriptiva del transmisor";
                root.AppendChild(tool_tip_description);

                XmlNode tool_refresh_time = doc.CreateElement("TOOLTIP_REFRESH");
                tool_refresh_time.InnerText = "Periodo de actualización de salida en milisegundos";
                root.AppendChild(tool_refresh_time);

                XmlNode sensor_type = doc.CreateElement("TOOLTIP_SENSOR");
                sensor_type.InnerText = "Tipo de sensor conectado al transmisor";
                root.AppendChild(sensor_type);

                XmlNode tool_tip_temp = doc.CreateElement("TOOLTIP_TEMPERATURE");
                tool_tip_temp.InnerText = "Rango de temperatura de operation del sensor";
                root.AppendChild(tool_tip_temp);

                XmlNode tool_tip_mili = doc.CreateElement("TOOLTIP_MILIVOLTS");
                tool_tip_mili.InnerText = "Rango de operation en milivolts";
                root.AppendChild(tool_tip_mili);

                XmlNode tool_tip_res = doc.CreateElement("TOOLTIP_RESISTANCE");
                tool_tip_res.InnerText = "Rango de operation en ohms";
                root.AppendChild(tool_tip_res);

                XmlNode tool_tip_ohms = doc.CreateElement("TOOLTIP_OHMS");
                tool_tip_ohms.InnerText = "Haga clic en el botón Medir para medir la resistencia conectada al transmisor";
                root.AppendChild(tool_tip_ohms);

                XmlNode tool_measure_ohms = doc.CreateElement("TOOLTIP_BTN_MEASURE_OHMS");
                tool_measure_ohms.InnerText = "Medir la resistencia conectada al transmisor";
                root.AppendChild(tool_measure_ohms);

                XmlNode tool_measure_temp = doc.CreateElement("TOOLTIP_BTN_MEASURE_TEMP");
                tool_measure_temp.InnerText = "Medir la temperatura de sensor";
                root.AppendChild(tool_measure_temp);

                XmlNode tool_txt_temp = doc.CreateElement("TOOLTIP_TXT_TEMP");
                // The escaped quotes end up as literal quotation marks in the text.
                tool_txt_temp.InnerText = "Clic en el botão \"Leer Temperatura\" para medir la temperatura del sensor";
                root.AppendChild(tool_txt_temp);

                XmlNode tool_tip_curr = doc.CreateElement("TOOLTIP_CURR");
                tool_tip_curr.InnerText = "Rango de corriente de salida en miliamperes";
                root.AppendChild(tool_tip_curr);

                XmlNode tool_tip_invert = doc.CreateElement("TOOLTIP_INVERT");
                tool_tip_invert.InnerText = "Invertir la corriente de salida";
                root.AppendChild(tool_tip_invert);

                XmlNode tool_tip_curr_offset = doc.CreateElement("TOOLTIP_CURR_OFFSET");
                tool_tip_curr_offset.InnerText = "Offset de corriente de salida en miliamperes";
                root.AppendChild(tool_tip_curr_offset);

                XmlNode tool_tip_error = doc.CreateElement("TOOLTIP_ERROR");
                tool_tip_error.InnerText = "Corriente de salida quando el sensor está abajo del rango de operacion";
                root.AppendChild(tool_tip_error);

                XmlNode tool_tip_error_up = doc.CreateElement("TOOLTIP_ERROR_UP");
                tool_tip_error_up.InnerText = "Corriente de salida quando el sensor está por encima del rango de operacion";
                root.AppendChild(tool_tip_error_up);

                XmlNode final_stage_limit = doc.CreateElement("TOOLTIP_CURRENT_LIMIT");
                final_stage_limit.InnerText = "Limite da corriente de salida. Estándar Namur NE43 o definido por el usuario.";
                root.AppendChild(final_stage_limit);

                XmlNode tool_tip_namur = doc.CreateElement("TOOLTIP_NAMUR");
                tool_tip_namur.InnerText = "Corriente de salida de acuerdo con NAMUR NE43 o definido por el usuario.";
                root.AppendChild(tool_tip_namur);

                XmlNode tool_tip_namur_down = doc.CreateElement("TOOLTIP_DOWNSCALE_ERROR");
                tool_tip_namur_down.InnerText = "Corriente de salida en caso de fallo del sensor. Fim escala menor.";
                root.AppendChild(tool_tip_namur_down);

                XmlNode tool_tip_namur_up = doc.CreateElement("TOOLTIP_UPSCALE_ERROR");
                tool_tip_namur_up.InnerText = "Corriente de salida en caso de fallo del sensor. Fim escala menor.";
                root.AppendChild(tool_tip_namur_up);

                XmlNode Load_default = doc.CreateElement("LOAD_DEFAULT");
                Load_default.InnerText = "Ajustes de Fábrica";
                root.AppendChild(Load_default);

                XmlNode tool_tip_calib = doc.CreateElement("TOOLTIP_CALIB");
                tool_tip_calib.InnerText = "Calibrar el transmisor";
                root.AppendChild(tool_tip_calib);

                XmlNode Temperature = doc.CreateElement("TEMPERATURE");
                Temperature.InnerText = "Temperatura";
                root.AppendChild(Temperature);

                XmlNode Resistance = doc.CreateElement("RESISTANCE");
                Resistance.InnerText = "Resistencia";
                root.AppendChild(Resistance);

                XmlNode Tension = doc.CreateElement("TENSION");
                Tension.InnerText = "Tension";
                root.AppendChild(Tension);

                XmlNode Current = doc.CreateElement("CURRENT");
                Current.InnerText = "Corriente";
                root.AppendChild(Current);

                XmlNode Continuous = doc.CreateElement("CONTINUOS");
                Continuous.InnerText = "Continuo";
                root.AppendChild(Continuous);

                XmlNode Error_Limits = doc.CreateElement("ERROR_LIMITS");
                Error_Limits.InnerText = "Limites de error";
                root.AppendChild(Error_Limits);

                XmlNode Downscale = doc.CreateElement("DOWNSCALE");
                Downscale.InnerText = "fallo en el sensor";
                root.AppendChild(Downscale);

                XmlNode Current_Limits = doc.CreateElement("CURR_LIMITS");
                Current_Limits.InnerText = "Limites de Corriente";
                root.AppendChild(Current_Limits);

                XmlNode invalid_config = doc.CreateElement("INVALID_CONFIG");
                invalid_config.InnerText = "El archivo seleccionado no es válido para este modelo de transmisor.";
                root.AppendChild(invalid_config);

                XmlNode invalid_config_2 = doc.CreateElement("CORRUPT_FILE");
                invalid_config_2.InnerText = "El archivo seleccionado no es válido para este modelo de transmisor o dañado.";
                root.AppendChild(invalid_config_2);

                XmlNode Wrong_Device = doc.CreateElement("WRONG_DEVICE");
                Wrong_Device.InnerText = "Está tratando de leer el dispositivo equivocado. Utilice el botón Buscar y Conectarse, por favor ...";
                root.AppendChild(Wrong_Device);

                XmlNode Report_Title = doc.CreateElement("REPORT_TITLE");
                Report_Title.InnerText = "Transmisor de Temperatura Termopar";
                root.AppendChild(Report_Title);

                XmlNode file_saved = doc.CreateElement("UNSAVED_QUESTION");
                file_saved.InnerText = "¿Desea guardar los cambios realizados en el archivo ";
                root.AppendChild(file_saved);

                XmlNode advanced_options = doc.CreateElement("BTN_ADVANCED_OPTIONS");
                advanced_options.InnerText = "Opciones Avanzadas";
                root.AppendChild(advanced_options);

                XmlNode tool_tip_advanced_options = doc.CreateElement("TOOLTIP_AVANCADAS");
                tool_tip_advanced_options.InnerText = "Mostrar/Ocultar opciones avanzadas";
                root.AppendChild(tool_tip_advanced_options);

                XmlNode basic_options = doc.CreateElement("BTN_BASIC_OPTIONS");
                basic_options.InnerText = "Opciones Básicas";
                root.AppendChild(basic_options);

                XmlNode tool_tip_basic_options = doc.CreateElement("TOOLTIP_BASIC_OPTIONS");
                tool_tip_basic_options.InnerText = "Mostrar opciones básicas";
                root.AppendChild(tool_tip_basic_options);

                // Saved only if every element above was created.
                doc.Save(FileName);

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating Spanish Language File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Searches only the root's direct children for VERSION. It returns "NONE" if that element
        /// is absent and "ERROR" if loading or parsing fails. A non-element child under the root,
        /// such as a comment, also ends in "ERROR", because the foreach casts every child to
        /// XmlElement.
        /// </summary>
        private String Get_Version_File(String filePath)
        {
            String ret = "NONE";

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(filePath);
                XmlElement root = doc.DocumentElement;
                foreach (XmlElement node in root)
                {
                    if (node.Name == "VERSION")
                    {
                        ret = node.InnerText;
                        break;
                    }
                }

                return ret;
            }
            catch
            {                
                return "ERROR";
            }
        }

        /// <summary>
        /// Pushes the SERIAL_PORT values from the settings file into the serial library. It starts
        /// from the library's current settings, overwrites baud rate, parity, data bits, stop bits,
        /// both timeouts and handshake, writes the result to the library's settings file and
        /// applies it. Send_Command_to_Device reloads from Read_Settings_File before every
        /// exchange, so the written file is what later commands use.
        /// </summary>
        public void Copy_Serial_Settings()
        {
            try
            {
                String Baudrate = "";
                String DataBits = "";
                String Parity = "";
                String StopBits = "";
                String WriteTimeout = "";
                String ReadTimeout = "";
                String Handshake = "";

                XmlDocument doc2 = new XmlDocument();
                doc2.Load(Settings_File_path);
                XmlElement root2 = doc2.DocumentElement;
                foreach (XmlElement node in root2)
                {
                    if (node.Name == "SERIAL_PORT")
                    {
                        foreach (XmlElement node2 in node)
                        {
                            if (node2.Name == "DATABITS")
                                DataBits = node2.InnerText;
                            else if (node2.Name == "BAUDRATE")
                                Baudrate = node2.InnerText;
                            else if (node2.Name == "PARITY")
                                Parity = node2.InnerText;
                            else if (node2.Name == "STOP_BITS")
                                StopBits = node2.InnerText;
                            else if (node2.Name == "WRITETIMEOUT")
                                WriteTimeout = node2.InnerText;
                            else if (node2.Name == "READTIMEOUT")
                                ReadTimeout = node2.InnerText;
                            else if (node2.Name == "HANDSHAKE")
                                Handshake = node2.InnerText;
                        }
                    }
                }

                My_Serial_Port_conf.Serial_Settings settings = Serial_Port.Read_Settings_File();
                // If an element is missing, its string stays empty and Convert.ToInt32("") throws
                // FormatException. The catch then shows the error, and nothing is written or
                // applied.
                settings.Baudrate = Convert.ToInt32(Baudrate);
                settings.Parity = Parity;
                settings.DataBits = Convert.ToInt32(DataBits);
                settings.StopBits = StopBits;
                settings.WriteTimeout = Convert.ToInt32(WriteTimeout);
                settings.ReadTimeout = Convert.ToInt32(ReadTimeout);
                settings.Handshaking = Handshake;

                // Written before being applied, so the stored file and the live port settings
                // agree.
                Serial_Port.Write_Settings_file(settings);
                Serial_Port.Reload_Serial_Configs(settings);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Copying Serial Settings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

        }

        /// <summary>
        /// Reloads the settings file on every call and takes the first COMMANDS child whose name
        /// equals Name.ToString(). For example, GET_TEMP gives bytes 3A 0B 00 45, a timeout of 2000
        /// and 3 retries.
        /// </summary>
        public Command_struct Get_Command_Info(Command_Names Name)
        {
            Command_struct cmd = new Command_struct();
            try
            {
                XmlDocument doc2 = new XmlDocument();
                doc2.Load(Settings_File_path);
                XmlElement root2 = doc2.DocumentElement;
                foreach (XmlElement node in root2)
                {
                    if (node.Name == "COMMANDS")
                    {
                        foreach (XmlElement node2 in node)
                        {
                            if (node2.Name == Name.ToString())
                            {
                                // Children are read by position, so COMMAND, TIMEOUT and RETRIES
                                // must keep that order within each entry.
                                cmd.Command_bytes = ConvertCommand2ByteArray(node2.ChildNodes[0].InnerText);
                                cmd.Timeout = Convert.ToInt32(node2.ChildNodes[1].InnerText);
                                cmd.Retries = Convert.ToInt32(node2.ChildNodes[2].InnerText);
                                break;
                            }
                        }
                        // Stops after the first COMMANDS element whether or not the name was
                        // found. An unknown name returns the default struct with null bytes and
                        // zero retries.
                        break;
                    }
                }
                return cmd;
            }
            catch (Exception ex)
            {
                // After a parse error the returned struct may be partly filled, for example with
                // bytes set but Timeout and Retries still 0.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Command", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return cmd;
            }
        }

        /// <summary>
        /// Reads the three REFRESH_TIME children by position. A missing REFRESH_TIME leaves all
        /// three values at 0, and a parse failure keeps the values read before it.
        /// </summary>
        public Refresh_Time_Struct Get_Time_Refresh_Values()
        {
            Refresh_Time_Struct refreh_time;
            refreh_time.Default = 0;
            refreh_time.Maximum = 0;
            refreh_time.Minimum = 0;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                XmlNode root = doc.DocumentElement;

                foreach (XmlElement node in root)
                {
                    if (node.Name == "REFRESH_TIME")
                    {
                        // The generated file gives 1000, 10000 and 500.
                        refreh_time.Default = Convert.ToDecimal(node.ChildNodes[0].InnerText);
                        refreh_time.Maximum = Convert.ToDecimal(node.ChildNodes[1].InnerText);
                        refreh_time.Minimum = Convert.ToDecimal(node.ChildNodes[2].InnerText);
                        break;
                    }
                }

                return refreh_time;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Resfresh Time", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return refreh_time;
            }
        }

        /// <summary>
        /// Loads THP101_&lt;LANGUAGE&gt;.xml afresh on every call and returns the text of the first
        /// root child named word2Translate. An unknown key gives "", and a load failure shows a
        /// message box and also gives "". With Language_Selected "English" the file is
        /// THP101_ENGLISH.xml.
        /// </summary>
        public string Get_Translation_Phrase(string word2Translate)
        {
            string translated = "";

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(appPath + "\\" + Model + "_" + Language_Selected.ToUpper() + ".xml");
                XmlNode root = doc.DocumentElement;

                foreach (XmlNode node in root)
                {
                    // Only direct children of ROOT are searched, and the first child with the name
                    // wins.
                    if (node.Name == word2Translate)
                    {
                        translated = node.InnerText;
                        break;
                    }
                }

                return translated;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Loading Translation File "
                                              + Language_Selected.ToUpper() + ".xml", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return translated;
            }
        }

        /// <summary>
        /// Returns the text of LANG_CHOSEN as written, which is ENGLISH in a freshly generated
        /// file. The "English" default is returned only when the element is missing or the file
        /// cannot be read.
        /// </summary>
        public string Get_Language_Selected()
        {

            String language = "English";

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                XmlNode root = doc.DocumentElement;


                foreach (XmlNode node in root)
                {
                    if (node.Name == "LANG_CHOSEN")
                    {
                        language = node.InnerText;
                        break;
                    }
                }

                return language;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Language Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return language;
            }
       
        }

        /// <summary>
        /// Writes the upper-cased name into LANG_CHOSEN, saves, then updates Language_Selected. If
        /// saving throws, Language_Selected keeps its old value because the assignment comes after
        /// Save. If LANG_CHOSEN is missing, the file is saved unchanged but Language_Selected still
        /// changes.
        /// </summary>
        public void Set_Language_Selected(String Language)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                XmlNode root = doc.DocumentElement;
                foreach (XmlNode node in root)
                {
                    if (node.Name == "LANG_CHOSEN")
                    {
                        node.InnerText = Language.ToUpper();
                        break;
                    }
                }
                doc.Save(Settings_File_path);
                Language_Selected = Language.ToUpper();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Setting Language Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        /// <summary>
        /// Turns a display name back into a settings key in two passes. First it finds the first
        /// root child of the current language file whose text equals Sensor_Type and takes that
        /// element's name. Then it reads SENSORS/&lt;that name&gt;/TEMPERATURE from the settings
        /// file. For "PT100" the first pass yields PT100 and the second gives Minimum -200 and
        /// Maximum 850.
        /// </summary>
        public Temperature_limits_struct Get_Temperature_Limits(String Sensor_Type)
        {
            String sens_model = "";
            Temperature_limits_struct limits;
            limits.Maximum = 0;
            limits.Minimum = 0;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(appPath + "\\" + Model + "_" + Language_Selected.ToUpper() + ".xml");
                XmlNode root = doc.DocumentElement;
                foreach (XmlNode node in root)
                {
                    // Compares the whole text, so "PT100" matches the PT100 element but not a
                    // longer phrase containing it. With no match sens_model stays empty, no sensor
                    // element matches, and both limits stay 0.
                    if (node.InnerText == Sensor_Type)
                    {
                        sens_model = node.Name;
                        break;
                    }
                }

                // The same XmlDocument can be reused because Load replaces its whole content.
                doc.Load(Settings_File_path);
                root = doc.DocumentElement;

                foreach (XmlNode node in root)
                {
                    if (node.Name == "SENSORS")
                    {
                        foreach (XmlNode node2 in node)
                        {
                            if (node2.Name == sens_model)
                            {
                                foreach (XmlNode node3 in node2)
                                {
                                    if (node3.Name == "TEMPERATURE")
                                    {
                                        foreach (XmlNode node4 in node3)
                                        {
                                            if (node4.Name == "MAXIMUM")
                                                limits.Maximum = Convert.ToInt32(node4.InnerText);
                                            else if (node4.Name == "MINIMUM")
                                                limits.Minimum = Convert.ToInt32(node4.InnerText);
                                        }
                                    }
                                }

                                // Stops at the first sensor element with the matching name.
                                break;
                            }
                        }
                    }
                }
                return limits;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Temperature Limits", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return limits;
            }
        }

        /// <summary>
        /// Reads the four NAMUR entries under OUTPUT_CURRENT and divides each by 10, so 205 becomes
        /// 20.5. Entries missing from the file stay 0, and only the first OUTPUT_CURRENT element is
        /// used.
        /// </summary>
        public NAMUR_Limits_struct Get_Namur_Limits()
        {
            NAMUR_Limits_struct limits;

            limits.Current_DOWN = 0;
            limits.Current_UP = 0;
            limits.Error_DownScale = 0;
            limits.Error_UpScale = 0;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                XmlNode root = doc.DocumentElement;

                foreach (XmlNode node in root)
                {
                    if (node.Name == "OUTPUT_CURRENT")
                    {
                        foreach (XmlNode node2 in node)
                        {
                            if (node2.Name == "NAMUR_UP_SCALE")
                                limits.Current_UP = Convert.ToDecimal(node2.InnerText) / 10;
                            else if (node2.Name == "NAMUR_DOWN_SCALE")
                                limits.Current_DOWN = Convert.ToDecimal(node2.InnerText) / 10;
                            else if (node2.Name == "NAMUR_UP_SCALE_ERROR")
                                limits.Error_UpScale = Convert.ToDecimal(node2.InnerText) / 10;
                            else if (node2.Name == "NAMUR_DOWN_SCALE_ERROR")
                                limits.Error_DownScale = Convert.ToDecimal(node2.InnerText) / 10;
                        }

                        break;
                    }
                }
                return limits;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Namur Standard", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return limits;
            }
        }

        /// <summary>
        /// Divides each stored bound by 10 as a decimal: 217 becomes 21.7 and 34 becomes 3.4.
        /// Missing entries stay 0.
        /// </summary>
        public Error_Limits_struct Get_Error_Limits()
        {
            Error_Limits_struct limits;

            limits.error_Down_maximum = 0;
            limits.error_Down_minimum = 0;
            limits.error_Up_maximum = 0;
            limits.error_Up_minimum = 0;


            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                XmlNode root = doc.DocumentElement;

                foreach (XmlNode node in root)
                {
                    if (node.Name == "OUTPUT_CURRENT")
                    {
                        foreach (XmlNode node2 in node)
                        {
                            if (node2.Name == "ERROR_UP_MAX")
                                limits.error_Up_maximum = Convert.ToDecimal(node2.InnerText) / 10;
                            else if (node2.Name == "ERROR_UP_MIN")
                                limits.error_Up_minimum = Convert.ToDecimal(node2.InnerText) / 10;
                            else if (node2.Name == "ERROR_DOWN_MAX")
                                limits.error_Down_maximum = Convert.ToDecimal(node2.InnerText) / 10;
                            else if (node2.Name == "ERROR_DOWN_MIN")
                                limits.error_Down_minimum = Convert.ToDecimal(node2.InnerText) / 10;
                        }

                        break;
                    }
                }
                return limits;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Current Error Limits", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return limits;
            }
        }

        /// <summary>
        /// Reads CURRENT_MAX and CURRENT_MIN from OUTPUT_CURRENT. Unlike the other current readers
        /// it works with Int32, not decimal.
        /// </summary>
        public Current_Limits_struct Get_Current_Limits()
        {
            Current_Limits_struct limits;
            limits.current_max = 0;
            limits.current_min = 0;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                XmlNode root = doc.DocumentElement;

                foreach (XmlNode node in root)
                {
                    if (node.Name == "OUTPUT_CURRENT")
                    {
                        foreach (XmlNode node2 in node)
                        {
                            // Integer division drops tenths: a stored 205 would give 20, not 20.5.
                            // Only multiples of 10 keep their exact value here.
                            if (node2.Name == "CURRENT_MAX")
                                limits.current_max = Convert.ToInt32(node2.InnerText) / 10;
                            else if (node2.Name == "CURRENT_MIN")
                                limits.current_min = Convert.ToInt32(node2.InnerText) / 10;
                        }

                        break;
                    }
                }
                return limits;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Current Limits", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return limits;
            }

        }

        /// <summary>
        /// Convert.ToDecimal keeps the sign, so -10 becomes -1.0 after the division.
        /// </summary>
        public Offset_Current_struct Get_Offset_Limits()
        {
            Offset_Current_struct limits;

            limits.offset_max = 0;
            limits.offset_min = 0;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                XmlNode root = doc.DocumentElement;

                foreach (XmlNode node in root)
                {
                    if (node.Name == "OUTPUT_CURRENT")
                    {
                        foreach (XmlNode node2 in node)
                        {
                            if (node2.Name == "OFFSET_MAX")
                                limits.offset_max = Convert.ToDecimal(node2.InnerText) / 10;
                            else if (node2.Name == "OFFSET_MIN")
                                limits.offset_min = Convert.ToDecimal(node2.InnerText) / 10;
                        }

                        break;
                    }
                }
                return limits;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Current Offset Limits", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return limits;
            }
        }

        /// <summary>
        /// Splits PROBES on ';' and translates each entry, so the result is in the selected
        /// language, e.g. "PT100" gives {"PT100"}. It returns null if PROBES is absent or the
        /// settings file cannot be read. Each entry costs one reload of the language file.
        /// </summary>
        public String[] Get_Sensor_Probes()
        {
            String[] probes2ret = null;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);
                XmlElement root = doc.DocumentElement;
                foreach (XmlElement node in root)
                {
                    if (node.Name == "PROBES")
                    {
                        String all_probes = node.InnerText;
                        String[] Probes2process = all_probes.Split(';');
                        probes2ret = new String[Probes2process.Count()];
                        for (int i = 0; i < probes2ret.Count(); i++)
                        {
                            probes2ret[i] = Get_Translation_Phrase(Probes2process[i]);                        
                        }
                        break;
                    }
                }
                return probes2ret;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Sensor Probes", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return probes2ret;
            }
       }

        /// <summary>
        /// Parses "3A;01;00;3B" into {0x3A,0x01,0x00,0x3B}, one base-16 token per byte. A token
        /// that fails to parse stops the loop with a message box, and the array keeps zeros from
        /// that position on.
        /// </summary>
        private Byte[] ConvertCommand2ByteArray(String Command)
        {
            String[] cmdArray_string = Command.Split(';');
            Byte[] cmdArray = new Byte[cmdArray_string.Length];
            try
            {
                for (int i = 0; i < cmdArray_string.Length; i++)
                {
                    cmdArray[i] = Convert.ToByte(cmdArray_string[i], 16);
                }

                return cmdArray;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Converting Command", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return cmdArray;
            }

        }

        /// <summary>
        /// Wraps the text in a WPF ToolTip and sets the timing on Cont itself through
        /// ToolTipService's attached properties, so only that control's delay and duration change.
        /// </summary>
        public void Add_ToolTip(System.Windows.Controls.Control Cont, String TooltipContent)
        {
            System.Windows.Controls.ToolTip tip = new System.Windows.Controls.ToolTip();
            tip.Content = TooltipContent;
            ToolTipService.SetShowDuration(Cont, ToolTip_duration);
            ToolTipService.SetInitialShowDelay(Cont, ToolTip_delay);
            Cont.ToolTip = tip;
        }

        /// <summary>
        /// Decodes the image with System.Drawing, re-encodes it as PNG in memory and hands that
        /// stream to a WPF BitmapImage. Disposing the System.Drawing image releases its hold on the
        /// source file. The MemoryStream stays open as the BitmapImage's StreamSource.
        /// </summary>
        public BitmapImage LoadImageFromFile(string imgPath)
        {
            System.Drawing.Image img = System.Drawing.Image.FromFile(imgPath);
            BitmapImage bitmapImg = new BitmapImage();

            bitmapImg.BeginInit();

            MemoryStream ms = new MemoryStream();
            img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            img.Dispose();
            // Save leaves the stream positioned at its end. Rewinding lets the decoder start
            // reading at the first byte.
            ms.Seek(0, System.IO.SeekOrigin.Begin);

            bitmapImg.StreamSource = ms;
            bitmapImg.EndInit();

            return bitmapImg;
        }

        /// <summary>
        /// Inverse of ConvertCommand2ByteArray: two upper-case hex digits per byte joined by ';',
        /// so {0x3A,0x0A} becomes "3A;0A". An empty array gives an empty string.
        /// </summary>
        private String Convert_ByteArray2String(byte[] array)
        {
            String ret = "";
            for (int i = 0; i < array.Length; i++)
            {
                ret += array[i].ToString("X2");
                if (i < array.Length - 1)
                    ret += ";";
            }

            return ret;
        }

        /// <summary>
        /// Maps each char to one byte with Convert.ToByte(char), which throws for characters above
        /// 255. The loop then stops, a message box appears and the remaining bytes stay 0. It
        /// converts both received reply text and the descriptor being sent.
        /// </summary>
        public Byte[] ConvertString2ByteArray(String str)
        {
            Byte[] ret = new Byte[str.Length];
            try
            {
                for (int i = 0; i < str.Length; i++)
                {
                    ret[i] = Convert.ToByte(str[i]);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Converting Answer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return ret;
        }

        /// <summary>
        /// Delegates to Get_Sensor_Temperature with the class's own model string, so it returns
        /// 65535 under the same failure conditions.
        /// </summary>
        public double Read_Temperature()
        {
            double ret = Get_Sensor_Temperature(Model);
            return ret;
        }

        /// <summary>
        /// Sends GET_TEMP and decodes reply bytes 3 to 6 as a signed 32-bit value, high byte first,
        /// in hundredths. For example 00 00 09 C4 is 2500, giving 25.00, and FF FF FF 38 is -200,
        /// giving -2.00. It returns 65535 when no valid reply arrives.
        /// </summary>
        public double Get_Sensor_Temperature(String Transmitter_Model)
        {
            double ret = 65535;
            try
            {
                command = Get_Command_Info(Command_Names.GET_TEMP);
                Byte[] bytes = Send_Command_to_Device(command);

                if (bytes[0] != 0)
                {
                    int aux;
                    int indx = 3;
                    aux = bytes[indx++];
                    // Shifting the first byte into the top eight bits makes a value of 0x80 or
                    // more produce a negative int, which is how negative readings come through.
                    aux = (aux << 24);
                    aux = aux | (bytes[indx++] << 16);
                    aux = aux | (bytes[indx++] << 8);
                    aux = aux | bytes[indx++];
                    ret = ((double)aux) / 100;
                }
                Serial_Port.Close();
                return ret;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Temperature Sensor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return ret;
            }
        }

        /// <summary>
        /// True when the CONFIG_ENTER exchange returns a valid frame. A second reply character of
        /// 254, a timeout or a checksum error all give false.
        /// </summary>
        public bool Enter_Configuration_Mode()
        {
            try
            {
                command = Get_Command_Info(Command_Names.CONFIG_ENTER);
                Byte[] bytes = Send_Command_to_Device(command);
                if (bytes[0] != 0)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Enter Configuration Mode", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Runs one request/response exchange. It reloads the serial settings and opens the port.
        /// Then, up to cmd.Retries times, it clears message_received, sends the bytes and polls
        /// every 10 ms until a whole frame has arrived or cmd.Timeout has passed. The first reply
        /// that passes Validate_Answer is returned. Every failure returns a one-byte array holding
        /// 0, which callers detect with bytes[0] != 0, since a valid reply has passed the ':' check
        /// (0x3A) on its first character. The port is closed before every return.
        /// </summary>
        public Byte[] Send_Command_to_Device(Command_struct cmd)
        {
            Byte[] result;
            int tries = 0;
            int time_out = 0;
            Byte[] ret = new Byte[1];
            // Reloaded on every call, so changes written to the serial library's settings file,
            // for example by Copy_Serial_Settings, take effect on the next exchange.
            Serial_Port.Reload_Serial_Configs(Serial_Port.Read_Settings_File());

            Serial_Port.Open();
            int timeout = 0;
            // Waits at most about ten 1 ms sleeps for the port to report open. After that it
            // closes the port and returns the failure marker without sending anything.
            while (!Serial_Port.IsOpen())
            {
                Thread.Sleep(1);
                timeout++;
                if (timeout >= 10)
                {
                    Serial_Port.Close();
                    return ret;
                }
            }

            for (; tries < cmd.Retries; tries++)
            {
                time_out = 0;
                // Cleared before each send so that leftovers from an earlier attempt cannot
                // complete the new frame.
                message_received = "";
                Serial_Port.ClearInBuffer();
                Serial_Port.SendMessage(cmd.Command_bytes, 0, cmd.Command_bytes.Length);

                // The loop ends once at least three characters have arrived, the count equals
                // message_received[2] + 4 (start, command, length, payload, checksum) and the
                // first character is ':'. For example, a length character of 6 requires exactly 10
                // characters. Extra characters beyond that count keep the loop waiting until the
                // timeout.
                do
                {
                    Thread.Sleep(10);

                    time_out++;
                    // Counts 10 ms sleeps: with a Timeout of 500, time_out reaches 51, and 510 >
                    // 500 ends the attempt.
                    if (time_out * 10 > cmd.Timeout)
                    {
                        time_out = 0;
                        // Breaking out keeps whatever partial text has arrived. It is still
                        // checked below, and if the check fails the next attempt starts.
                        break;
                    }

                    if (message_received.Length >= 2)
                    {
                        // A second character of value 254 ends the whole exchange at once with the
                        // failure marker, without using the remaining retries.
                        if (message_received[1] == 254)
                        {
                            Serial_Port.Close();
                            ret[0] = 0;
                            return ret;
                        }
                    }
                } while ((message_received.Length < 3) || (((message_received.Length) != (message_received[2] + 4)) || (message_received[0] != ':')));

                // A reply whose checksum does not match leaves the failure marker set and falls
                // through to the next attempt.
                result = ConvertString2ByteArray(message_received);
                if (Validate_Answer(result))
                {
                    Serial_Port.Close();
                    return result;
                }
                ret[0] = 0;
            }
            // Reached only after every attempt has failed, or right away when Retries is 0.
            Serial_Port.Close();
            ret[0] = 0;
            return ret;
        }

        /// <summary>
        /// Accepts an array of at least four bytes whose last byte equals the sum of all the
        /// earlier bytes modulo 256. For 3A 01 00 3B the sum 0x3A+0x01+0x00 = 0x3B matches, and for
        /// 3A 0C 00 46 it is 0x46.
        /// </summary>
        public bool Validate_Answer(Byte[] answer)
        {
            bool ret;
            UInt16 crc_sum = 0;
            if (answer.Length >= 4)
            {
                ret = true;
                uint i = 0;
                for (; i < (answer.Length - 1); i++)
                {
                    crc_sum += answer[i];
                    // Subtracting 256 whenever the running sum passes 255 keeps it within one
                    // byte, the same as taking it modulo 256: 0xF0 + 0x20 = 0x110 becomes 0x10.
                    if (crc_sum > 255)
                        crc_sum -= 256;
                }

                // After the loop, i indexes the last byte, which is the transmitted checksum.
                if (crc_sum != answer[i])
                    ret = false;
                else
                    ret = true;
            }
            else
                ret = false;

            return ret;
        }

        /// <summary>
        /// Sends MEASURE_RES_CABLE and decodes the reply exactly like Get_Sensor_Temperature: bytes
        /// 3 to 6, high byte first, divided by 100, so 00 00 01 F4 is 500, giving 5.00. A result of
        /// 65535 means no valid reply arrived.
        /// </summary>
        public double Get_Cable_Resistance()
        {
            double ret = 65535;
            try
            {
                command = Get_Command_Info(Command_Names.MEASURE_RES_CABLE);
                Byte[] bytes = Send_Command_to_Device(command);

                if (bytes[0] != 0)
                {
                    int aux;
                    int indx = 3;
                    aux = bytes[indx++];
                    aux = (aux << 24);
                    aux = aux | (bytes[indx++] << 16);
                    aux = aux | (bytes[indx++] << 8);
                    aux = aux | bytes[indx++];
                    ret = ((double)aux) / 100;
                }
                Serial_Port.Close();
                return ret;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Temperature Sensor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return ret;
            }
        }

        /// <summary>
        /// Sends GET_DEVICE_INFO and decodes from offset 3: a two-byte model code, high byte first,
        /// then, only for a recognised model, a four-byte serial number high byte first and
        /// firmware and hardware versions of three bytes each. Any exception is swallowed and the
        /// partly filled struct is returned.
        /// </summary>
        public Device_Info_struct Get_Device_Info()
        {
            Device_Info_struct info = new Device_Info_struct();
            try
            {
                command = Get_Command_Info(Command_Names.GET_DEVICE_INFO);
                Byte[] bytes = Send_Command_to_Device(command);
                if (bytes[0] != 0)
                {
                    int indx = 3;
                    
                    // A reply too short to hold the model code throws IndexOutOfRangeException
                    // here. The model is then forced to 0, which maps to NONE.
                    try
                    {
                        // Bytes 00 09 give Model 9, which the switch below maps to THP101.
                        info.Model = bytes[indx++];
                        info.Model <<= 8;
                        info.Model |= bytes[indx++];
                    }
                    catch
                    {
                        info.Model = 0;
                    }
                    
                    // Codes other than 1, 2, 3, 4, 9 and 10 map to NONE, and the rest of the reply
                    // is then ignored.
                    switch (info.Model)
                    {
                        case 1:
                            info.Model_String = Device_Models.THU1102;
                            break;
                        case 2:
                            info.Model_String = Device_Models.THP1217;
                            break;
                        case 3:
                            info.Model_String = Device_Models.TDU1218;
                            break;
                        case 4:
                            info.Model_String = Device_Models.TDU1219;
                            break;
                        case 9:
                            info.Model_String = Device_Models.THP101;
                            break;
                        case 10:
                            info.Model_String = Device_Models.THT1216;
                            break;
                        default:
                            info.Model_String = Device_Models.NONE;
                            break;
                    }

                    if (info.Model_String != Device_Models.NONE)
                    {
                        // Assembled high byte first: 00 00 30 39 gives 12345.
                        info.Serial_Number = bytes[indx++];
                        info.Serial_Number <<= 8;
                        info.Serial_Number |= bytes[indx++];
                        info.Serial_Number <<= 8;
                        info.Serial_Number |= bytes[indx++];
                        info.Serial_Number <<= 8;
                        info.Serial_Number |= bytes[indx++];
                        info.Firmware_Version.Major = bytes[indx++];
                        info.Firmware_Version.Midle = bytes[indx++];
                        info.Firmware_Version.Minor = bytes[indx++];
                        info.Harware_Version.Major = bytes[indx++];
                        info.Harware_Version.Midle = bytes[indx++];
                        info.Harware_Version.Minor = bytes[indx++];
                    }
                }
                else
                {
                    // The failure marker from Send_Command_to_Device means no device answered.
                    info.Model_String = Device_Models.NONE;
                }
            }
            catch
            {
            }
            return info;
        }

        /// <summary>
        /// Enters configuration mode, sends GET_TOTAL_INFO and decodes the 74-byte block from
        /// offset 3, in the order Send_Configuration_to_Device writes it. It returns an empty
        /// struct when configuration mode is refused, when the reply is the failure marker, or when
        /// decoding throws, for example on an index error from a reply shorter than the block.
        /// </summary>
        public Transmitter_struct Get_Configurations_From_Device(String Device_Model)
        {
            Transmitter_struct Trans = new Transmitter_struct();
            try
            {
                if (Enter_Configuration_Mode())
                {
                    command = Get_Command_Info(Command_Names.GET_TOTAL_INFO);
                    Byte[] bytes = Send_Command_to_Device(command);
                    Byte[] float_array = new Byte[4];

                    if (bytes[0] != 0)
                    {
                        int indx = 3;

                        // Multi-byte integers in this block are low byte first, so 01 00 gives 1.
                        Trans.Transmitter_Type = bytes[indx++];
                        Trans.Transmitter_Type |= (UInt16)(bytes[indx++] << 8);

                        // Always consumes exactly 16 bytes and skips 0xFF bytes as padding.
                        // Descriptor starts null, so it stays null if all 16 bytes are 0xFF.
                        for (int i = 0; i < NUM_BYTES_DESCRIPTOR; i++)
                        {
                            if (bytes[indx] != 255)
                                Trans.Descriptor += Convert.ToChar(bytes[indx++]);
                            else
                                indx++;
                        }

                        // Two bytes, low byte first, combined as Int16: 38 FF gives 0xFF38, which
                        // is -200, so negative limits survive.
                        Trans.Temp_Max = bytes[indx++];
                        Trans.Temp_Max |= (Int16)(bytes[indx++] << 8);

                        Trans.Temp_Min = bytes[indx++];
                        Trans.Temp_Min |= (Int16)(bytes[indx++] << 8);

                        Trans.Curr_Max = bytes[indx++];
                        Trans.Curr_Min = bytes[indx++];

                        Trans.Curr_Out_Upper_Limit = bytes[indx++];
                        Trans.Curr_Out_Lower_Limit = bytes[indx++];

                        Trans.Curr_Fault_Error = bytes[indx++];

                        // Byte 0 gives RTD and anything else NONE. For the type byte, 10 gives
                        // PT100 and anything else NONE.
                        Trans.Sensor_Family = Define_Sensor_Family(bytes[indx++]);
                        Trans.Sensor_Type = Define_Sensor_Type(bytes[indx++]);

                        Trans.Refresh_Time = bytes[indx++];
                        Trans.Refresh_Time |= (UInt16)(bytes[indx++] << 8);

                        Trans.Calibration_byte = bytes[indx++];

                        // The flags are mirrored into booleans, while Calibration_byte itself is
                        // kept, so its other bits go back to the device unchanged.
                        if ((Trans.Calibration_byte & INVERT_OUTPUT_MASK) != 0)
                            Trans.InvertOutput = true;
                        else
                            Trans.InvertOutput = false;

                        if ((Trans.Calibration_byte & NAMUR_STANDARD_MASK) != 0)
                            Trans.NAMUR_Activate = true;
                        else
                            Trans.NAMUR_Activate = false;

                        Trans.PWM_4mA = bytes[indx++];
                        Trans.PWM_4mA |= (UInt16)(bytes[indx++] << 8);
                        Trans.PWM_20mA = bytes[indx++];
                        Trans.PWM_20mA |= (UInt16)(bytes[indx++] << 8);
                        // Reinterprets the byte as signed: 0xF6 becomes -10.
                        Trans.Current_Offset = (SByte)bytes[indx++];

                        // Each float is four bytes passed to BitConverter in the order received.
                        // That order must match what BitConverter.GetBytes produced when the block
                        // was written.
                        float_array[0] = bytes[indx++];
                        float_array[1] = bytes[indx++];
                        float_array[2] = bytes[indx++];
                        float_array[3] = bytes[indx++];
                        Trans.gain = BitConverter.ToSingle(float_array, 0);

                        float_array[0] = bytes[indx++];
                        float_array[1] = bytes[indx++];
                        float_array[2] = bytes[indx++];
                        float_array[3] = bytes[indx++];
                        Trans.offset = BitConverter.ToSingle(float_array, 0);

                        float_array[0] = bytes[indx++];
                        float_array[1] = bytes[indx++];
                        float_array[2] = bytes[indx++];
                        float_array[3] = bytes[indx++];
                        Trans.gain2 = BitConverter.ToSingle(float_array, 0);

                        float_array[0] = bytes[indx++];
                        float_array[1] = bytes[indx++];
                        float_array[2] = bytes[indx++];
                        float_array[3] = bytes[indx++];
                        Trans.offset2 = BitConverter.ToSingle(float_array, 0);

                        Trans.ADC_setPoint = bytes[indx++];
                        Trans.ADC_setPoint |= (UInt16)(bytes[indx++] << 8);

                        float_array[0] = bytes[indx++];
                        float_array[1] = bytes[indx++];
                        float_array[2] = bytes[indx++];
                        float_array[3] = bytes[indx++];
                        Trans.Cable_Resistance = BitConverter.ToSingle(float_array, 0);

                        // Low byte first: 39 30 00 00 gives 12345, the reverse of
                        // Get_Device_Info's order.
                        Trans.Serial_Number = bytes[indx++];
                        Trans.Serial_Number |= (UInt32)bytes[indx++] << 8;
                        Trans.Serial_Number |= (UInt32)bytes[indx++] << 16;
                        Trans.Serial_Number |= (UInt32)bytes[indx++] << 24;

                        Trans.Firmware_Version.Major = bytes[indx++];
                        Trans.Firmware_Version.Midle = bytes[indx++];
                        Trans.Firmware_Version.Minor = bytes[indx++];

                        Trans.Hardware_Version.Major = bytes[indx++];
                        Trans.Hardware_Version.Midle = bytes[indx++];
                        Trans.Hardware_Version.Minor = bytes[indx++];

                        Trans.Production_Date.Day = bytes[indx++];
                        Trans.Production_Date.Month = bytes[indx++];
                        Trans.Production_Date.Year = bytes[indx++];

                        Trans.Test_Result = bytes[indx++];
                        // Stored as received. The frame as a whole has already been checked by
                        // Validate_Answer.
                        Trans.CHK = bytes[indx++];
                    }
                }
                return Trans;
            }
            catch
            {
                return new Transmitter_struct();
            }
        }

        /// <summary>
        /// Only 10 maps to PT100. 0 and every other value map to NONE.
        /// </summary>
        private Sensor_Types Define_Sensor_Type(Byte Value)
        {
            Sensor_Types result = Sensor_Types.NONE;
            switch (Value)
            {
                case 0:
                    result = Sensor_Types.NONE;
                    break;

                case 10:
                    result = Sensor_Types.PT100;
                    break;

                default:
                    result = Sensor_Types.NONE;
                    break;
            }


            return result;
        }

        /// <summary>
        /// Only 0 maps to RTD. Every other byte, including the 255 written for NONE, maps to NONE.
        /// </summary>
        private Sensor_Family Define_Sensor_Family(Byte Value)
        {
            Sensor_Family result = Sensor_Family.RTD;
            switch (Value)
            {
                case 0:
                    result = Sensor_Family.RTD;
                    break;
                default:
                    result = Sensor_Family.NONE;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Inverse used when sending: RTD becomes 0 and any other family becomes 255.
        /// </summary>
        private Byte Define_Sensor_Family(Sensor_Family Value)
        {
            Byte result = 255;
            switch (Value)
            {
                case Sensor_Family.RTD:
                    result = 0;
                    break;

                default:
                    result = 255;
                    break;
            }

            return result;
        }

        /// <summary>
        /// PT100 becomes 10. NONE and any other member become 0, which Define_Sensor_Type(Byte)
        /// reads back as NONE.
        /// </summary>
        private Byte Define_Sensor_Type(Sensor_Types Value)
        {
            Byte result = 255;
            switch (Value)
            {
                case Sensor_Types.NONE:
                    result = 0;
                    break;

                case Sensor_Types.PT100:
                    result = 10;
                    break;

                default:
                    result = 0;
                    break;
            }

            return result;
        }

        /// <summary>
        /// First sends GET_DEVICE_INFO as a presence check. Only after a valid reply does it build
        /// a 78-byte SEND_CONFIG frame: start and command bytes from the settings entry, a length
        /// byte of 74, the field bytes in the order Get_Configurations_From_Device reads them, an
        /// inner checksum and an outer checksum over the frame. It returns NO_ERROR on a valid
        /// reply, COMM_ERROR when either exchange fails, and EXCEPTION when anything throws, for
        /// example on a null Descriptor.
        /// </summary>
        public Func_Return Send_Configuration_to_Device(Transmitter_struct Transmitter)
        {
            Func_Return result = Func_Return.NO_ERROR ;
            try
            {
                command = Get_Command_Info(Command_Names.GET_DEVICE_INFO);
                Byte[] bytes = Send_Command_to_Device(command);
                if (bytes[0] != 0)
                {
                    int data_size = 0;
                    
                    data_size = NUM_BYTES_STRUCT_TRANS_UNIV;

                    // 1 + 1 + 1 + 74 + 1 = 78 bytes. index must land exactly on 78 after the outer
                    // checksum, so adding a field means raising NUM_BYTES_STRUCT_TRANS_UNIV as
                    // well.
                    Byte[] data = new Byte[NUM_BYTES_START + NUM_BYTES_CMD + NUM_BYTES_PAYLOAD + data_size + NUM_BYTES_CHK];

                    int index = 0;
                    // Only the first two stored bytes are used; the settings entry holds nothing
                    // more.
                    command = Get_Command_Info(Command_Names.SEND_CONFIG);
                    data[index++] = command.Command_bytes[0];
                    data[index++] = command.Command_bytes[1];

                    // 74 is written as 0x4A. Under the length rule the reply check uses, 74 + 4 =
                    // 78, the full frame size.
                    data[index++] = Convert.ToByte(data_size);
                    // BitConverter.GetBytes returns machine byte order. On little-endian machines
                    // index 0 is the low byte, which matches the low-byte-first decoding on read.
                    Byte[] array = BitConverter.GetBytes(Transmitter.Transmitter_Type);
                    data[index++] = array[0];
                    data[index++] = array[1];

                    // Descriptors longer than 16 characters are cut to 16. A character above 255
                    // leaves a 0 byte through ConvertString2ByteArray.
                    if (Transmitter.Descriptor.Length >= NUM_BYTES_DESCRIPTOR)
                        array = ConvertString2ByteArray(Transmitter.Descriptor.Substring(0, NUM_BYTES_DESCRIPTOR));
                    else
                        array = ConvertString2ByteArray(Transmitter.Descriptor);

                    int i = 0;

                    for (i = 0; i < array.Length; i++)
                    {
                        data[index++] = array[i];
                    }

                    // Pads short descriptors with 0xFF up to 16 bytes: five characters of text are
                    // followed by eleven 0xFF bytes, which reading skips.
                    if (i < NUM_BYTES_DESCRIPTOR)
                    {
                        for (; i < NUM_BYTES_DESCRIPTOR; i++)
                        {
                            data[index++] = 0xFF;
                        }
                    }

                    array = BitConverter.GetBytes(Transmitter.Temp_Max);
                    data[index++] = array[0];
                    data[index++] = array[1];
                    array = BitConverter.GetBytes(Transmitter.Temp_Min);
                    data[index++] = array[0];
                    data[index++] = array[1];
                    data[index++] = Transmitter.Curr_Max;
                    data[index++] = Transmitter.Curr_Min;
                    data[index++] = Transmitter.Curr_Out_Upper_Limit;
                    data[index++] = Transmitter.Curr_Out_Lower_Limit;
                    data[index++] = Transmitter.Curr_Fault_Error;
                    data[index++] = Define_Sensor_Family(Transmitter.Sensor_Family);
                    data[index++] = Define_Sensor_Type(Transmitter.Sensor_Type);
                    array = BitConverter.GetBytes(Transmitter.Refresh_Time);
                    data[index++] = array[0];
                    data[index++] = array[1];
                    // Sent as stored. The InvertOutput and NAMUR_Activate booleans are not merged
                    // in here, so they reach the device only through this byte's 0x08 and 0x20
                    // bits.
                    data[index++] = Transmitter.Calibration_byte;

                    array = BitConverter.GetBytes(Transmitter.PWM_4mA);
                    data[index++] = array[0];
                    data[index++] = array[1];
                    array = BitConverter.GetBytes(Transmitter.PWM_20mA);
                    data[index++] = array[0];
                    data[index++] = array[1];
                    // Two's complement: -1 becomes 0xFF.
                    data[index++] = (Byte)Transmitter.Current_Offset;
                    array = BitConverter.GetBytes(Transmitter.gain);
                    data[index++] = array[0];
                    data[index++] = array[1];
                    data[index++] = array[2];
                    data[index++] = array[3];
                    array = BitConverter.GetBytes(Transmitter.offset);
                    data[index++] = array[0];
                    data[index++] = array[1];
                    data[index++] = array[2];
                    data[index++] = array[3];
                    array = BitConverter.GetBytes(Transmitter.gain2);
                    data[index++] = array[0];
                    data[index++] = array[1];
                    data[index++] = array[2];
                    data[index++] = array[3];
                    array = BitConverter.GetBytes(Transmitter.offset2);
                    data[index++] = array[0];
                    data[index++] = array[1];
                    data[index++] = array[2];
                    data[index++] = array[3];
                    array = BitConverter.GetBytes(Transmitter.ADC_setPoint);
                    data[index++] = array[0];
                    data[index++] = array[1];
                    array = BitConverter.GetBytes(Transmitter.Cable_Resistance);
                    data[index++] = array[0];
                    data[index++] = array[1];
                    data[index++] = array[2];
                    data[index++] = array[3];
                    array = BitConverter.GetBytes(Transmitter.Serial_Number);
                    data[index++] = array[0];
                    data[index++] = array[1];
                    data[index++] = array[2];
                    data[index++] = array[3];
                    data[index++] = Transmitter.Firmware_Version.Major;
                    data[index++] = Transmitter.Firmware_Version.Midle;
                    data[index++] = Transmitter.Firmware_Version.Minor;
                    data[index++] = Transmitter.Hardware_Version.Major;
                    data[index++] = Transmitter.Hardware_Version.Midle;
                    data[index++] = Transmitter.Hardware_Version.Minor;
                    data[index++] = Transmitter.Production_Date.Day;
                    data[index++] = Transmitter.Production_Date.Month;
                    data[index++] = Transmitter.Production_Date.Year;
                    data[index++] = Transmitter.Test_Result;

                    Byte chk = 0;

                    // Inner checksum: adds 73 consecutive bytes starting at offset 2 into a Byte,
                    // which wraps modulo 256, so 0xF0 + 0x20 gives 0x10.
                    for (i = 0; i < (NUM_BYTES_STRUCT_TRANS_UNIV - 1); i++)
                    {
                        chk += data[NUM_BYTES_START + NUM_BYTES_CMD + i];
                    }

                    data[index++] = chk;

                    chk = 0;
                    // Outer checksum over every byte before the last, the same rule
                    // Validate_Answer applies to replies. It fills the last byte, so index ends at
                    // 78.
                    for (i = 0; i < data.Length - 1; i++)
                    {
                        chk += data[i];
                    }
                    data[index++] = chk;

                    // Reuses the SEND_CONFIG entry's timeout and retries, with the full frame as
                    // the bytes to send.
                    command.Command_bytes = data;
                    bytes = Send_Command_to_Device(command);

                    if (bytes[0] != 0)
                    {
                        result = Func_Return.NO_ERROR;
                    }
                    else
                        result = Func_Return.COMM_ERROR;
                }
                else
                    result = Func_Return.COMM_ERROR;
            }
            catch (Exception ex)
            {
                // Shows the translated SEND_CONFIG phrase first, then the exception text.
                System.Windows.Forms.MessageBox.Show(Get_Translation_Phrase("SEND_CONFIG"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                System.Windows.Forms.MessageBox.Show(ex.Message, "Sending configuration to device", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                result = Func_Return.EXCEPTION;
            }

            return result;
        }

        /// <summary>
        /// Sends LOAD_DEFAULT. It returns NO_ERROR for a valid reply, COMM_ERROR for the failure
        /// marker, and EXCEPTION when anything throws, without showing a message box.
        /// </summary>
        public Func_Return Load_default_settings()
        {
            Func_Return ret = Func_Return.NO_ERROR;
            try
            {
                command = Get_Command_Info(Command_Names.LOAD_DEFAULT);
                Byte[] bytes = Send_Command_to_Device(command);
                if (bytes[0] != 0)
                {
                    ret = Func_Return.NO_ERROR;
                }
                else
                    ret = Func_Return.COMM_ERROR;
            }
            catch
            {
                ret= Func_Return.EXCEPTION;
            }
            return ret;
        }

        /// <summary>
        /// Writes the user-facing settings as flat ROOT children, tagged with MODEL so that
        /// Open_Configuration can reject files saved for another model. Calibration and identity
        /// fields such as PWM values, gains, offsets, serial number and versions are not written.
        /// It returns FILE_SAVED, or EXCEPTION after showing the full exception text.
        /// </summary>
        public Func_Return Save_Configuration(Transmitter_struct Transmitter, String filePath, Device_Models DeviceModel)
        {
            try
            {
                XmlDocument doc = new XmlDocument();

                XmlNode docNode = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(docNode);

                XmlNode root = doc.CreateElement("ROOT");
                doc.AppendChild(root);

                // This local Model hides the class's Model field for the rest of the method.
                XmlNode Model = doc.CreateElement("MODEL");
                Model.InnerText = DeviceModel.ToString();
                root.AppendChild(Model);

                XmlNode Descriptor = doc.CreateElement("DESCRIPTOR");
                Descriptor.InnerText = Transmitter.Descriptor;
                root.AppendChild(Descriptor);

                XmlNode Time_Refresh = doc.CreateElement("TIMEREFRESH");
                Time_Refresh.InnerText = Transmitter.Refresh_Time.ToString();
                root.AppendChild(Time_Refresh);

                XmlNode Sensor_Type = doc.CreateElement("SENSORTYPE");
                Sensor_Type.InnerText = Transmitter.Sensor_Type.ToString();
                root.AppendChild(Sensor_Type);

                XmlNode Wires = doc.CreateElement("WIRES");
                XmlNode nWires = doc.CreateElement("WIRESRESIST");

                Wires.InnerText = Transmitter.RTD.Wires_Number.ToString();
                root.AppendChild(Wires);

                // Float text follows the current culture, e.g. "1,5" under a comma-decimal
                // culture. Open_Configuration reads it back with Convert.ToDecimal, also in the
                // current culture.
                nWires.InnerText = Transmitter.Cable_Resistance.ToString();
                root.AppendChild(nWires);

                XmlNode Temp_Max = doc.CreateElement("TEMPMAX");
                Temp_Max.InnerText = Transmitter.Temp_Max.ToString();
                root.AppendChild(Temp_Max);

                XmlNode Temp_Min = doc.CreateElement("TEMPMIN");
                Temp_Min.InnerText = Transmitter.Temp_Min.ToString();
                root.AppendChild(Temp_Min);

                XmlNode Curr_Min = doc.CreateElement("CURRMIN");
                Curr_Min.InnerText = Transmitter.Curr_Min.ToString();
                root.AppendChild(Curr_Min);

                XmlNode Curr_Max = doc.CreateElement("CURRMAX");
                Curr_Max.InnerText = Transmitter.Curr_Max.ToString();
                root.AppendChild(Curr_Max);

                XmlNode Curr_Offset = doc.CreateElement("CURROFFSET");
                Curr_Offset.InnerText = Transmitter.Current_Offset.ToString();
                root.AppendChild(Curr_Offset);

                XmlNode Invert_Output = doc.CreateElement("INVERTOUT");
                // bool.ToString gives "True" or "False", and upper-casing stores TRUE or FALSE.
                // Open_Configuration compares case-insensitively.
                Invert_Output.InnerText = Transmitter.InvertOutput.ToString().ToUpper();
                root.AppendChild(Invert_Output);

                XmlNode Curr_Limit_Up = doc.CreateElement("CURRLIMITUP");
                Curr_Limit_Up.InnerText = Transmitter.Curr_Out_Upper_Limit.ToString();
                root.AppendChild(Curr_Limit_Up);

                XmlNode Curr_Limit_Down = doc.CreateElement("CURRLIMITDOWN");
                Curr_Limit_Down.InnerText = Transmitter.Curr_Out_Lower_Limit.ToString();
                root.AppendChild(Curr_Limit_Down);

                // Curr_Fault_Error is stored under the name CURRERRORUP, and Open_Configuration
                // reads it back under the same name.
                XmlNode Curr_Error = doc.CreateElement("CURRERRORUP");
                Curr_Error.InnerText = Transmitter.Curr_Fault_Error.ToString();
                root.AppendChild(Curr_Error);

                XmlNode Namur = doc.CreateElement("NAMUR");
                Namur.InnerText = Transmitter.NAMUR_Activate.ToString().ToUpper();
                root.AppendChild(Namur);

                doc.Save(filePath);

                return Func_Return.FILE_SAVED;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString(), "Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return Func_Return.EXCEPTION;
            }
        }

        /// <summary>
        /// Makes two passes over ROOT's children. The first requires a MODEL element whose text
        /// equals DeviceModel.ToString(); otherwise it returns MODEL_NOT_SUPPORTED and leaves
        /// Transmitter untouched. The second copies each known element into Transmitter, which is
        /// passed by ref. Elements absent from the file leave the caller's values in place, and
        /// unknown elements are ignored. A parse error returns EXCEPTION, but fields set before it
        /// keep their new values.
        /// </summary>
        public Func_Return Open_Configuration(ref Transmitter_struct Transmitter, String filePath, Device_Models DeviceModel)
        {
            try
            {
                Boolean fileOK = false;
                XmlDocument doc = new XmlDocument();
                // A null resolver stops the loader from fetching external DTDs or entities that
                // the file refers to.
                doc.XmlResolver = null;
                doc.Load(filePath);
                XmlElement root = doc.DocumentElement;

                foreach (XmlNode node in root)
                {
                    if (node.Name == "MODEL")
                    {
                        if (node.InnerText == DeviceModel.ToString())
                        {
                            fileOK = true;
                            break;
                        }
                    }
                }

                if (fileOK == false)
                    return Func_Return.MODEL_NOT_SUPPORTED;
                else
                {
                    foreach (XmlNode node in root)
                    {
                        switch (node.Name)
                        {
                            case "DESCRIPTOR":
                                Transmitter.Descriptor = node.InnerText;
                                break;

                            case "TIMEREFRESH":
                                Transmitter.Refresh_Time = Convert.ToUInt16(node.InnerText);
                                break;

                            case "SENSORTYPE":
                                {
                                    // Only the second name in Sensor_Types' declaration order is
                                    // recognised, and it is set as PT100. Any other text gives
                                    // NONE.
                                    String[] list = Enum.GetNames(typeof(Sensor_Types));

                                    if (node.InnerText == list[1])
                                    {
                                        Transmitter.Sensor_Type = Sensor_Types.PT100;
                                    }
                                    else
                                    {
                                        Transmitter.Sensor_Type = Sensor_Types.NONE;
                                    }
                                }
                                break;

                            case "WIRES":
                                {
                                    String[] list = Enum.GetNames(typeof(Number_Wires));

                                    // Always set to THREE_WIRES, whatever text was saved.
                                    Transmitter.RTD.Wires_Number = Number_Wires.THREE_WIRES;
                                }
                                break;

                            case "WIRESRESIST":
                                // Parsed as a decimal and then narrowed to float.
                                Transmitter.Cable_Resistance = (float)Convert.ToDecimal(node.InnerText);
                                break;

                            case "TEMPMAX":
                                // Convert.ToInt16 throws outside -32768 to 32767, as the byte
                                // conversions below do outside 0 to 255. Either way the catch
                                // returns EXCEPTION.
                                Transmitter.Temp_Max = Convert.ToInt16(node.InnerText);
                                break;

                            case "TEMPMIN":
                                Transmitter.Temp_Min = Convert.ToInt16(node.InnerText);
                                break;

                            case "CURRMIN":
                                Transmitter.Curr_Min = Convert.ToByte(node.InnerText);
                                break;

                            case "CURRMAX":
                                Transmitter.Curr_Max = Convert.ToByte(node.InnerText);
                                break;

                            case "CURROFFSET":
                                // Accepts -128 to 127, the range of Current_Offset.
                                Transmitter.Current_Offset = Convert.ToSByte(node.InnerText);
                                break;

                            case "CURRLIMITUP":
                                Transmitter.Curr_Out_Upper_Limit = Convert.ToByte(node.InnerText);
                                break;

                            case "CURRLIMITDOWN":
                                Transmitter.Curr_Out_Lower_Limit = Convert.ToByte(node.InnerText);
                                break;

                            case "CURRERRORUP":
                                Transmitter.Curr_Fault_Error = Convert.ToByte(node.InnerText);
                                break;

                            case "NAMUR":
                                // Any text other than TRUE, in any letter case, counts as false.
                                if (node.InnerText.ToUpper() == "TRUE")
                                    Transmitter.NAMUR_Activate = true;
                                else
                                    Transmitter.NAMUR_Activate = false;
                                break;

                            case "INVERTOUT":
                                if (node.InnerText.ToUpper() == "TRUE")
                                    Transmitter.InvertOutput = true;
                                else
                                    Transmitter.InvertOutput = false;
                                break;
                        }
                    }
                }
               
                // Returned even when some known elements were absent from the file.
                return Func_Return.FILE_OPENED;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                return Func_Return.EXCEPTION;
            }
        }


    }
}
