/*
 * Handles all host-side work for one transmitter model. It keeps a settings XML file and four
 * language XML files beside the executable, talks to the device over a serial port from the
 * My_Serial_Port library, and moves the device configuration between wire frames, in-memory
 * structs and saved XML files. The constructor writes each XML file when it is missing or carries
 * a different product version, then reads the chosen language; the getters reload their file on
 * every call. Every device exchange goes through Send_Command_to_Device, which takes a
 * Command_struct built by Get_Command_Info, collects the reply text that the ReceivedMessage
 * handler appends to message_received, and checks it with Validate_Answer. Decoders such as
 * Get_Device_Info and Get_Configurations_From_Device read reply bytes from index 3, and
 * Send_Configuration_to_Device writes the same field order back into a frame. Most methods catch
 * exceptions, show a message box and return zeroed or default values instead of throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Xml;
using System.Windows.Controls;
using System.Windows.Media;
using System.Reflection;


using My_Serial_Port;


using System.Windows.Media.Imaging;
using System.Windows;
using System.Diagnostics;
using System.IO;


namespace MSTRANS
{
    /// <summary>
    /// Each instance subscribes its own handler to its own My_Serial_Port_conf object and keeps its
    /// own message_received text, so two instances never share reply data. The public device
    /// methods open and close the port themselves inside Send_Command_to_Device, so a caller needs
    /// no separate open or close step. The settings file must be built by the constructor before
    /// any getter is used, since every getter loads Settings_File_path, which the constructor sets.
    /// </summary>
    public class MSTRANS_Functions
    {
        #region VARIABLES

        /// <summary>
        /// Prefix of every file name built in the constructor, in Get_Translation_Phrase and in
        /// Get_Temperature_Limits, and the model string that Read_MV_IRR_TMP passes on. Changing it
        /// renames all five XML files. Files under the old names are then no longer found, and
        /// fresh ones are written from the defaults in code on the next start.
        /// </summary>
        private String Model = "MSTRANS";

        #region USED FILES
        /// <summary>
        /// XML file where the settings values are saved
        /// </summary>
        private String Settings_file = "_Settings.xml";
        /// <summary>
        /// Suffixes of the language files. Get_Translation_Phrase rebuilds a file name as Model +
        /// "_" + Language_Selected.ToUpper() + ".xml", so each suffix must be "_" followed by the
        /// upper-case language name stored in LANG_CHOSEN. For example, "English" upper-cases to
        /// "ENGLISH" and gives the same name as English_file.
        /// </summary>
        private String English_file = "_ENGLISH.xml";
        private String Portugues_file = "_PORTUGUESE.xml";
        private String Spanish_file = "_SPANISH.xml";
        /// <summary>
        /// Set_Language_Selected must receive "Japanese", in any letter case, for
        /// Get_Translation_Phrase to build the name of this file, because the lookup path comes
        /// from the language text and not from this field.
        /// </summary>
        private String Japonese_file = "_JAPANESE.xml";

        /// <summary>
        /// These full paths are filled in the constructor from appPath, Model and the suffixes
        /// above, and they stay null until then. The settings path is then used by every settings
        /// reader and writer in the class, and each language path only by its own Create_ method.
        /// </summary>
        private String Settings_File_path;
        private String English_File_path;
        private String Portugues_File_path;
        private String Spanish_File_path;
        private String Japonese_File_path;

        #endregion

        /// <summary>
        /// ApplicationPath
        /// </summary>
        private String appPath;

        /// <summary>
        /// Time ToolTip is displayed on buttons
        /// </summary>
        private int ToolTip_delay = 300;
        /// <summary>
        /// Both values are in milliseconds. Add_ToolTip applies them to each control through
        /// ToolTipService, so a tooltip appears after 300 ms of hovering and closes after 5000 ms.
        /// Changing them here changes every tooltip added afterwards, but not tooltips that were
        /// already attached.
        /// </summary>
        private int ToolTip_duration = 5000;

        /// <summary>
        /// Serial Port Configuration Object from My_Serial_Port Library
        /// </summary>
        My_Serial_Port_conf Serial_Port = new My_Serial_Port_conf();

        /// <summary>
        /// Message received from Serial Port (used by function Send_Command_to_Device
        /// </summary>
        private String message_received;

        /// <summary>
        /// Command to send to the sensor.
        /// </summary>
        private Command_struct command = new Command_struct();

        /// <summary>
        /// Defines the active language.
        /// </summary>
        public String Language_Selected;

        /// <summary>
        /// The product version of the running executable, read first in the constructor. Each XML
        /// file stores this text in a VERSION element, and a Create_ method rebuilds its file
        /// whenever the stored text differs. Raising the product version therefore resets all five
        /// files to the defaults written in code, including the serial settings and the chosen
        /// language.
        /// </summary>
        private string AssemblyVersion;

        #endregion

        #region ENUMERATORS

        /// <summary>
        /// Defines available commands.
        /// </summary>
        public enum Command_Names
        {
            /// <summary>
            /// Each member name must match, character for character, an element name under COMMANDS
            /// in the settings file, because Get_Command_Info compares child.Name with
            /// Name.ToString(). For a member with no such element, Get_Command_Info returns null
            /// Command_bytes with Retries 0, and Send_Command_to_Device then skips its retry loop
            /// and returns the one-byte failure array.
            /// </summary>
            CONFIG_ENTER,
            CONFIG_EXIT,

            CALIB_ENTER,
            CALIB_EXIT,

            /// <summary>
            /// Each of these four members is written by Create_Settings_File as a complete
            /// four-byte frame with an empty payload, a 500 ms timeout and 3 retries. Each call to
            /// Send_Command_to_Device with one of them sends exactly one such frame.
            /// </summary>
            INCREMENT_PWM4MA,
            DECREMENT_PWM4MA,
            INCREMENT_PWM20MA,
            DECREMENT_PWM20MA,

            SAVE_CALIB_4MA,
            SAVE_CALIB_20MA,

            /// <summary>
            /// Request whose reply Get_Configurations_From_Device and
            /// Get_Configurations_From_Device_v2 decode field by field. Its timeout of 3000 ms
            /// matches SEND_CONFIG, the other command that carries the whole configuration block.
            /// </summary>
            GET_TOTAL_INFO,

            GET_TEMP,
            GET_TEMP_CONT,
            STOP_TEMP,

            /// <summary>
            /// SAVE_USER_IDS, like WRITE_TEST_DATE and SEND_CONFIG, is stored with only the start
            /// and command bytes. A caller must append the length byte, the payload and the
            /// checksum before sending. All other members are stored as complete frames that can be
            /// sent as they are.
            /// </summary>
            SAVE_USER_IDS,
            READ_USER_IDS,

            MEASURE_RES_CABLE,

            WRITE_TEST_RESULT,
            WRITE_TEST_DATE,
            CALIB_VOLTAGE_REF,

            GET_DEVICE_INFO,
            /// <summary>
            /// Provides only the first two bytes of the frame that Send_Configuration_to_Device
            /// assembles. Its timeout and retries are used for that full frame.
            /// </summary>
            SEND_CONFIG,
            LOAD_DEFAULT,
            /// <summary>
            /// Read by Get_Sensor_MV_IRR_TMP. Its reply carries three four-byte floats after the
            /// three header bytes.
            /// </summary>
            GET_MV_IRR_TMP
        }



        #endregion

        #region STRUCTURES

        /// <summary>
        /// Three version bytes in the order the device sends them. Get_Device_Info and the
        /// configuration decoders fill Major, Midle and Minor from consecutive reply bytes, and the
        /// configuration senders write them back in the same order.
        /// </summary>
        public struct Version_struct
        {
            public byte Major;
            public byte Midle;
            public byte Minor;
        }

        /// <summary>
        /// Filled by Get_Time_Refresh_Values from the first three children of a REFRESH_TIME
        /// element, taken in order as Default, Maximum and Minimum. All three stay 0 when that
        /// element is missing from the settings file.
        /// </summary>
        public struct Refresh_Time_Struct
        {
            public decimal Default;
            public decimal Maximum;
            public decimal Minimum;
        }

        /// <summary>
        /// One request as read from the settings file. Timeout is in milliseconds and is compared
        /// against 10 ms polling steps in Send_Command_to_Device. Retries is the number of full
        /// send-and-wait attempts, so 0 means nothing is sent at all.
        /// </summary>
        public struct Command_struct
        {
            /// <summary>
            /// The complete frame for fixed commands. For SEND_CONFIG, SAVE_USER_IDS and
            /// WRITE_TEST_DATE it holds only the start and command bytes.
            /// Send_Configuration_to_Device replaces it with the full frame before sending.
            /// </summary>
            public byte[] Command_bytes;
            public int Timeout;
            public int Retries;
        }

        /// <summary>
        /// Result of Get_Device_Info. Model holds the raw two-byte code from the reply and
        /// Model_String its Device_Models mapping. The serial number and version fields are filled
        /// only when the code maps to something other than NONE.
        /// </summary>
        public struct Device_Info_struct
        {
            public UInt16 Model;
            public Device_Models Model_String;
            /// <summary>
            /// Declared as 64-bit but filled from four reply bytes, so only the low 32 bits can be
            /// non-zero.
            /// </summary>
            public UInt64 Serial_Number;
            public Version_struct Firmware_Version;
            public Version_struct Harware_Version;
        }

        /// <summary>
        /// In-memory copy of the device configuration block. Its fields appear in the same order as
        /// the bytes decoded by Get_Configurations_From_Device and encoded by
        /// Send_Configuration_to_Device. The encoded block, including its trailing checksum byte,
        /// is NUM_BYTES_STRUCT_TRANS_UNIV bytes long, so adding or moving a field here means
        /// changing both methods and that constant.
        /// </summary>
        public struct Transmitter_struct
        {
            /// <summary>
            /// Two bytes on the wire, low byte first when decoded.
            /// </summary>
            public UInt16 Transmitter_Type;
            /// <summary>
            /// Up to NUM_BYTES_DESCRIPTOR characters. On the wire, unused positions hold 255, which
            /// the decoder skips, so a field made only of padding comes back as null rather than as
            /// an empty string.
            /// </summary>
            public String String_ID;
            /// <summary>
            /// Signed 16-bit values carried low byte first. Save_Configuration stores them as
            /// INPUT_MAX and INPUT_MIN.
            /// </summary>
            public Int16 MaximumSensorVal;
            public Int16 MinimumSensorVal;
            /// <summary>
            /// Six single-byte current settings that follow the sensor limits on the wire in
            /// declaration order. No scaling is applied to them in this class.
            /// </summary>
            public byte Current_Max;
            public byte Current_Min;
            public byte Current_Upper_Limit;
            public byte Current_Lower_Limit;
            public byte Current_DownScale_Error;
            public byte Current_UpScale_Error;
            /// <summary>
            /// Signed offset carried low byte first. For example, the bytes 0x18 and 0xFC decode to
            /// 0xFC18, which is -1000.
            /// </summary>
            public Int16 Current_Out_Offset;
            /// <summary>
            /// One byte each on the wire. The Define_Sensor_Family and Define_Sensor_Type overloads
            /// translate between byte codes and enum values in both directions.
            /// </summary>
            public Sensor_Family Sensor_Family;
            public Sensor_Types Sensor_Type;
            /// <summary>
            /// Up to NUM_BYTES_SENSOR_MODEL characters, padded with 255 on the wire.
            /// </summary>
            public String Sensor_Model;
            public byte Calibration;
            /// <summary>
            /// This float and every float below travel as four bytes produced or consumed by
            /// BitConverter in the host byte order.
            /// </summary>
            public float SensorSensivity;
            public float TC_coef1;
            public float TC_coef2;
            public float TC_coef3;
            public float TC_coef4;
            public float NonLinear_coef1;
            public float NonLinear_coef2;
            public float NonLinear_coef3;
            public float NonLinear_coef4;
            /// <summary>
            /// Sent as a single byte: 2, 3 or 4 for ITC, INL or INLT, and 1 for anything else. When
            /// decoding, any byte other than 2, 3 or 4 becomes IXSAVIO_EQUATION_I.
            /// </summary>
            public Equations equation;
            public float DAC_offset_calib;
            public float DAC_Gain_calib;
            public float Voltage_Reference;
            public float Resist_ref;
            /// <summary>
            /// Two bytes, low byte first.
            /// </summary>
            public UInt16 Temperature_Test_Prod;
            /// <summary>
            /// Four bytes, least significant first, combined with shifts of 8, 16 and 24.
            /// </summary>
            public UInt32 Serial_Number;
            /// <summary>
            /// Up to NUM_BYTES_SN_IXSAVIO characters. Save_Configuration writes it as
            /// SERIAL_NUMBER, and Open_Configuration reads it back from that element.
            /// </summary>
            public String Serial_Number_IXSAVIO;
            public Version_struct Firmware_Version;
            public Version_struct Hardware_Version;
            public Date_Struct Production_Date;
            /// <summary>
            /// Last payload byte of the block. The decoder stores whatever the device sent, while
            /// the sender puts its own computed checksum at this position and does not read this
            /// field.
            /// </summary>
            public byte CHK_EEPROM;
        }

        /// <summary>
        /// Three single bytes, read and written in Day, Month, Year order.
        /// </summary>
        public struct Date_Struct
        {
            public byte Day;
            public byte Month;
            public byte Year;

        }

        /// <summary>
        /// Same layout as Transmitter_struct, with TC_coef5 to TC_coef7 inserted after TC_coef4.
        /// The three extra floats add 12 bytes, which is why NUM_BYTES_STRUCT_TRANS_UNIV_V2 is 140
        /// against 128.
        /// </summary>
        public struct Transmitter_struct_v2
        {
            public UInt16 Transmitter_Type;
            public String String_ID;
            public Int16 MaximumSensorVal;
            public Int16 MinimumSensorVal;
            public byte Current_Max;
            public byte Current_Min;
            public byte Current_Upper_Limit;
            public byte Current_Lower_Limit;
            public byte Current_DownScale_Error;
            public byte Current_UpScale_Error;
            public Int16 Current_Out_Offset;
            public Sensor_Family Sensor_Family;
            public Sensor_Types Sensor_Type;
            public String Sensor_Model;
            public byte Calibration;
            public float SensorSensivity;
            public float TC_coef1;
            public float TC_coef2;
            public float TC_coef3;
            public float TC_coef4;
            /// <summary>
            /// Extra coefficients of the v2 block. Open_Configuration sets them to 0 when the
            /// loaded file has no TC5 element.
            /// </summary>
            public float TC_coef5;
            public float TC_coef6;
            public float TC_coef7;
            public float NonLinear_coef1;
            public float NonLinear_coef2;
            public float NonLinear_coef3;
            public float NonLinear_coef4;
            public Equations equation;
            public float DAC_offset_calib;
            public float DAC_Gain_calib;
            public float Voltage_Reference;
            public float Resist_ref;
            public UInt16 Temperature_Test_Prod;
            public UInt32 Serial_Number;
            public String Serial_Number_IXSAVIO;
            public Version_struct Firmware_Version;
            public Version_struct Hardware_Version;
            public Date_Struct Production_Date;
            public byte CHK_EEPROM;
        }

        public struct RTD_Sensor_Struct
        {
            /// <summary>
            /// Nominal resistance, Beta 1 and 2 (Pt100, pt1000, Ni1000...)
            /// </summary>
            public float[] Coeficients;
            public float Resistance_Comp;
            public Number_Wires Wires_Number;
        }

        public struct NTC_PTC_Sensor_Struct
        {
            public float Beta;
            public float Resistance;
            public float Temperature;
            public Number_Wires Number_Wires;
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
        /// Returned by Get_Temperature_Limits. Both values are 0 when no matching sensor entry is
        /// found.
        /// </summary>
        public struct Sensor_limits_struct
        {
            public int Maximum;
            public int Minimum;
        }

        /// <summary>
        /// Returned by Get_Namur_Limits with each settings value divided by 10, so the defaults 205
        /// and 38 become 20.5 and 3.8.
        /// </summary>
        public struct NAMUR_Limits_struct
        {
            public decimal Current_UP;
            public decimal Current_DOWN;
            public decimal Error_UpScale;
            public decimal Error_DownScale;
        }

        /// <summary>
        /// Returned by Get_Error_Limits, also divided by 10. The defaults 220, 201, 39 and 30 give
        /// 22.0, 20.1, 3.9 and 3.0.
        /// </summary>
        public struct Error_Limits_struct
        {
            public decimal error_Up_maximum;
            public decimal error_Up_minimum;
            public decimal error_Down_maximum;
            public decimal error_Down_minimum;
        }

        /// <summary>
        /// Returned by Get_Offset_Limits without scaling. The defaults are 1000 and -1000.
        /// </summary>
        public struct Offset_Current_struct
        {
            public int offset_max;
            public int offset_min;
        }

        public struct Current_Limits_struct
        {
            public int current_max;
            public int current_min;
        }
        #endregion

        #region CONSTS

        /// <summary>
        /// Sizes in bytes of frame fields. A reply is a start byte, a command byte, a length byte,
        /// that many payload bytes and one checksum byte. This is why Send_Command_to_Device waits
        /// for exactly message_received[2] + 4 characters and why the decoders start reading at
        /// index 3.
        /// </summary>
        private const int NUM_BYTES_START = 1;
        private const int NUM_BYTES_CMD = 1;
        private const int NUM_BYTES_PAYLOAD = 1;
        private const int NUM_BYTES_CHK = 1;
        /// <summary>
        /// Fixed widths of the three text fields in the configuration block. The sender pads
        /// shorter text with 255 and cuts longer text to this width, so each field always takes
        /// exactly this many bytes.
        /// </summary>
        private const int NUM_BYTES_DESCRIPTOR = 16;
        private const int NUM_BYTES_SENSOR_MODEL = 10;
        private const int NUM_BYTES_SERIAL_NUMBER = 16;
        private const int NUM_BYTES_SN_IXSAVIO = 16;
        /// <summary>
        /// Payload lengths of the configuration block for the two struct versions, written into the
        /// length byte by the senders. The v2 size is 12 bytes larger, for the three extra float
        /// coefficients.
        /// </summary>
        private const int NUM_BYTES_STRUCT_TRANS_UNIV = 128;
        private const int NUM_BYTES_STRUCT_TRANS_UNIV_V2 = 140;
        private const int NUM_BYTES_STRUCT_THERMOCOUPLES = 0;
        private const int NUM_BYTES_STRUCT_RTD = 41;
        private const int NUM_BYTES_STRUCT_PTC_NTC = 17;
        private const int NUM_BYTES_STRUCT_LINEAR = 21;

        private const int NUM_RTD_COEFICIENTS = 9;


        /// <summary>
        /// Masks for single bits of an option byte. Each NO_ mask is the bitwise complement of its
        /// partner (0x08 and 0xF7, 0x20 and 0xDF). ORing with the first sets the bit, and ANDing
        /// with the second clears it while leaving every other bit unchanged.
        /// </summary>
        public const byte INVERT_OUTPUT_MASK    = 0x08;
        public const byte NAMUR_STANDARD_MASK   = 0x20;

        public const byte NO_INVERT_OUTPUT_MASK  = 0xF7;
        public const byte NO_NAMUR_STANDARD_MASK = 0xDF;


        #endregion

        /// <summary>
        /// Creates the objects that will store all configurations and of comunication with the device.
        /// This constructor also creates the necessary files when they are missing or belong to another version.
        /// </summary>
        #region CONSTRUCTOR
        public MSTRANS_Functions()
        {
            #region GET VERSION
            // -------------------------------------
            // GETS VERSION
            // -------------------------------------
            Assembly assem = Assembly.GetExecutingAssembly();
            // FileVersionInfo reads the version resource of the file at assem.Location on disk.
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(assem.Location);

            // Must be set before the Create_ calls below, because each of them compares its file's
            // VERSION text against this value.
            AssemblyVersion = fvi.ProductVersion;
            #endregion

            #region FILES
            // -------------------------------------
            // CREATES THE NECESSARY FILES IF THEY DO NOT EXIST
            // -------------------------------------
            appPath = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

            // Paths are built by plain concatenation with a backslash, so they assume the Windows
            // path separator. All five files sit in the folder of the executable, not in the
            // current working directory.
            Settings_File_path = appPath + "\\" + Model + Settings_file;

            English_File_path = appPath + "\\" + Model + English_file;
            Portugues_File_path = appPath + "\\" + Model + Portugues_file;
            Spanish_File_path = appPath + "\\" + Model + Spanish_file;
            Japonese_File_path = appPath + "\\" + Model + Japonese_file;

            // The settings file is created first because Get_Language_Selected, at the end of this
            // constructor, and every settings getter load it. Each Create_ call either returns
            // early when its version matches or rewrites its file completely, so the order of the
            // language calls does not matter.
            Create_Settings_File(Settings_File_path);

            Create_English_File(English_File_path);
            Create_Portuguese_File(Portugues_File_path);
            Create_Spanish_File(Spanish_File_path);
            Create_Japanese_File(Japonese_File_path);

            #endregion

            #region SERIAL PORT
            // -------------------------------------
            // SERIAL PORT CONFIGURATION
            // -------------------------------------
            Serial_Port.ReceivedMessage += new My_Serial_Port_conf.ReceivedMessage_Serial(Serial_Port_ReceivedMessage);
            #endregion

            #region LANGUAGE
            // -------------------------------------
            // LANGUAGE CONFIGURATION
            // -------------------------------------
            Language_Selected = Get_Language_Selected();
            #endregion

        }

        #endregion

        #region SERIAL PORT EVENTS

        /// <summary>
        /// Each time a message arrives through the Serial Port object, it is stored in the "message_received" string.
        /// This string is cleared when a new command is sent to the sensor by function Send_Command_to_Device
        /// </summary>
        /// <param name="message"></param>
        private void Serial_Port_ReceivedMessage(string message)
        {
            // Appends instead of replacing, because one reply can arrive in several pieces.
            // Send_Command_to_Device empties the string before each attempt and polls its length
            // and first characters until a whole frame has been gathered.
            message_received += message;
        }

        #endregion

        #region PRIVATE FUNCTIONS

        #region CREATE INI FILES

        /// <summary>
        /// Creates Settings file. If file already exists with the current version do nothing
        /// </summary>
        private void Create_Settings_File(String FileName)
        {
            // Any failure, such as a folder without write permission, is shown in a message box
            // and the method returns without a file. Later settings getters then fail to load it,
            // show their own messages and return defaults.
            try
            {
                if (System.IO.File.Exists(FileName))
                {
                    // Any mismatch, including the "NONE" and "ERROR" results of Get_Version_File,
                    // leads to deletion and a full rebuild. Hand edits in the old file, such as a
                    // changed serial port name, are lost at that point.
                    if (AssemblyVersion == Get_Version_File(FileName))
                    {
                        return;
                    }
                    else
                    {
                        System.IO.File.Delete(FileName);
                    }
                }

                XmlDocument doc = new XmlDocument();
                // XmlDocument.Save uses the encoding named in this declaration when writing to a
                // file, so the file is saved as UTF-16.
                XmlNode node = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(node);

                XmlNode nodeRoot = doc.CreateElement("ROOT");
                doc.AppendChild(nodeRoot);

                #region VERSION

                // Get_Version_File finds this element by name among ROOT's children, so its
                // position does not matter. Its text must stay exactly AssemblyVersion for the
                // file to be kept on the next start.
                XmlNode nodeVersion = doc.CreateElement("VERSION");
                nodeVersion.InnerText = AssemblyVersion;
                nodeRoot.AppendChild(nodeVersion);

                #endregion

                #region LANGUAGES

                XmlNode nodeLanguage = doc.CreateElement("LANGUAGES");
                nodeRoot.AppendChild(nodeLanguage);

                // LANGUAGES lists a language name. LANG_CHOSEN, which Get_Language_Selected
                // returns, is seeded with the same text, ENGLISH, so the first run reads the
                // English file.
                XmlNode nodeLang_1 = doc.CreateElement("LANGUAGE_1");
                nodeLang_1.InnerText = "ENGLISH";
                nodeLanguage.AppendChild(nodeLang_1);

                XmlNode nodeLangChosen = doc.CreateElement("LANG_CHOSEN");
                nodeRoot.AppendChild(nodeLangChosen);

                nodeLangChosen.InnerText = nodeLang_1.InnerText;

                #endregion

                #region SERIAL_PORT

                // Default serial parameters. Copy_Serial_Settings reads DATABITS, BAUDRATE,
                // PARITY, STOP_BITS, WRITETIMEOUT, READTIMEOUT and HANDSHAKE by element name and
                // converts the numeric ones with Convert.ToInt32. NAME is written here but not
                // read by that method.
                XmlNode nodeSerialPort = doc.CreateElement("SERIAL_PORT");
                nodeRoot.AppendChild(nodeSerialPort);

                XmlNode nodeName = doc.CreateElement("NAME");
                nodeSerialPort.AppendChild(nodeName);
                nodeName.InnerText = "COM1";

                XmlNode nodeDataBits = doc.CreateElement("DATABITS");
                nodeSerialPort.AppendChild(nodeDataBits);
                nodeDataBits.InnerText = "8";

                XmlNode nodeBaudRate = doc.CreateElement("BAUDRATE");
                nodeSerialPort.AppendChild(nodeBaudRate);
                // Defaults are 1200 baud, 8 data bits, no parity and 2 stop bits. PARITY,
                // STOP_BITS and HANDSHAKE stay strings and are passed as text to the serial
                // library.
                nodeBaudRate.InnerText = "1200";

                XmlNode nodeParity = doc.CreateElement("PARITY");
                nodeSerialPort.AppendChild(nodeParity);
                nodeParity.InnerText = "NONE";

                XmlNode nodeStopBits = doc.CreateElement("STOP_BITS");
                nodeSerialPort.AppendChild(nodeStopBits);
                nodeStopBits.InnerText = "2";

                XmlNode nodeWriteTimeout = doc.CreateElement("WRITETIMEOUT");
                nodeSerialPort.AppendChild(nodeWriteTimeout);
                nodeWriteTimeout.InnerText = "1000";

                XmlNode nodeReadTimeout = doc.CreateElement("READTIMEOUT");
                nodeSerialPort.AppendChild(nodeReadTimeout);
                nodeReadTimeout.InnerText = "1000";

                XmlNode nodeHandShake = doc.CreateElement("HANDSHAKE");
                nodeSerialPort.AppendChild(nodeHandShake);
                nodeHandShake.InnerText = "None";

                #endregion

                #region OUTPUT_CURRENT

                // Output-current values stored as integers in tenths: Get_Namur_Limits and
                // Get_Error_Limits divide them by 10. OFFSET_MAX and OFFSET_MIN are read without
                // scaling by Get_Offset_Limits as 16-bit values.
                XmlNode nodeOutCurr = doc.CreateElement("OUTPUT_CURRENT");
                nodeRoot.AppendChild(nodeOutCurr);

                XmlNode nodeNamurUpScale = doc.CreateElement("NAMUR_UP_SCALE");
                nodeOutCurr.AppendChild(nodeNamurUpScale);
                nodeNamurUpScale.InnerText = "205";

                XmlNode nodeNamurDownScale = doc.CreateElement("NAMUR_DOWN_SCALE");
                nodeOutCurr.AppendChild(nodeNamurDownScale);
                nodeNamurDownScale.InnerText = "38";

                XmlNode nodeNamurUpScaleError = doc.CreateElement("NAMUR_UP_SCALE_ERROR");
                nodeOutCurr.AppendChild(nodeNamurUpScaleError);
                nodeNamurUpScaleError.InnerText = "216";

                XmlNode nodeNamurDownScaleError = doc.CreateElement("NAMUR_DOWN_SCALE_ERROR");
                nodeOutCurr.AppendChild(nodeNamurDownScaleError);
                nodeNamurDownScaleError.InnerText = "32";

                XmlNode nodeErrorUpMax = doc.CreateElement("ERROR_UP_MAX");
                nodeOutCurr.AppendChild(nodeErrorUpMax);
                nodeErrorUpMax.InnerText = "220";

                XmlNode nodeErrorUpMin = doc.CreateElement("ERROR_UP_MIN");
                nodeOutCurr.AppendChild(nodeErrorUpMin);
                nodeErrorUpMin.InnerText = "201";

                XmlNode nodeErrorDownMax = doc.CreateElement("ERROR_DOWN_MAX");
                nodeOutCurr.AppendChild(nodeErrorDownMax);
                nodeErrorDownMax.InnerText = "39";

                XmlNode nodeErrorDownMin = doc.CreateElement("ERROR_DOWN_MIN");
                nodeOutCurr.AppendChild(nodeErrorDownMin);
                nodeErrorDownMin.InnerText = "30";

                XmlNode nodeOffsetMax = doc.CreateElement("OFFSET_MAX");
                nodeOutCurr.AppendChild(nodeOffsetMax);
                nodeOffsetMax.InnerText = "1000";

                XmlNode nodeOffsetMin = doc.CreateElement("OFFSET_MIN");
                nodeOutCurr.AppendChild(nodeOffsetMin);
                nodeOffsetMin.InnerText = "-1000";


                #endregion

                #region COMMANDS

                // Each command element holds COMMAND, TIMEOUT and RETRIES in exactly this order,
                // because Get_Command_Info reads them as ChildNodes[0], [1] and [2] rather than by
                // name. Element names must equal Command_Names members.
                XmlNode nodeCommands = doc.CreateElement("COMMANDS");
                nodeRoot.AppendChild(nodeCommands);

                XmlNode nodeCommandInfo = doc.CreateElement("GET_DEVICE_INFO");
                nodeCommands.AppendChild(nodeCommandInfo);

                // A fixed frame is the start byte, the command byte, a payload length of 0 and a
                // checksum. The checksum is the sum of the earlier bytes modulo 256: 0x3A + 0x01 +
                // 0x00 = 0x3B, the same rule Validate_Answer applies to replies.
                byte[] command = new byte[] { 0x3A, 0x01, 0x00, 0x3B };

                XmlNode nodeCommand = doc.CreateElement("COMMAND");
                // Stored as upper-case hex pairs joined by semicolons, "3A;01;00;3B" here, which
                // ConvertCommand2ByteArray parses back into bytes.
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                XmlNode nodeTimeOut = doc.CreateElement("TIMEOUT");
                // Timeout in milliseconds. Send_Command_to_Device ends an attempt once its 10 ms
                // steps exceed this value, so 2000 allows about 200 polls per attempt, and 3
                // retries give at most three attempts, roughly 6 s for a silent device.
                nodeTimeOut.InnerText = "2000";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                XmlNode nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);



                // From here on, each block reuses the same node variables for the next command.
                // Only the element name, the command bytes, the timeout and the retries change.
                nodeCommandInfo = doc.CreateElement("CONFIG_ENTER");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x02, 0x00, 0x3C };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "2000";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("CONFIG_EXIT");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x03, 0x00, 0x3D };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "500";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);



                nodeCommandInfo = doc.CreateElement("CALIB_ENTER");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x04, 0x00, 0x3E };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "1000";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("INCREMENT_PWM4MA");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x05, 0x00, 0x3F };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "500";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("DECREMENT_PWM4MA");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x06, 0x00, 0x40 };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "500";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("SAVE_CALIB_4MA");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x07, 0x00, 0x41 };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "1000";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("CALIB_EXIT");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x08, 0x00, 0x42 };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "1000";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("GET_TOTAL_INFO");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x09, 0x00, 0x43 };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "3000";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("SEND_CONFIG");
                nodeCommands.AppendChild(nodeCommandInfo);

                // Only the start and command bytes. Send_Configuration_to_Device takes
                // Command_bytes[0] and [1] from this entry and appends the length byte, the
                // configuration block and the final checksum itself.
                command = new byte[] { 0x3A, 0x0A };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                // The 3000 ms timeout matches GET_TOTAL_INFO; these are the two commands that
                // carry the whole configuration block.
                nodeTimeOut.InnerText = "3000";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("GET_TEMP");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x0B, 0x00, 0x45 };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "2000";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("GET_TEMP_CONT");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x0C, 0x00, 0x46 };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "1000";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("STOP_TEMP");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x0D, 0x00, 0x47 };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "500";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("INCREMENT_PWM20MA");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x0E, 0x00, 0x48 };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "500";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("DECREMENT_PWM20MA");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x0F, 0x00, 0x49 };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "500";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("SAVE_CALIB_20MA");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x10, 0x00, 0x4A };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "1000";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);


                nodeCommandInfo = doc.CreateElement("SAVE_USER_IDS");
                nodeCommands.AppendChild(nodeCommandInfo);

                // A two-byte prefix like SEND_CONFIG, so a caller must complete the frame before
                // sending it.
                command = new byte[] { 0x3A, 0x11 };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "500";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("READ_USER_IDS");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x12, 0x00, 0x4C };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "500";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("MEASURE_RES_CABLE");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x13, 0x00, 0x4D };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "2000";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("WRITE_TEST_RESULT");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x14, 0x00, 0x4E };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "1000";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("WRITE_TEST_DATE");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x15 };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "1000";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("CALIB_VOLTAGE_REF");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x16, 0x00, 0x50 };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                // 5000 ms is the longest timeout in the file.
                nodeTimeOut.InnerText = "5000";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);


                nodeCommandInfo = doc.CreateElement("LOAD_DEFAULT");
                nodeCommands.AppendChild(nodeCommandInfo);

                command = new byte[] { 0x3A, 0x17, 0x00, 0x51 };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "1000";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                nodeCommandInfo = doc.CreateElement("GET_MV_IRR_TMP");
                nodeCommands.AppendChild(nodeCommandInfo);

                // Command byte 0x24 with checksum 0x3A + 0x24 + 0x00 = 0x5E, following the same
                // rule as every complete frame above.
                command = new byte[] { 0x3A, 0x24, 0x00, 0x5E };

                nodeCommand = doc.CreateElement("COMMAND");
                nodeCommand.InnerText = Convert_ByteArray2String(command);
                nodeCommandInfo.AppendChild(nodeCommand);

                nodeTimeOut = doc.CreateElement("TIMEOUT");
                nodeTimeOut.InnerText = "1000";
                nodeCommandInfo.AppendChild(nodeTimeOut);

                nodeRetries = doc.CreateElement("RETRIES");
                nodeRetries.InnerText = "3";
                nodeCommandInfo.AppendChild(nodeRetries);

                #endregion


                nodeCommandInfo.AppendChild(nodeRetries);

                // Save writes the whole document in one step. If it throws, the catch shows the
                // message and nothing is retried. The old file was already deleted, so the next
                // start finds no file and builds it again.
                doc.Save(FileName);


            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating Settings.xml", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

            /// <summary>
            /// Create English File. If file already exists with the current version do nothing.
            /// </summary>
            private void Create_English_File(String FileName)
            {
                // Uses the same check, delete and rebuild pattern as Create_Settings_File, keyed
                // on the same AssemblyVersion, so all five files are replaced together after a
                // version change.
                try
                {
                    if (System.IO.File.Exists(FileName))
                    {
                        if (AssemblyVersion == Get_Version_File(FileName))
                        {
                            return;
                        }
                        else
                        {
                            System.IO.File.Delete(FileName);
                        }
                    }

                    // Every language file has the same shape: VERSION, then one element per UI
                    // text directly under ROOT. The element name is the lookup key for
                    // Get_Translation_Phrase, and the inner text is what gets displayed.
                    XmlDocument doc = new XmlDocument();
                    XmlNode node = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                    doc.AppendChild(node);

                    XmlNode nodeRoot = doc.CreateElement("ROOT");
                    doc.AppendChild(nodeRoot);

                    #region VERSION

                    XmlNode nodeVersion = doc.CreateElement("VERSION");
                    nodeVersion.InnerText = AssemblyVersion;
                    nodeRoot.AppendChild(nodeVersion);

                    #endregion

                    #region COMMON ITEMS

                    // Keys must be spelled identically in the four language builders, since the UI
                    // asks for them by name. A key missing from the selected file yields an empty
                    // string rather than an error.
                    XmlNode nodeOpenConfig = doc.CreateElement("OPEN_CONFIG");
                    nodeOpenConfig.InnerText = "Open";
                    nodeRoot.AppendChild(nodeOpenConfig);


                    XmlNode nodeSaveConfig = doc.CreateElement("SAVE_CONFIG");
                    nodeSaveConfig.InnerText = "Save";
                    nodeRoot.AppendChild(nodeSaveConfig);

                    XmlNode nodeSaveConfigAs = doc.CreateElement("SAVE_CONFIG_AS");
                    nodeSaveConfigAs.InnerText = "Save As";
                    nodeRoot.AppendChild(nodeSaveConfigAs);

                    XmlNode nodeClose = doc.CreateElement("CLOSE");
                    nodeClose.InnerText = "End";
                    nodeRoot.AppendChild(nodeClose);


                    // The order of elements in the file has no effect, because
                    // Get_Translation_Phrase and Get_Temperature_Limits scan ROOT's children and
                    // match by name or by text.
                    XmlNode nodeTools = doc.CreateElement("TOOLS");
                    nodeTools.InnerText = "Tools";
                    nodeRoot.AppendChild(nodeTools);

                    XmlNode nodeGetConfig = doc.CreateElement("GET_CONFIG");
                    nodeGetConfig.InnerText = "Read Configuration";
                    nodeRoot.AppendChild(nodeGetConfig);

                    XmlNode nodeSearchConnect = doc.CreateElement("SEARCH_CONNECT");
                    nodeSearchConnect.InnerText = "Search and Connect";
                    nodeRoot.AppendChild(nodeSearchConnect);

                    XmlNode nodeTransCalib = doc.CreateElement("TRANS_CALIB");
                    nodeTransCalib.InnerText = "Transmitter Calibration";
                    nodeRoot.AppendChild(nodeTransCalib);


                    XmlNode nodeConfiguration = doc.CreateElement("CONFIGURATION");
                    nodeConfiguration.InnerText = "Configuration";
                    nodeRoot.AppendChild(nodeConfiguration);

                    XmlNode nodeTransDescri = doc.CreateElement("TRANS_DESCRI");
                    nodeTransDescri.InnerText = "Serial Number";
                    nodeRoot.AppendChild(nodeTransDescri);

                    XmlNode nodeSensorType = doc.CreateElement("SENSOR_TYPE");
                    nodeSensorType.InnerText = "Sensor Type";
                    nodeRoot.AppendChild(nodeSensorType);

                    XmlNode nodeInputConfig = doc.CreateElement("INPUT_CONFIG");
                    nodeInputConfig.InnerText = "Input Configurations";
                    nodeRoot.AppendChild(nodeInputConfig);

                    XmlNode nodeOutputConfig = doc.CreateElement("OUTPUT_CONFIG");
                    nodeOutputConfig.InnerText = "Output Configurations";
                    nodeRoot.AppendChild(nodeOutputConfig);

                    XmlNode nodeIrraMin = doc.CreateElement("IRRA_MIN");
                    nodeIrraMin.InnerText = "Irradiance Min. (W/m²)";
                    nodeRoot.AppendChild(nodeIrraMin);

                    XmlNode nodeIrraMax = doc.CreateElement("IRRA_MAX");
                    nodeIrraMax.InnerText = "Irradiance Max. (W/m²)";
                    nodeRoot.AppendChild(nodeIrraMax);

                    XmlNode nodeStart = doc.CreateElement("START");
                    nodeStart.InnerText = "Start";
                    nodeRoot.AppendChild(nodeStart);

                    XmlNode nodeRestart = doc.CreateElement("RESTART");
                    nodeRestart.InnerText = "ReStart";
                    nodeRoot.AppendChild(nodeRestart);

                    XmlNode nodeAdjustCurrent = doc.CreateElement("ADJUST_CURRENT");
                    nodeAdjustCurrent.InnerText = "Adjust Current";
                    nodeRoot.AppendChild(nodeAdjustCurrent);

                    XmlNode nodeIncrement = doc.CreateElement("INCREMENT");
                    nodeIncrement.InnerText = "Increment";
                    nodeRoot.AppendChild(nodeIncrement);

                    XmlNode nodeDecrement = doc.CreateElement("DECREMENT");
                    nodeDecrement.InnerText = "Decrement";
                    nodeRoot.AppendChild(nodeDecrement);

                    XmlNode nodeCommands = doc.CreateElement("COMMANDS");
                    nodeCommands.InnerText = "Commands";
                    nodeRoot.AppendChild(nodeCommands);

                    XmlNode nodeSave = doc.CreateElement("SAVE");
                    nodeSave.InnerText = "Save";
                    nodeRoot.AppendChild(nodeSave);

                    // Success and failure messages come in pairs. Both texts of a pair need to
                    // exist in every language file for either outcome to show text.
                    XmlNode nodeCurrentIncremented = doc.CreateElement("CURRENT_INCREMENTED");
                    nodeCurrentIncremented.InnerText = "Current Incremented";
                    nodeRoot.AppendChild(nodeCurrentIncremented);

                    XmlNode nodeCurrentNotIncremented = doc.CreateElement("CURRENT_NOT_INCREMENTED");
                    nodeCurrentNotIncremented.InnerText = "Current Not Incremented. Please Retry...";
                    nodeRoot.AppendChild(nodeCurrentNotIncremented);

                    XmlNode nodeCurrentDecremented = doc.CreateElement("CURRENT_DECREMENTED");
                    nodeCurrentDecremented.InnerText = "Current Decremented";
                    nodeRoot.AppendChild(nodeCurrentDecremented);

                    XmlNode nodeCurrentNotDecremented = doc.CreateElement("CURRENT_NOT_DECREMENTED");
                    nodeCurrentNotDecremented.InnerText = "Current Not Decremented. Please Retry...";
                    nodeRoot.AppendChild(nodeCurrentNotDecremented);

                    XmlNode nodeCalibStarted = doc.CreateElement("CALIB_STARTED");
                    nodeCalibStarted.InnerText = "Calibration Started";
                    nodeRoot.AppendChild(nodeCalibStarted);

                    XmlNode nodeCalibNotStarted = doc.CreateElement("CALIB_NOT_STARTED");
                    nodeCalibNotStarted.InnerText = "Calibration Not Started. Please Retry...";
                    nodeRoot.AppendChild(nodeCalibNotStarted);

                    XmlNode nodeCalibSaved = doc.CreateElement("CALIB_SAVED");
                    nodeCalibSaved.InnerText = "Calibration Saved";
                    nodeRoot.AppendChild(nodeCalibSaved);

                    XmlNode nodeCalibNotSaved = doc.CreateElement("CALIB_NOT_SAVED");
                    nodeCalibNotSaved.InnerText = "Calibration Not Saved. Please Retry...";
                    nodeRoot.AppendChild(nodeCalibNotSaved);

                    XmlNode nodeCalibEnded = doc.CreateElement("CALIB_ENDED");
                    nodeCalibEnded.InnerText = "Calibration donne";
                    nodeRoot.AppendChild(nodeCalibEnded);

                    XmlNode nodeCalibNotEnded = doc.CreateElement("CALIB_NOT_ENDED");
                    nodeCalibNotEnded.InnerText = "Calibration not ended. Please retry...";
                    nodeRoot.AppendChild(nodeCalibNotEnded);

                    // The two step texts number the calibration steps as 1 of 2 and 2 of 2.
                    XmlNode nodeCalibStep1 = doc.CreateElement("CALIB_STEP_1");
                    nodeCalibStep1.InnerText = "Step 1 of 2 - Calibrating 4mA";
                    nodeRoot.AppendChild(nodeCalibStep1);

                    XmlNode nodeCalibStep2 = doc.CreateElement("CALIB_STEP_2");
                    nodeCalibStep2.InnerText = "Step 2 of 2 - Calibrating 20mA";
                    nodeRoot.AppendChild(nodeCalibStep2);

                    XmlNode nodeCurrentOffset = doc.CreateElement("CURRENT_OFFSET");
                    nodeCurrentOffset.InnerText = "Current Offset (uA)";
                    nodeRoot.AppendChild(nodeCurrentOffset);

                    XmlNode nodeWarning = doc.CreateElement("WARNING");
                    nodeWarning.InnerText = "Warning";
                    nodeRoot.AppendChild(nodeWarning);

                    // GET_DEVICE_INFO and SEND_CONFIG reuse command names as keys for failure
                    // messages. Send_Configuration_to_Device shows the SEND_CONFIG text of the
                    // selected language when it catches an exception.
                    XmlNode nodeCommandInfo = doc.CreateElement("GET_DEVICE_INFO");
                    nodeCommandInfo.InnerText = "No device found. Please verify if your device is connected correctly. If the problem persist, please contact your product supplier.";
                    nodeRoot.AppendChild(nodeCommandInfo);

                    XmlNode nodeSendConfig = doc.CreateElement("SEND_CONFIG");
                    nodeSendConfig.InnerText = "Sending configuration failed. Please retry. If the problem persist, please contact your product supplier.";
                    nodeRoot.AppendChild(nodeSendConfig);

                    XmlNode nodeComunicationError = doc.CreateElement("COMUNICATION_ERROR");
                    nodeComunicationError.InnerText = "An error occurred during communication. Please retry. If the problem persist, contact your product supplier.";
                    nodeRoot.AppendChild(nodeComunicationError);

                    XmlNode nodeBtnConnect = doc.CreateElement("BTN_CONNECT");
                    nodeBtnConnect.InnerText = "Connect";
                    nodeRoot.AppendChild(nodeBtnConnect);

                    XmlNode nodeBtnRead = doc.CreateElement("BTN_READ");
                    nodeBtnRead.InnerText = "Read Device";
                    nodeRoot.AppendChild(nodeBtnRead);

                    XmlNode nodeBtnWrite = doc.CreateElement("BTN_WRITE");
                    nodeBtnWrite.InnerText = "Write Device";
                    nodeRoot.AppendChild(nodeBtnWrite);

                    XmlNode nodeBtnPdf = doc.CreateElement("BTN_PDF");
                    nodeBtnPdf.InnerText = "Report";
                    nodeRoot.AppendChild(nodeBtnPdf);

                    XmlNode nodeBtnLoadDef = doc.CreateElement("BTN_LOAD_DEF");
                    nodeBtnLoadDef.InnerText = "Load Default";
                    nodeRoot.AppendChild(nodeBtnLoadDef);

                    XmlNode nodeBtnCalib = doc.CreateElement("BTN_CALIB");
                    nodeBtnCalib.InnerText = "Calibration";
                    nodeRoot.AppendChild(nodeBtnCalib);

                    // TOOLTIP_ keys hold hover texts. Add_ToolTip shows whatever string it
                    // receives, using the delay and duration fields of this class.
                    XmlNode nodeTooltipOpen = doc.CreateElement("TOOLTIP_OPEN");
                    nodeTooltipOpen.InnerText = "Click to open a saved configuration";
                    nodeRoot.AppendChild(nodeTooltipOpen);

                    XmlNode nodeTooltipSave = doc.CreateElement("TOOLTIP_SAVE");
                    nodeTooltipSave.InnerText = "Click to save the current configuration";
                    nodeRoot.AppendChild(nodeTooltipSave);

                    XmlNode nodeTooltipSaveAs = doc.CreateElement("TOOLTIP_SAVE_AS");
                    nodeTooltipSaveAs.InnerText = "Click to save the current configuration at diferent file";
                    nodeRoot.AppendChild(nodeTooltipSaveAs);

                    XmlNode nodeTooltipRead = doc.CreateElement("TOOLTIP_READ");
                    nodeTooltipRead.InnerText = "Click to read configurations from the device";
                    nodeRoot.AppendChild(nodeTooltipRead);

                    XmlNode nodeTooltipWrite = doc.CreateElement("TOOLTIP_WRITE");
                    nodeTooltipWrite.InnerText = "Click to write configurations to device";
                    nodeRoot.AppendChild(nodeTooltipWrite);

                    XmlNode nodeTooltipPdf = doc.CreateElement("TOOLTIP_PDF");
                    nodeTooltipPdf.InnerText = "Click to generate the configuration report.";
                    nodeRoot.AppendChild(nodeTooltipPdf);

                    XmlNode nodeTooltipLoadDefault = doc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                    nodeTooltipLoadDefault.InnerText = "Click to load default factory settings";
                    nodeRoot.AppendChild(nodeTooltipLoadDefault);

                    XmlNode nodeTooltipDesc = doc.CreateElement("TOOLTIP_DESC");
                    nodeTooltipDesc.InnerText = "Serial number of transmitter";
                    nodeRoot.AppendChild(nodeTooltipDesc);

                    XmlNode nodeTooltipSensor = doc.CreateElement("TOOLTIP_SENSOR");
                    nodeTooltipSensor.InnerText = "Choose the temperature sensor";
                    nodeRoot.AppendChild(nodeTooltipSensor);

                    XmlNode nodeTooltipCurrOffset = doc.CreateElement("TOOLTIP_CURR_OFFSET");
                    nodeTooltipCurrOffset.InnerText = "Current output offset in mA.";
                    nodeRoot.AppendChild(nodeTooltipCurrOffset);

                    XmlNode nodeLoadDefault = doc.CreateElement("LOAD_DEFAULT");
                    nodeLoadDefault.InnerText = "Loading transmitter settings to default";
                    nodeRoot.AppendChild(nodeLoadDefault);

                    XmlNode nodeTooltipCalib = doc.CreateElement("TOOLTIP_CALIB");
                    nodeTooltipCalib.InnerText = "Click to calibrate the transmitter";
                    nodeRoot.AppendChild(nodeTooltipCalib);

                    XmlNode nodeTemperature = doc.CreateElement("TEMPERATURE");
                    nodeTemperature.InnerText = "Temperature (ºC)";
                    nodeRoot.AppendChild(nodeTemperature);

                    XmlNode nodeContinuos = doc.CreateElement("CONTINUOS");
                    nodeContinuos.InnerText = "Continuos";
                    nodeRoot.AppendChild(nodeContinuos);

                    XmlNode nodeInvalidConfig = doc.CreateElement("INVALID_CONFIG");
                    nodeInvalidConfig.InnerText = "This file is invalid for this model.";
                    nodeRoot.AppendChild(nodeInvalidConfig);

                    XmlNode nodeCorruptFile = doc.CreateElement("CORRUPT_FILE");
                    nodeCorruptFile.InnerText = "This file is invalid for this model or is corrupted.";
                    nodeRoot.AppendChild(nodeCorruptFile);

                    XmlNode nodeWrongDevice = doc.CreateElement("WRONG_DEVICE");
                    nodeWrongDevice.InnerText = "You are trying to read a diferent device. Please click on Search and Connect button...";
                    nodeRoot.AppendChild(nodeWrongDevice);

                    XmlNode nodeReportTitle = doc.CreateElement("REPORT_TITLE");
                    nodeReportTitle.InnerText = "Irradiance Transmitter";
                    nodeRoot.AppendChild(nodeReportTitle);

                    XmlNode nodeUnsavedQuestion = doc.CreateElement("UNSAVED_QUESTION");
                    nodeUnsavedQuestion.InnerText = "Do you want to save the changes made to";
                    nodeRoot.AppendChild(nodeUnsavedQuestion);

                    XmlNode nodeBtnAdvancedOptions = doc.CreateElement("BTN_ADVANCED_OPTIONS");
                    nodeBtnAdvancedOptions.InnerText = "Advanced Options";
                    nodeRoot.AppendChild(nodeBtnAdvancedOptions);

                    XmlNode nodeTooltipAvancadas = doc.CreateElement("TOOLTIP_AVANCADAS");
                    nodeTooltipAvancadas.InnerText = "Show advanced options";
                    nodeRoot.AppendChild(nodeTooltipAvancadas);

                    XmlNode nodeBtnBasicOptions = doc.CreateElement("BTN_BASIC_OPTIONS");
                    nodeBtnBasicOptions.InnerText = "Basic Options";
                    nodeRoot.AppendChild(nodeBtnBasicOptions);

                    XmlNode nodeTooltipBasicOptions = doc.CreateElement("TOOLTIP_BASIC_OPTIONS");
                    nodeTooltipBasicOptions.InnerText = "Show basic options";
                    nodeRoot.AppendChild(nodeTooltipBasicOptions);



                    XmlNode nodeSensitivity = doc.CreateElement("SENSITIVITY");
                    nodeSensitivity.InnerText = "Sensitivity (uV/W/m²)";
                    nodeRoot.AppendChild(nodeSensitivity);

                    XmlNode nodeAdvSett = doc.CreateElement("ADV_SETT");
                    nodeAdvSett.InnerText = "Advanced Options";
                    nodeRoot.AppendChild(nodeAdvSett);



                    XmlNode nodeDataFromSensor = doc.CreateElement("DATA_FROM_SENSOR");
                    nodeDataFromSensor.InnerText = "Data from sensor";
                    nodeRoot.AppendChild(nodeDataFromSensor);

                    XmlNode nodeLinearCorrection = doc.CreateElement("LINEAR_CORRECTION");
                    nodeLinearCorrection.InnerText = "Linearity Correction";
                    nodeRoot.AppendChild(nodeLinearCorrection);

                    XmlNode nodeTempCorrection = doc.CreateElement("TEMP_CORRECTION");
                    nodeTempCorrection.InnerText = "Temperature Correction";
                    nodeRoot.AppendChild(nodeTempCorrection);

                    XmlNode nodeInputMv = doc.CreateElement("INPUT_MV");
                    nodeInputMv.InnerText = "Input mV";
                    nodeRoot.AppendChild(nodeInputMv);

                    XmlNode nodeIrradiance = doc.CreateElement("IRRADIANCE");
                    nodeIrradiance.InnerText = "Irradiance (W/m²)";
                    nodeRoot.AppendChild(nodeIrradiance);

                    XmlNode nodeRead = doc.CreateElement("READ");
                    nodeRead.InnerText = "Read";
                    nodeRoot.AppendChild(nodeRead);

                    // FOURMA and TWENTYMA have the same text in all four builders, because they
                    // hold only a symbol and units.
                    XmlNode nodeFourma = doc.CreateElement("FOURMA");
                    nodeFourma.InnerText = "=4mA";
                    nodeRoot.AppendChild(nodeFourma);

                    XmlNode nodeTwentyma = doc.CreateElement("TWENTYMA");
                    nodeTwentyma.InnerText = "=20mA";
                    nodeRoot.AppendChild(nodeTwentyma);

                    XmlNode nodeTooltipSensivity = doc.CreateElement("TOOLTIP_SENSIVITY");
                    nodeTooltipSensivity.InnerText = "Sensivity of the sensor in uV/W/m²";
                    nodeRoot.AppendChild(nodeTooltipSensivity);

                    XmlNode nodeTooltipMinSensor = doc.CreateElement("TOOLTIP_MIN_SENSOR");
                    nodeTooltipMinSensor.InnerText = "Minimum value expected from the sensor";
                    nodeRoot.AppendChild(nodeTooltipMinSensor);

                    XmlNode nodeTooltipMaxSensor = doc.CreateElement("TOOLTIP_MAX_SENSOR");
                    nodeTooltipMaxSensor.InnerText = "Maximum value expected from the sensor";
                    nodeRoot.AppendChild(nodeTooltipMaxSensor);

                    XmlNode nodeTooltipLinarity = doc.CreateElement("TOOLTIP_LINARITY");
                    nodeTooltipLinarity.InnerText = "Click to activate/deactivate Linearity correction";
                    nodeRoot.AppendChild(nodeTooltipLinarity);

                    XmlNode nodeTooltipTemperature = doc.CreateElement("TOOLTIP_TEMPERATURE");
                    nodeTooltipTemperature.InnerText = "Click to activate/deactivate Temperature correction";
                    nodeRoot.AppendChild(nodeTooltipTemperature);

                    XmlNode nodeTooltipRead2 = doc.CreateElement("TOOLTIP_READ_SENSOR");
                    nodeTooltipRead2.InnerText = "Click to read milivotls, irradiance and temperature from the sensor.";
                    nodeRoot.AppendChild(nodeTooltipRead2);

                    XmlNode nodeInputUnits = doc.CreateElement("INPUT_UNITS");
                    nodeInputUnits.InnerText = "W/m²";
                    nodeRoot.AppendChild(nodeInputUnits);

                    XmlNode nodeCurrOffsetUnits = doc.CreateElement("CURR_OFFSET_UNITS");
                    // Begins with a space, so appending it directly after a number gives text such
                    // as "150 uA".
                    nodeCurrOffsetUnits.InnerText = " uA";
                    nodeRoot.AppendChild(nodeCurrOffsetUnits);

                    XmlNode nodeErrorValues = doc.CreateElement("ERROR_VALUES");
                    nodeErrorValues.InnerText = "Invalid input parameter";
                    nodeRoot.AppendChild(nodeErrorValues);

                    // Password texts are display strings only. No password value is stored or
                    // compared anywhere in this class.
                    XmlNode nodePasswordTitle = doc.CreateElement("PASSWORD_TITLE");
                    nodePasswordTitle.InnerText = "Password";
                    nodeRoot.AppendChild(nodePasswordTitle);

                    XmlNode nodePasswordBtn = doc.CreateElement("PASSWORD_BTN");
                    nodePasswordBtn.InnerText = "Enter Password";
                    nodeRoot.AppendChild(nodePasswordBtn);

                    XmlNode nodeUnlockPassword = doc.CreateElement("UNLOCK_PASSWORD");
                    nodeUnlockPassword.InnerText = "Unlock Advanced Configurations";
                    nodeRoot.AppendChild(nodeUnlockPassword);

                    XmlNode nodeWrongPassword = doc.CreateElement("WRONG_PASSWORD");
                    nodeWrongPassword.InnerText = "Wrong Password";
                    nodeRoot.AppendChild(nodeWrongPassword);

                    XmlNode nodeLiniarityEquation = doc.CreateElement("LINIARITY_EQUATION");
                    // Shown as text only; nothing in this class parses or evaluates these
                    // equations.
                    nodeLiniarityEquation.InnerText = "I(E,T)=k1+k2(ETC/S)+k3(ETC/S)²+k4(ETC/S)³";
                    nodeRoot.AppendChild(nodeLiniarityEquation);
                                       
                    XmlNode nodeTemperatureEquation = doc.CreateElement("TEMPERATURE_EQUATION");
                    nodeTemperatureEquation.InnerText = "TC1(T) = a + bT + cT² + dT³";
                    nodeRoot.AppendChild(nodeTemperatureEquation);

                    XmlNode nodeTemperatureEquationV2 = doc.CreateElement("TEMPERATURE_EQUATION_V2");
                    // The V2 text lists seven coefficients, a to g, the same count as TC_coef1 to
                    // TC_coef7 in Transmitter_struct_v2. The plain text lists four, like
                    // Transmitter_struct.
                    nodeTemperatureEquationV2.InnerText = "TC1(T) = a + bT + cT² + dT³ + eT⁴ + fT⁵ + gT⁶";
                    nodeRoot.AppendChild(nodeTemperatureEquationV2);

                    XmlNode nodeConfirmWrite = doc.CreateElement("CONFIRM_WRITE");
                    nodeConfirmWrite.InnerText = "Are you sure you want to write the new configuration?";
                    nodeRoot.AppendChild(nodeConfirmWrite);

                    // Key names must be kept exactly as written here and in the other builders,
                    // since lookups compare them character for character with the key a caller
                    // asks for.
                    XmlNode nodeReadingDevice = doc.CreateElement("READING_DEVICE");
                    nodeReadingDevice.InnerText = "Reading device...";
                    nodeRoot.AppendChild(nodeReadingDevice);

                    XmlNode nodeDeviceReadedOk = doc.CreateElement("DEVICE_READED_OK");
                    nodeDeviceReadedOk.InnerText = "Read OK";
                    nodeRoot.AppendChild(nodeDeviceReadedOk);

                    XmlNode nodeDeviceReadedNok = doc.CreateElement("DEVICE_READED_NOK");
                    nodeDeviceReadedNok.InnerText = "Read fail";
                    nodeRoot.AppendChild(nodeDeviceReadedNok);

                    XmlNode nodeWrittingDevice = doc.CreateElement("WRITTING_DEVICE");
                    nodeWrittingDevice.InnerText = "Writting device...";
                    nodeRoot.AppendChild(nodeWrittingDevice);

                    XmlNode nodeDeviceWrittedOk = doc.CreateElement("DEVICE_WRITTED_OK");
                    nodeDeviceWrittedOk.InnerText = "Write OK";
                    nodeRoot.AppendChild(nodeDeviceWrittedOk);

                    XmlNode nodeDeviceWrittedNok = doc.CreateElement("DEVICE_WRITTED_NOK");
                    nodeDeviceWrittedNok.InnerText = "Write fail";
                    nodeRoot.AppendChild(nodeDeviceWrittedNok);

                    XmlNode nodeDeviceNotFound = doc.CreateElement("DEVICE_NOT_FOUND");
                    nodeDeviceNotFound.InnerText = "Device not Found";
                    nodeRoot.AppendChild(nodeDeviceNotFound);

                    XmlNode nodeException = doc.CreateElement("EXCEPTION");
                    nodeException.InnerText = "Comunication Error";
                    nodeRoot.AppendChild(nodeException);

                    XmlNode nodeStatusLabel = doc.CreateElement("STATUS_LABEL");
                    nodeStatusLabel.InnerText = "Status:";
                    nodeRoot.AppendChild(nodeStatusLabel);

                    XmlNode nodeNotSynchro = doc.CreateElement("NOT_SYNCHRO");
                    nodeNotSynchro.InnerText = "Not Synchronized";
                    nodeRoot.AppendChild(nodeNotSynchro);
                   


                    #endregion



                    // Written only after every element has been added. If building throws part of
                    // the way through, no file is written, and the old file has already been
                    // deleted by then.
                    doc.Save(FileName);


                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Creating English Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
            }

            /// <summary>
            /// Create Portuguese File. If file already exists with the current version do nothing.
            /// </summary>
            private void Create_Portuguese_File(String FileName)
            {
                // Same structure and rebuild rule as the English builder, with Portuguese texts
                // under the same keys.
                try
                {
                    if (System.IO.File.Exists(FileName))
                    {
                        if (AssemblyVersion == Get_Version_File(FileName))
                        {
                            return;
                        }
                        else
                        {
                            System.IO.File.Delete(FileName);
                        }
                    }


                    XmlDocument doc = new XmlDocument();
                    XmlNode node = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                    doc.AppendChild(node);

                    XmlNode nodeRoot = doc.CreateElement("ROOT");
                    doc.AppendChild(nodeRoot);

                    #region VERSION

                    XmlNode nodeVersion = doc.CreateElement("VERSION");
                    nodeVersion.InnerText = AssemblyVersion;
                    nodeRoot.AppendChild(nodeVersion);

                    #endregion

                    #region COMMON ITEMS

                    XmlNode nodeOpenConfig = doc.CreateElement("OPEN_CONFIG");
                    nodeOpenConfig.InnerText = "Abrir";
                    nodeRoot.AppendChild(nodeOpenConfig);


                    XmlNode nodeSaveConfig = doc.CreateElement("SAVE_CONFIG");
                    nodeSaveConfig.InnerText = "Guardar";
                    nodeRoot.AppendChild(nodeSaveConfig);

                    XmlNode nodeSaveConfigAs = doc.CreateElement("SAVE_CONFIG_AS");
                    nodeSaveConfigAs.InnerText = "Guardar Como...";
                    nodeRoot.AppendChild(nodeSaveConfigAs);

                    XmlNode nodeClose = doc.CreateElement("CLOSE");
                    nodeClose.InnerText = "Fechar";
                    nodeRoot.AppendChild(nodeClose);



                    XmlNode nodeTools = doc.CreateElement("TOOLS");
                    nodeTools.InnerText = "Ferramentas";
                    nodeRoot.AppendChild(nodeTools);

                    XmlNode nodeGetConfig = doc.CreateElement("GET_CONFIG");
                    nodeGetConfig.InnerText = "Ler";
                    nodeRoot.AppendChild(nodeGetConfig);

                    XmlNode nodeSearchConnect = doc.CreateElement("SEARCH_CONNECT");
                    nodeSearchConnect.InnerText = "Procurar e Ligar";
                    nodeRoot.AppendChild(nodeSearchConnect);

                    // THEMES and SERIAL_CONFIG are also written by the Japanese builder but not by
                    // the English or Spanish ones. Asking for them while one of those languages is
                    // selected returns an empty string.
                    XmlNode nodeThemes = doc.CreateElement("THEMES");
                    nodeThemes.InnerText = "Temas";
                    nodeRoot.AppendChild(nodeThemes);

                    XmlNode nodeSerialConfig = doc.CreateElement("SERIAL_CONFIG");
                    nodeSerialConfig.InnerText = "Configurar Porta Serie";
                    nodeRoot.AppendChild(nodeSerialConfig);

                    XmlNode nodeTransCalib = doc.CreateElement("TRANS_CALIB");
                    nodeTransCalib.InnerText = "Calibração Transmissor";
                    nodeRoot.AppendChild(nodeTransCalib);


                    XmlNode nodeConfiguration = doc.CreateElement("CONFIGURATION");
                    nodeConfiguration.InnerText = "Configuração";
                    nodeRoot.AppendChild(nodeConfiguration);

                    XmlNode nodeTransDescri = doc.CreateElement("TRANS_DESCRI");
                    nodeTransDescri.InnerText = "Número de Série";
                    nodeRoot.AppendChild(nodeTransDescri);

                    XmlNode nodeSensorType = doc.CreateElement("SENSOR_TYPE");
                    nodeSensorType.InnerText = "Tipo de Sensor";
                    nodeRoot.AppendChild(nodeSensorType);

                    XmlNode nodeInputConfig = doc.CreateElement("INPUT_CONFIG");
                    nodeInputConfig.InnerText = "Configurações de Entrada";
                    nodeRoot.AppendChild(nodeInputConfig);

                    XmlNode nodeOutputConfig = doc.CreateElement("OUTPUT_CONFIG");
                    nodeOutputConfig.InnerText = "Configurações de Saída";
                    nodeRoot.AppendChild(nodeOutputConfig);

                    XmlNode nodeIrraMin = doc.CreateElement("IRRA_MIN");
                    nodeIrraMin.InnerText = "Irradiância Mín. (W/m²)";
                    nodeRoot.AppendChild(nodeIrraMin);

                    XmlNode nodeIrraMax = doc.CreateElement("IRRA_MAX");
                    nodeIrraMax.InnerText = "Irradiância Máx. (W/m²)";
                    nodeRoot.AppendChild(nodeIrraMax);

                    XmlNode nodeStart = doc.CreateElement("START");
                    nodeStart.InnerText = "Iniciar";
                    nodeRoot.AppendChild(nodeStart);

                    XmlNode nodeRestart = doc.CreateElement("RESTART");
                    nodeRestart.InnerText = "Reiniciar";
                    nodeRoot.AppendChild(nodeRestart);

                    XmlNode nodeAdjustCurrent = doc.CreateElement("ADJUST_CURRENT");
                    nodeAdjustCurrent.InnerText = "Ajustar Corrente";
                    nodeRoot.AppendChild(nodeAdjustCurrent);

                    XmlNode nodeIncrement = doc.CreateElement("INCREMENT");
                    nodeIncrement.InnerText = "Incrementar";
                    nodeRoot.AppendChild(nodeIncrement);

                    XmlNode nodeDecrement = doc.CreateElement("DECREMENT");
                    nodeDecrement.InnerText = "Decrementar";
                    nodeRoot.AppendChild(nodeDecrement);

                    XmlNode nodeCommands = doc.CreateElement("COMMANDS");
                    nodeCommands.InnerText = "Comandos";
                    nodeRoot.AppendChild(nodeCommands);

                    XmlNode nodeSave = doc.CreateElement("SAVE");
                    nodeSave.InnerText = "Guardar";
                    nodeRoot.AppendChild(nodeSave);

                    XmlNode nodeCurrentIncremented = doc.CreateElement("CURRENT_INCREMENTED");
                    nodeCurrentIncremented.InnerText = "Corrente Incrementada";
                    nodeRoot.AppendChild(nodeCurrentIncremented);

                    XmlNode nodeCurrentNotIncremented = doc.CreateElement("CURRENT_NOT_INCREMENTED");
                    nodeCurrentNotIncremented.InnerText = "Corrente não foi incrementada. Tente novamente...";
                    nodeRoot.AppendChild(nodeCurrentNotIncremented);

                    XmlNode nodeCurrentDecremented = doc.CreateElement("CURRENT_DECREMENTED");
                    nodeCurrentDecremented.InnerText = "Corrente Decrementada";
                    nodeRoot.AppendChild(nodeCurrentDecremented);

                    XmlNode nodeCurrentNotDecremented = doc.CreateElement("CURRENT_NOT_DECREMENTED");
                    nodeCurrentNotDecremented.InnerText = "Current não decrementada. Tente novamente...";
                    nodeRoot.AppendChild(nodeCurrentNotDecremented);

                    XmlNode nodeCalibStarted = doc.CreateElement("CALIB_STARTED");
                    nodeCalibStarted.InnerText = "Calibração Guardada";
                    nodeRoot.AppendChild(nodeCalibStarted);

                    XmlNode nodeCalibNotStarted = doc.CreateElement("CALIB_NOT_STARTED");
                    nodeCalibNotStarted.InnerText = "Calibração não iniciada. Tente novamente...";
                    nodeRoot.AppendChild(nodeCalibNotStarted);

                    XmlNode nodeCalibSaved = doc.CreateElement("CALIB_SAVED");
                    nodeCalibSaved.InnerText = "Calibração guardada";
                    nodeRoot.AppendChild(nodeCalibSaved);

                    XmlNode nodeCalibNotSaved = doc.CreateElement("CALIB_NOT_SAVED");
                    nodeCalibNotSaved.InnerText = "Calibração não guardada. Tente novamente...";
                    nodeRoot.AppendChild(nodeCalibNotSaved);

                    XmlNode nodeCalibEnded = doc.CreateElement("CALIB_ENDED");
                    nodeCalibEnded.InnerText = "Calibração terminada.";
                    nodeRoot.AppendChild(nodeCalibEnded);

                    XmlNode nodeCalibNotEnded = doc.CreateElement("CALIB_NOT_ENDED");
                    nodeCalibNotEnded.InnerText = "Calibração não terminada. Tente novamente...";
                    nodeRoot.AppendChild(nodeCalibNotEnded);

                    XmlNode nodeCalibStep1 = doc.CreateElement("CALIB_STEP_1");
                    nodeCalibStep1.InnerText = "Passo 1 de 2 - A calibrar os 4mA";
                    nodeRoot.AppendChild(nodeCalibStep1);

                    XmlNode nodeCalibStep2 = doc.CreateElement("CALIB_STEP_2");
                    nodeCalibStep2.InnerText = "Passo 2 de 2 - A calibrar os 19mA";
                    nodeRoot.AppendChild(nodeCalibStep2);

                    XmlNode nodeCurrentOffset = doc.CreateElement("CURRENT_OFFSET");
                    nodeCurrentOffset.InnerText = "Desvio de Corrente (uA)";
                    nodeRoot.AppendChild(nodeCurrentOffset);

                    XmlNode nodeWarning = doc.CreateElement("WARNING");
                    nodeWarning.InnerText = "Aviso";
                    nodeRoot.AppendChild(nodeWarning);

                    XmlNode nodeCommandInfo = doc.CreateElement("GET_DEVICE_INFO");
                    nodeCommandInfo.InnerText = "Não foi encontrado nenhum dispositivo. Tente novamente por favor. Se o problema persistir contacte o seu fornecedor.";
                    nodeRoot.AppendChild(nodeCommandInfo);

                    XmlNode nodeSendConfig = doc.CreateElement("SEND_CONFIG");
                    nodeSendConfig.InnerText = "O envio da configuração falhou. Tente novamente por favor.Se o problema persistir contacte o seu fornecedor.";
                    nodeRoot.AppendChild(nodeSendConfig);

                    XmlNode nodeComunicationError = doc.CreateElement("COMUNICATION_ERROR");
                    nodeComunicationError.InnerText = "Ocorreu um erro de comunicação. Por favor volte a tentar. Se o erro persistir contacte o fornecedor do equipamento.";
                    nodeRoot.AppendChild(nodeComunicationError);

                    XmlNode nodeBtnConnect = doc.CreateElement("BTN_CONNECT");
                    nodeBtnConnect.InnerText = "Ligar";
                    nodeRoot.AppendChild(nodeBtnConnect);

                    XmlNode nodeBtnRead = doc.CreateElement("BTN_READ");
                    nodeBtnRead.InnerText = "Ler";
                    nodeRoot.AppendChild(nodeBtnRead);

                    XmlNode nodeBtnWrite = doc.CreateElement("BTN_WRITE");
                    nodeBtnWrite.InnerText = "Escrever";
                    nodeRoot.AppendChild(nodeBtnWrite);

                    XmlNode nodeBtnPdf = doc.CreateElement("BTN_PDF");
                    nodeBtnPdf.InnerText = "Relatório";
                    nodeRoot.AppendChild(nodeBtnPdf);

                    XmlNode nodeBtnLoadDef = doc.CreateElement("BTN_LOAD_DEF");
                    nodeBtnLoadDef.InnerText = "Definições Fábrica";
                    nodeRoot.AppendChild(nodeBtnLoadDef);

                    XmlNode nodeBtnCalib = doc.CreateElement("BTN_CALIB");
                    nodeBtnCalib.InnerText = "Calibração";
                    nodeRoot.AppendChild(nodeBtnCalib);

                    XmlNode nodeTooltipOpen = doc.CreateElement("TOOLTIP_OPEN");
                    nodeTooltipOpen.InnerText = "Abrir um configuração guardada";
                    nodeRoot.AppendChild(nodeTooltipOpen);

                    XmlNode nodeTooltipSave = doc.CreateElement("TOOLTIP_SAVE");
                    nodeTooltipSave.InnerText = "Guardar a configuração actual";
                    nodeRoot.AppendChild(nodeTooltipSave);

                    XmlNode nodeTooltipSaveAs = doc.CreateElement("TOOLTIP_SAVE_AS");
                    nodeTooltipSaveAs.InnerText = "Guardar a configuração actual noutro ficheiro";
                    nodeRoot.AppendChild(nodeTooltipSaveAs);

                    XmlNode nodeTooltipRead = doc.CreateElement("TOOLTIP_READ");
                    nodeTooltipRead.InnerText = "Ler as configurações do dispositivo";
                    nodeRoot.AppendChild(nodeTooltipRead);

                    XmlNode nodeTooltipWrite = doc.CreateElement("TOOLTIP_WRITE");
                    nodeTooltipWrite.InnerText = "Escrever as configurações no dispositivo";
                    nodeRoot.AppendChild(nodeTooltipWrite);

                    XmlNode nodeTooltipPdf = doc.CreateElement("TOOLTIP_PDF");
                    nodeTooltipPdf.InnerText = "Gerar um relatório da configuração em PDF";
                    nodeRoot.AppendChild(nodeTooltipPdf);

                    XmlNode nodeTooltipLoadDefault = doc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                    nodeTooltipLoadDefault.InnerText = "Escrever as configurações de fábrica";
                    nodeRoot.AppendChild(nodeTooltipLoadDefault);

                    XmlNode nodeTooltipDesc = doc.CreateElement("TOOLTIP_DESC");
                    nodeTooltipDesc.InnerText = "Número de Série do transmissor";
                    nodeRoot.AppendChild(nodeTooltipDesc);

                    XmlNode nodeTooltipSensor = doc.CreateElement("TOOLTIP_SENSOR");
                    nodeTooltipSensor.InnerText = "Tipo de sensor ligado ao transmissor";
                    nodeRoot.AppendChild(nodeTooltipSensor);

                    XmlNode nodeTooltipCurrOffset = doc.CreateElement("TOOLTIP_CURR_OFFSET");
                    nodeTooltipCurrOffset.InnerText = "Desvio da corrente de saída em miliamperes";
                    nodeRoot.AppendChild(nodeTooltipCurrOffset);

                    XmlNode nodeLoadDefault = doc.CreateElement("LOAD_DEFAULT");
                    nodeLoadDefault.InnerText = "Carregar definições de fábrica";
                    nodeRoot.AppendChild(nodeLoadDefault);

                    XmlNode nodeTooltipCalib = doc.CreateElement("TOOLTIP_CALIB");
                    nodeTooltipCalib.InnerText = "Calibrar o transmissor";
                    nodeRoot.AppendChild(nodeTooltipCalib);

                    XmlNode nodeTemperature = doc.CreateElement("TEMPERATURE");
                    nodeTemperature.InnerText = "Temperatura (ºC)";
                    nodeRoot.AppendChild(nodeTemperature);

                    XmlNode nodeContinuos = doc.CreateElement("CONTINUOS");
                    nodeContinuos.InnerText = "Continuo";
                    nodeRoot.AppendChild(nodeContinuos);

                    XmlNode nodeInvalidConfig = doc.CreateElement("INVALID_CONFIG");
                    nodeInvalidConfig.InnerText = "O ficheiro escolhido é inválido para este modelo de transmissor.";
                    nodeRoot.AppendChild(nodeInvalidConfig);

                    XmlNode nodeCorruptFile = doc.CreateElement("CORRUPT_FILE");
                    nodeCorruptFile.InnerText = "O ficheiro escolhido é inválido para este modelo de transmissor ou está danificado.";
                    nodeRoot.AppendChild(nodeCorruptFile);

                    XmlNode nodeWrongDevice = doc.CreateElement("WRONG_DEVICE");
                    nodeWrongDevice.InnerText = "Está a tentar ler o dispositivo errado. Use o botão Procurar e Ligar, por favor...";
                    nodeRoot.AppendChild(nodeWrongDevice);

                    XmlNode nodeReportTitle = doc.CreateElement("REPORT_TITLE");
                    nodeReportTitle.InnerText = "Transmissor de Irradiância";
                    nodeRoot.AppendChild(nodeReportTitle);

                    XmlNode nodeUnsavedQuestion = doc.CreateElement("UNSAVED_QUESTION");
                    nodeUnsavedQuestion.InnerText = "Pretende guardar as alterações realizadas no ficheiro ";
                    nodeRoot.AppendChild(nodeUnsavedQuestion);

                    XmlNode nodeBtnAdvancedOptions = doc.CreateElement("BTN_ADVANCED_OPTIONS");
                    nodeBtnAdvancedOptions.InnerText = "Opções Avançadas";
                    nodeRoot.AppendChild(nodeBtnAdvancedOptions);

                    XmlNode nodeTooltipAvancadas = doc.CreateElement("TOOLTIP_AVANCADAS");
                    nodeTooltipAvancadas.InnerText = "Mostrar opções avançadas";
                    nodeRoot.AppendChild(nodeTooltipAvancadas);

                    XmlNode nodeBtnBasicOptions = doc.CreateElement("BTN_BASIC_OPTIONS");
                    nodeBtnBasicOptions.InnerText = "Opções Básicas";
                    nodeRoot.AppendChild(nodeBtnBasicOptions);

                    XmlNode nodeTooltipBasicOptions = doc.CreateElement("TOOLTIP_BASIC_OPTIONS");
                    nodeTooltipBasicOptions.InnerText = "Mostrar opções básicas";
                    nodeRoot.AppendChild(nodeTooltipBasicOptions);


                    XmlNode nodeSensitivity = doc.CreateElement("SENSITIVITY");
                    nodeSensitivity.InnerText = "Sensibilidade (uV/W/m²)";
                    nodeRoot.AppendChild(nodeSensitivity);

                    XmlNode nodeAdvSett = doc.CreateElement("ADV_SETT");
                    nodeAdvSett.InnerText = "Opções Avançadas";
                    nodeRoot.AppendChild(nodeAdvSett);



                    XmlNode nodeDataFromSensor = doc.CreateElement("DATA_FROM_SENSOR");
                    nodeDataFromSensor.InnerText = "Dados do Sensor";
                    nodeRoot.AppendChild(nodeDataFromSensor);

                    XmlNode nodeLinearCorrection = doc.CreateElement("LINEAR_CORRECTION");
                    nodeLinearCorrection.InnerText = "Correcção de Linearidade";
                    nodeRoot.AppendChild(nodeLinearCorrection);

                    XmlNode nodeTempCorrection = doc.CreateElement("TEMP_CORRECTION");
                    nodeTempCorrection.InnerText = "Correcção de Temperatura";
                    nodeRoot.AppendChild(nodeTempCorrection);

                    XmlNode nodeInputMv = doc.CreateElement("INPUT_MV");
                    nodeInputMv.InnerText = "Entrada mV";
                    nodeRoot.AppendChild(nodeInputMv);

                    XmlNode nodeIrradiance = doc.CreateElement("IRRADIANCE");
                    nodeIrradiance.InnerText = "Irradiância (W/m²)";
                    nodeRoot.AppendChild(nodeIrradiance);

                    XmlNode nodeRead = doc.CreateElement("READ");
                    nodeRead.InnerText = "Ler";
                    nodeRoot.AppendChild(nodeRead);

                    XmlNode nodeFourma = doc.CreateElement("FOURMA");
                    nodeFourma.InnerText = "=4mA";
                    nodeRoot.AppendChild(nodeFourma);

                    XmlNode nodeTwentyma = doc.CreateElement("TWENTYMA");
                    nodeTwentyma.InnerText = "=20mA";
                    nodeRoot.AppendChild(nodeTwentyma);

                    XmlNode nodeTooltipSensivity = doc.CreateElement("TOOLTIP_SENSIVITY");
                    nodeTooltipSensivity.InnerText = "Sensibilidade do sensor em uV/W/m²";
                    nodeRoot.AppendChild(nodeTooltipSensivity);

                    XmlNode nodeTooltipMinSensor = doc.CreateElement("TOOLTIP_MIN_SENSOR");
                    nodeTooltipMinSensor.InnerText = "Valor mínimo esperado do sensor";
                    nodeRoot.AppendChild(nodeTooltipMinSensor);

                    XmlNode nodeTooltipMaxSensor = doc.CreateElement("TOOLTIP_MAX_SENSOR");
                    nodeTooltipMaxSensor.InnerText = "Valor máximo esperado do sensor";
                    nodeRoot.AppendChild(nodeTooltipMaxSensor);

                    XmlNode nodeTooltipLinarity = doc.CreateElement("TOOLTIP_LINARITY");
                    nodeTooltipLinarity.InnerText = "Clicar para activar/desactivar a compensação de não linearidade";
                    nodeRoot.AppendChild(nodeTooltipLinarity);

                    XmlNode nodeTooltipTemperature = doc.CreateElement("TOOLTIP_TEMPERATURE");
                    nodeTooltipTemperature.InnerText = "Clicar para activar/desactivar a compensação de temperatura";
                    nodeRoot.AppendChild(nodeTooltipTemperature);

                    XmlNode nodeTooltipRead2 = doc.CreateElement("TOOLTIP_READ_SENSOR");
                    nodeTooltipRead2.InnerText = "Clicar para ler os milivolts, irradiância e temperatura do sensor";
                    nodeRoot.AppendChild(nodeTooltipRead2);

                    XmlNode nodeInputUnits = doc.CreateElement("INPUT_UNITS");
                    nodeInputUnits.InnerText = "W/m²";
                    nodeRoot.AppendChild(nodeInputUnits);

                    XmlNode nodeCurrOffsetUnits = doc.CreateElement("CURR_OFFSET_UNITS");
                    nodeCurrOffsetUnits.InnerText = " uA";
                    nodeRoot.AppendChild(nodeCurrOffsetUnits);

                    XmlNode nodeErrorValues = doc.CreateElement("ERROR_VALUES");
                    nodeErrorValues.InnerText = "Parâmetro de entrada inválido";
                    nodeRoot.AppendChild(nodeErrorValues);

                    XmlNode nodePasswordTitle = doc.CreateElement("PASSWORD_TITLE");
                    nodePasswordTitle.InnerText = "Password";
                    nodeRoot.AppendChild(nodePasswordTitle);

                    XmlNode nodePasswordBtn = doc.CreateElement("PASSWORD_BTN");
                    nodePasswordBtn.InnerText = "Validar";
                    nodeRoot.AppendChild(nodePasswordBtn);

                    XmlNode nodeUnlockPassword = doc.CreateElement("UNLOCK_PASSWORD");
                    nodeUnlockPassword.InnerText = "Desbloquear configurações avançadas";
                    nodeRoot.AppendChild(nodeUnlockPassword);

                    XmlNode nodeWrongPassword = doc.CreateElement("WRONG_PASSWORD");
                    nodeWrongPassword.InnerText = "Password errada";
                    nodeRoot.AppendChild(nodeWrongPassword);

                    XmlNode nodeLiniarityEquation = doc.CreateElement("LINIARITY_EQUATION");
                    nodeLiniarityEquation.InnerText = "I(E,T)=k1+k2(ETC/S)+k3(ETC/S)²+k4(ETC/S)³";
                    nodeRoot.AppendChild(nodeLiniarityEquation);
                    
                    XmlNode nodeTemperatureEquation = doc.CreateElement("TEMPERATURE_EQUATION");
                    nodeTemperatureEquation.InnerText = "TC1(T) = a + bT + cT² + dT³";
                    nodeRoot.AppendChild(nodeTemperatureEquation);

                    XmlNode nodeTemperatureEquationV2 = doc.CreateElement("TEMPERATURE_EQUATION_V2");
                    nodeTemperatureEquationV2.InnerText = "TC1(T) = a + bT + cT² + dT³ + eT⁴ + fT⁵ + gT⁶";
                    nodeRoot.AppendChild(nodeTemperatureEquationV2);

                    XmlNode nodeConfirmWrite = doc.CreateElement("CONFIRM_WRITE");
                    nodeConfirmWrite.InnerText = "Tem a certeza que pretende enviar a nova configuração?";
                    nodeRoot.AppendChild(nodeConfirmWrite);

                    XmlNode nodeReadingDevice = doc.CreateElement("READING_DEVICE");
                    nodeReadingDevice.InnerText = "A ler dispositivo...";
                    nodeRoot.AppendChild(nodeReadingDevice);

                    XmlNode nodeDeviceReadedOk = doc.CreateElement("DEVICE_READED_OK");
                    nodeDeviceReadedOk.InnerText = "Leitura OK";
                    nodeRoot.AppendChild(nodeDeviceReadedOk);

                    XmlNode nodeDeviceReadedNok = doc.CreateElement("DEVICE_READED_NOK");
                    nodeDeviceReadedNok.InnerText = "Leitura sem êxito";
                    nodeRoot.AppendChild(nodeDeviceReadedNok);

                    XmlNode nodeWrittingDevice = doc.CreateElement("WRITTING_DEVICE");
                    nodeWrittingDevice.InnerText = "A escrever dispositivo...";
                    nodeRoot.AppendChild(nodeWrittingDevice);

                    XmlNode nodeDeviceWrittedOk = doc.CreateElement("DEVICE_WRITTED_OK");
                    nodeDeviceWrittedOk.InnerText = "Escrita OK";
                    nodeRoot.AppendChild(nodeDeviceWrittedOk);

                    XmlNode nodeDeviceWrittedNok = doc.CreateElement("DEVICE_WRITTED_NOK");
                    nodeDeviceWrittedNok.InnerText = "Escrita sem êxito";
                    nodeRoot.AppendChild(nodeDeviceWrittedNok);

                    XmlNode nodeDeviceNotFound = doc.CreateElement("DEVICE_NOT_FOUND");
                    nodeDeviceNotFound.InnerText = "Dispositivo não encontrado";
                    nodeRoot.AppendChild(nodeDeviceNotFound);

                    XmlNode nodeException = doc.CreateElement("EXCEPTION");
                    nodeException.InnerText = "Erro de Comunicação";
                    nodeRoot.AppendChild(nodeException);

                    XmlNode nodeStatusLabel = doc.CreateElement("STATUS_LABEL");
                    nodeStatusLabel.InnerText = "Estado:";
                    nodeRoot.AppendChild(nodeStatusLabel);

                    XmlNode nodeNotSynchro = doc.CreateElement("NOT_SYNCHRO");
                    nodeNotSynchro.InnerText = "Não sincronizado";
                    nodeRoot.AppendChild(nodeNotSynchro);

                    #endregion



                    // Saved as UTF-16, as declared, which keeps accented characters intact.
                    doc.Save(FileName);


                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Creating Portuguese Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
            }

        /// <summary>
        /// Create Japanese File. If file already exists with the current version do nothing.
        /// </summary>
        private void Create_Japanese_File(String FileName)
        {
            // Same check, delete and rebuild pattern as the other builders. Only the texts differ.
            try
            {
                if (System.IO.File.Exists(FileName))
                {
                    if (AssemblyVersion == Get_Version_File(FileName))
                    {
                        return;
                    }
                    else
                    {
                        System.IO.File.Delete(FileName);
                    }
                }

                XmlDocument doc = new XmlDocument();
                // The UTF-16 declaration also becomes the file encoding on Save, and UTF-16 can
                // hold every Japanese character used below.
                XmlNode node = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(node);

                XmlNode nodeRoot = doc.CreateElement("ROOT");
                doc.AppendChild(nodeRoot);

                #region VERSION

                XmlNode nodeVersion = doc.CreateElement("VERSION");
                nodeVersion.InnerText = AssemblyVersion;
                nodeRoot.AppendChild(nodeVersion);

                #endregion

                #region COMMON ITEMS

                XmlNode nodeOpenConfig = doc.CreateElement("OPEN_CONFIG");
                nodeOpenConfig.InnerText = "開く";
                nodeRoot.AppendChild(nodeOpenConfig);


                XmlNode nodeSaveConfig = doc.CreateElement("SAVE_CONFIG");
                nodeSaveConfig.InnerText = "上書き保存";
                nodeRoot.AppendChild(nodeSaveConfig);

                XmlNode nodeSaveConfigAs = doc.CreateElement("SAVE_CONFIG_AS");
                nodeSaveConfigAs.InnerText = "名前を付けて保存";
                nodeRoot.AppendChild(nodeSaveConfigAs);

                XmlNode nodeClose = doc.CreateElement("CLOSE");
                nodeClose.InnerText = "閉じる";
                nodeRoot.AppendChild(nodeClose);



                XmlNode nodeTools = doc.CreateElement("TOOLS");
                nodeTools.InnerText = "ツール";
                nodeRoot.AppendChild(nodeTools);

                XmlNode nodeGetConfig = doc.CreateElement("GET_CONFIG");
                nodeGetConfig.InnerText = "読込み";
                nodeRoot.AppendChild(nodeGetConfig);

                XmlNode nodeSearchConnect = doc.CreateElement("SEARCH_CONNECT");
                nodeSearchConnect.InnerText = "デバイス検索と接続";
                nodeRoot.AppendChild(nodeSearchConnect);

                XmlNode nodeThemes = doc.CreateElement("THEMES");
                nodeThemes.InnerText = "テーマ";
                nodeRoot.AppendChild(nodeThemes);

                XmlNode nodeSerialConfig = doc.CreateElement("SERIAL_CONFIG");
                nodeSerialConfig.InnerText = "シリアルポート設定";
                nodeRoot.AppendChild(nodeSerialConfig);

                XmlNode nodeTransCalib = doc.CreateElement("TRANS_CALIB");
                nodeTransCalib.InnerText = "送信機のキャリブレーション";
                nodeRoot.AppendChild(nodeTransCalib);


                XmlNode nodeConfiguration = doc.CreateElement("CONFIGURATION");
                nodeConfiguration.InnerText = "設定";
                nodeRoot.AppendChild(nodeConfiguration);

                XmlNode nodeTransDescri = doc.CreateElement("TRANS_DESCRI");
                nodeTransDescri.InnerText = "シリアル No.";
                nodeRoot.AppendChild(nodeTransDescri);

                XmlNode nodeSensorType = doc.CreateElement("SENSOR_TYPE");
                nodeSensorType.InnerText = "型式";
                nodeRoot.AppendChild(nodeSensorType);

                XmlNode nodeInputConfig = doc.CreateElement("INPUT_CONFIG");
                nodeInputConfig.InnerText = "入力";
                nodeRoot.AppendChild(nodeInputConfig);

                XmlNode nodeOutputConfig = doc.CreateElement("OUTPUT_CONFIG");
                nodeOutputConfig.InnerText = "出力";
                nodeRoot.AppendChild(nodeOutputConfig);

                XmlNode nodeIrraMin = doc.CreateElement("IRRA_MIN");
                nodeIrraMin.InnerText = "最小日射強度（W/m²）";
                nodeRoot.AppendChild(nodeIrraMin);

                XmlNode nodeIrraMax = doc.CreateElement("IRRA_MAX");
                nodeIrraMax.InnerText = "最大日射強度（W/m²）";
                nodeRoot.AppendChild(nodeIrraMax);

                XmlNode nodeStart = doc.CreateElement("START");
                nodeStart.InnerText = "接続";
                nodeRoot.AppendChild(nodeStart);

                XmlNode nodeRestart = doc.CreateElement("RESTART");
                nodeRestart.InnerText = "再接続";
                nodeRoot.AppendChild(nodeRestart);

                XmlNode nodeAdjustCurrent = doc.CreateElement("ADJUST_CURRENT");
                nodeAdjustCurrent.InnerText = "0点を調整します";
                nodeRoot.AppendChild(nodeAdjustCurrent);

                XmlNode nodeIncrement = doc.CreateElement("INCREMENT");
                nodeIncrement.InnerText = "増加";
                nodeRoot.AppendChild(nodeIncrement);

                XmlNode nodeDecrement = doc.CreateElement("DECREMENT");
                nodeDecrement.InnerText = "減少";
                nodeRoot.AppendChild(nodeDecrement);

                XmlNode nodeCommands = doc.CreateElement("COMMANDS");
                nodeCommands.InnerText = "コマンド";
                nodeRoot.AppendChild(nodeCommands);

                XmlNode nodeSave = doc.CreateElement("SAVE");
                nodeSave.InnerText = "上書き保存";
                nodeRoot.AppendChild(nodeSave);

                XmlNode nodeCurrentIncremented = doc.CreateElement("CURRENT_INCREMENTED");
                nodeCurrentIncremented.InnerText = "電流増加値";
                nodeRoot.AppendChild(nodeCurrentIncremented);

                XmlNode nodeCurrentNotIncremented = doc.CreateElement("CURRENT_NOT_INCREMENTED");
                nodeCurrentNotIncremented.InnerText = "電流が増加していません。もう一度やり直してください。";
                nodeRoot.AppendChild(nodeCurrentNotIncremented);

                XmlNode nodeCurrentDecremented = doc.CreateElement("CURRENT_DECREMENTED");
                nodeCurrentDecremented.InnerText = "電流減少値";
                nodeRoot.AppendChild(nodeCurrentDecremented);

                XmlNode nodeCurrentNotDecremented = doc.CreateElement("CURRENT_NOT_DECREMENTED");
                nodeCurrentNotDecremented.InnerText = "電流が減少していません。もう一度やり直してください。";
                nodeRoot.AppendChild(nodeCurrentNotDecremented);

                XmlNode nodeCalibStarted = doc.CreateElement("CALIB_STARTED");
                nodeCalibStarted.InnerText = "現在は変更できません。もう一度やり直してください。";
                nodeRoot.AppendChild(nodeCalibStarted);

                XmlNode nodeCalibNotStarted = doc.CreateElement("CALIB_NOT_STARTED");
                nodeCalibNotStarted.InnerText = "キャリブレーションが開始されていません。もう一度やり直してください...";
                nodeRoot.AppendChild(nodeCalibNotStarted);

                XmlNode nodeCalibSaved = doc.CreateElement("CALIB_SAVED");
                nodeCalibSaved.InnerText = "保存されているキャリブレーション";
                nodeRoot.AppendChild(nodeCalibSaved);

                XmlNode nodeCalibNotSaved = doc.CreateElement("CALIB_NOT_SAVED");
                nodeCalibNotSaved.InnerText = "キャリブレーションは保存されません。もう一度やり直してください。";
                nodeRoot.AppendChild(nodeCalibNotSaved);

                XmlNode nodeCalibEnded = doc.CreateElement("CALIB_ENDED");
                nodeCalibEnded.InnerText = "キャリブレーションが完了しました。";
                nodeRoot.AppendChild(nodeCalibEnded);

                XmlNode nodeCalibNotEnded = doc.CreateElement("CALIB_NOT_ENDED");
                nodeCalibNotEnded.InnerText = "キャリブレーションは完了していません。もう一度やり直してください。";
                nodeRoot.AppendChild(nodeCalibNotEnded);

                XmlNode nodeCalibStep1 = doc.CreateElement("CALIB_STEP_1");
                nodeCalibStep1.InnerText = "2のステップ1 - 4ミリアンペアのキャリブレーション";
                nodeRoot.AppendChild(nodeCalibStep1);

                XmlNode nodeCalibStep2 = doc.CreateElement("CALIB_STEP_2");
                nodeCalibStep2.InnerText = "2のステップ2 - 19ミリアンペアのキャリブレーション";
                nodeRoot.AppendChild(nodeCalibStep2);

                XmlNode nodeCurrentOffset = doc.CreateElement("CURRENT_OFFSET");
                nodeCurrentOffset.InnerText = "オフセット値(uA)";
                nodeRoot.AppendChild(nodeCurrentOffset);

                XmlNode nodeWarning = doc.CreateElement("WARNING");
                nodeWarning.InnerText = "警告";
                nodeRoot.AppendChild(nodeWarning);

                XmlNode nodeCommandInfo = doc.CreateElement("GET_DEVICE_INFO");
                nodeCommandInfo.InnerText = "デバイスが接続されていません。接続を確認してもう一度やり直してください。";
                nodeRoot.AppendChild(nodeCommandInfo);

                XmlNode nodeSendConfig = doc.CreateElement("SEND_CONFIG");
                nodeSendConfig.InnerText = "設定内容を送信することはできませんでした。接続を確認してもう一度やり直してください。";
                nodeRoot.AppendChild(nodeSendConfig);

                XmlNode nodeComunicationError = doc.CreateElement("COMUNICATION_ERROR");
                nodeComunicationError.InnerText = "通信中にエラーが発生しました。接続を確認してもう一度やり直してください。";
                nodeRoot.AppendChild(nodeComunicationError);

                XmlNode nodeBtnConnect = doc.CreateElement("BTN_CONNECT");
                nodeBtnConnect.InnerText = "接続";
                nodeRoot.AppendChild(nodeBtnConnect);

                XmlNode nodeBtnRead = doc.CreateElement("BTN_READ");
                nodeBtnRead.InnerText = "読込み";
                nodeRoot.AppendChild(nodeBtnRead);

                XmlNode nodeBtnWrite = doc.CreateElement("BTN_WRITE");
                nodeBtnWrite.InnerText = "書込み";
                nodeRoot.AppendChild(nodeBtnWrite);

                XmlNode nodeBtnPdf = doc.CreateElement("BTN_PDF");
                nodeBtnPdf.InnerText = "レポート";
                nodeRoot.AppendChild(nodeBtnPdf);

                XmlNode nodeBtnLoadDef = doc.CreateElement("BTN_LOAD_DEF");
                nodeBtnLoadDef.InnerText = "工場出荷時設定に戻す";
                nodeRoot.AppendChild(nodeBtnLoadDef);

                XmlNode nodeBtnCalib = doc.CreateElement("BTN_CALIB");
                nodeBtnCalib.InnerText = "キャリブレーション";
                nodeRoot.AppendChild(nodeBtnCalib);

                XmlNode nodeTooltipOpen = doc.CreateElement("TOOLTIP_OPEN");
                nodeTooltipOpen.InnerText = "保存された設定ファイルを開きます";
                nodeRoot.AppendChild(nodeTooltipOpen);

                XmlNode nodeTooltipSave = doc.CreateElement("TOOLTIP_SAVE");
                nodeTooltipSave.InnerText = "現在の設定を上書き保存します";
                nodeRoot.AppendChild(nodeTooltipSave);

                XmlNode nodeTooltipSaveAs = doc.CreateElement("TOOLTIP_SAVE_AS");
                nodeTooltipSaveAs.InnerText = "現在の設定を名前を付けて保存します";
                nodeRoot.AppendChild(nodeTooltipSaveAs);

                XmlNode nodeTooltipRead = doc.CreateElement("TOOLTIP_READ");
                nodeTooltipRead.InnerText = "変換器の設定を読込みます";
                nodeRoot.AppendChild(nodeTooltipRead);

                XmlNode nodeTooltipWrite = doc.CreateElement("TOOLTIP_WRITE");
                nodeTooltipWrite.InnerText = "変換器に設定を書込みます";
                nodeRoot.AppendChild(nodeTooltipWrite);

                XmlNode nodeTooltipPdf = doc.CreateElement("TOOLTIP_PDF");
                nodeTooltipPdf.InnerText = "現在の設定内容をPDFファイルに出力します";
                nodeRoot.AppendChild(nodeTooltipPdf);

                XmlNode nodeTooltipLoadDefault = doc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                nodeTooltipLoadDefault.InnerText = "工場出荷時設定に戻します";
                nodeRoot.AppendChild(nodeTooltipLoadDefault);

                XmlNode nodeTooltipDesc = doc.CreateElement("TOOLTIP_DESC");
                nodeTooltipDesc.InnerText = "変換器のシリアル No.";
                nodeRoot.AppendChild(nodeTooltipDesc);

                XmlNode nodeTooltipSensor = doc.CreateElement("TOOLTIP_SENSOR");
                nodeTooltipSensor.InnerText = "接続する日射計の型式";
                nodeRoot.AppendChild(nodeTooltipSensor);

                XmlNode nodeTooltipCurrOffset = doc.CreateElement("TOOLTIP_CURR_OFFSET");
                nodeTooltipCurrOffset.InnerText = "マイクロアンペアでの出力電流のオフセット";
                nodeRoot.AppendChild(nodeTooltipCurrOffset);

                XmlNode nodeLoadDefault = doc.CreateElement("LOAD_DEFAULT");
                nodeLoadDefault.InnerText = "工場出荷時設定を読込む";
                nodeRoot.AppendChild(nodeLoadDefault);

                XmlNode nodeTooltipCalib = doc.CreateElement("TOOLTIP_CALIB");
                nodeTooltipCalib.InnerText = "デバイスを校正";
                nodeRoot.AppendChild(nodeTooltipCalib);

                XmlNode nodeTemperature = doc.CreateElement("TEMPERATURE");
                nodeTemperature.InnerText = "温度(℃)";
                nodeRoot.AppendChild(nodeTemperature);

                XmlNode nodeContinuos = doc.CreateElement("CONTINUOS");
                nodeContinuos.InnerText = "連続";
                nodeRoot.AppendChild(nodeContinuos);

                XmlNode nodeInvalidConfig = doc.CreateElement("INVALID_CONFIG");
                nodeInvalidConfig.InnerText = "選択されたファイルは、無効です。";
                nodeRoot.AppendChild(nodeInvalidConfig);

                XmlNode nodeCorruptFile = doc.CreateElement("CORRUPT_FILE");
                nodeCorruptFile.InnerText = "選択したファイルが、無効または破損しています。";
                nodeRoot.AppendChild(nodeCorruptFile);

                XmlNode nodeWrongDevice = doc.CreateElement("WRONG_DEVICE");
                nodeWrongDevice.InnerText = "間違ったデバイスを読み取ろうとしています。";
                nodeRoot.AppendChild(nodeWrongDevice);

                XmlNode nodeReportTitle = doc.CreateElement("REPORT_TITLE");
                nodeReportTitle.InnerText = "デバイス設定報告書";
                nodeRoot.AppendChild(nodeReportTitle);

                XmlNode nodeUnsavedQuestion = doc.CreateElement("UNSAVED_QUESTION");
                nodeUnsavedQuestion.InnerText = "設定内容を書き込みますか？設定内容が上書きされます。";
                nodeRoot.AppendChild(nodeUnsavedQuestion);

                XmlNode nodeBtnAdvancedOptions = doc.CreateElement("BTN_ADVANCED_OPTIONS");
                nodeBtnAdvancedOptions.InnerText = "オプション設定";
                nodeRoot.AppendChild(nodeBtnAdvancedOptions);

                XmlNode nodeTooltipAvancadas = doc.CreateElement("TOOLTIP_AVANCADAS");
                nodeTooltipAvancadas.InnerText = "オプション設定を表示します";
                nodeRoot.AppendChild(nodeTooltipAvancadas);

                XmlNode nodeBtnBasicOptions = doc.CreateElement("BTN_BASIC_OPTIONS");
                nodeBtnBasicOptions.InnerText = "基本設定";
                nodeRoot.AppendChild(nodeBtnBasicOptions);

                XmlNode nodeTooltipBasicOptions = doc.CreateElement("TOOLTIP_BASIC_OPTIONS");
                nodeTooltipBasicOptions.InnerText = "基本設定を表示します";
                nodeRoot.AppendChild(nodeTooltipBasicOptions);


                XmlNode nodeSensitivity = doc.CreateElement("SENSITIVITY");
                nodeSensitivity.InnerText = "感度定数（uV/W/m²）";
                nodeRoot.AppendChild(nodeSensitivity);

                XmlNode nodeAdvSett = doc.CreateElement("ADV_SETT");
                nodeAdvSett.InnerText = "オプション設定";
                nodeRoot.AppendChild(nodeAdvSett);



                XmlNode nodeDataFromSensor = doc.CreateElement("DATA_FROM_SENSOR");
                nodeDataFromSensor.InnerText = "出力確認";
                nodeRoot.AppendChild(nodeDataFromSensor);

                XmlNode nodeLinearCorrection = doc.CreateElement("LINEAR_CORRECTION");
                nodeLinearCorrection.InnerText = "直線性補正";
                nodeRoot.AppendChild(nodeLinearCorrection);

                XmlNode nodeTempCorrection = doc.CreateElement("TEMP_CORRECTION");
                nodeTempCorrection.InnerText = "温度補正";
                nodeRoot.AppendChild(nodeTempCorrection);

                XmlNode nodeInputMv = doc.CreateElement("INPUT_MV");
                nodeInputMv.InnerText = "入力電圧(mV)";
                nodeRoot.AppendChild(nodeInputMv);

                XmlNode nodeIrradiance = doc.CreateElement("IRRADIANCE");
                nodeIrradiance.InnerText = "日射強度（W/m²）";
                nodeRoot.AppendChild(nodeIrradiance);

                XmlNode nodeRead = doc.CreateElement("READ");
                nodeRead.InnerText = "読込み";
                nodeRoot.AppendChild(nodeRead);

                XmlNode nodeFourma = doc.CreateElement("FOURMA");
                nodeFourma.InnerText = "=4mA";
                nodeRoot.AppendChild(nodeFourma);

                XmlNode nodeTwentyma = doc.CreateElement("TWENTYMA");
                nodeTwentyma.InnerText = "=20mA";
                nodeRoot.AppendChild(nodeTwentyma);

                XmlNode nodeTooltipSensivity = doc.CreateElement("TOOLTIP_SENSIVITY");
                nodeTooltipSensivity.InnerText = "接続する日射計の感度定数";
                nodeRoot.AppendChild(nodeTooltipSensivity);

                XmlNode nodeTooltipMinSensor = doc.CreateElement("TOOLTIP_MIN_SENSOR");
                nodeTooltipMinSensor.InnerText = "4mAに相当する日射強度";
                nodeRoot.AppendChild(nodeTooltipMinSensor);

                XmlNode nodeTooltipMaxSensor = doc.CreateElement("TOOLTIP_MAX_SENSOR");
                nodeTooltipMaxSensor.InnerText = "20mAに相当する日射強度";
                nodeRoot.AppendChild(nodeTooltipMaxSensor);

                XmlNode nodeTooltipLinarity = doc.CreateElement("TOOLTIP_LINARITY");
                nodeTooltipLinarity.InnerText = "出力の直線性補正を有効/無効にします";
                nodeRoot.AppendChild(nodeTooltipLinarity);

                XmlNode nodeTooltipTemperature = doc.CreateElement("TOOLTIP_TEMPERATURE");
                nodeTooltipTemperature.InnerText = "出力の温度補正を有効/無効にします";
                nodeRoot.AppendChild(nodeTooltipTemperature);

                XmlNode nodeTooltipRead2 = doc.CreateElement("TOOLTIP_READ_SENSOR");
                nodeTooltipRead2.InnerText = "電圧、日射強度、温度の計測値を取得します";
                nodeRoot.AppendChild(nodeTooltipRead2);

                XmlNode nodeInputUnits = doc.CreateElement("INPUT_UNITS");
                nodeInputUnits.InnerText = "W/m²";
                nodeRoot.AppendChild(nodeInputUnits);

                XmlNode nodeCurrOffsetUnits = doc.CreateElement("CURR_OFFSET_UNITS");
                nodeCurrOffsetUnits.InnerText = " uA";
                nodeRoot.AppendChild(nodeCurrOffsetUnits);

                XmlNode nodeErrorValues = doc.CreateElement("ERROR_VALUES");
                nodeErrorValues.InnerText = "入力値が無効です";
                nodeRoot.AppendChild(nodeErrorValues);

                XmlNode nodePasswordTitle = doc.CreateElement("PASSWORD_TITLE");
                nodePasswordTitle.InnerText = "パスワード入力";
                nodeRoot.AppendChild(nodePasswordTitle);

                XmlNode nodePasswordBtn = doc.CreateElement("PASSWORD_BTN");
                nodePasswordBtn.InnerText = "OK";
                nodeRoot.AppendChild(nodePasswordBtn);

                XmlNode nodeUnlockPassword = doc.CreateElement("UNLOCK_PASSWORD");
                nodeUnlockPassword.InnerText = "パスワードを入力してください";
                nodeRoot.AppendChild(nodeUnlockPassword);

                XmlNode nodeWrongPassword = doc.CreateElement("WRONG_PASSWORD");
                nodeWrongPassword.InnerText = "パスワードが間違っています";
                nodeRoot.AppendChild(nodeWrongPassword);

                XmlNode nodeLiniarityEquation = doc.CreateElement("LINIARITY_EQUATION");
                nodeLiniarityEquation.InnerText = "I(E,T)=k1+k2(ETC/S)+k3(ETC/S)²+k4(ETC/S)³";
                nodeRoot.AppendChild(nodeLiniarityEquation);
                                
                XmlNode nodeTemperatureEquation = doc.CreateElement("TEMPERATURE_EQUATION");
                nodeTemperatureEquation.InnerText = "TC1(T) = a + bT + cT² + dT³";
                nodeRoot.AppendChild(nodeTemperatureEquation);

                XmlNode nodeTemperatureEquationV2 = doc.CreateElement("TEMPERATURE_EQUATION_V2");
                nodeTemperatureEquationV2.InnerText = "TC1(T) = a + bT + cT² + dT³ + eT⁴ + fT⁵ + gT⁶";
                nodeRoot.AppendChild(nodeTemperatureEquationV2);

                XmlNode nodeConfirmWrite = doc.CreateElement("CONFIRM_WRITE");
                nodeConfirmWrite.InnerText = "設定内容を書き込みますか？設定内容が上書きされます。";
                nodeRoot.AppendChild(nodeConfirmWrite);

                XmlNode nodeReadingDevice = doc.CreateElement("READING_DEVICE");
                nodeReadingDevice.InnerText = "読込み中...";
                nodeRoot.AppendChild(nodeReadingDevice);

                XmlNode nodeDeviceReadedOk = doc.CreateElement("DEVICE_READED_OK");
                nodeDeviceReadedOk.InnerText = "読込み成功";
                nodeRoot.AppendChild(nodeDeviceReadedOk);

                XmlNode nodeDeviceReadedNok = doc.CreateElement("DEVICE_READED_NOK");
                nodeDeviceReadedNok.InnerText = "読込み失敗";
                nodeRoot.AppendChild(nodeDeviceReadedNok);

                XmlNode nodeWrittingDevice = doc.CreateElement("WRITTING_DEVICE");
                nodeWrittingDevice.InnerText = "書込み中...";
                nodeRoot.AppendChild(nodeWrittingDevice);

                XmlNode nodeDeviceWrittedOk = doc.CreateElement("DEVICE_WRITTED_OK");
                nodeDeviceWrittedOk.InnerText = "書込み成功";
                nodeRoot.AppendChild(nodeDeviceWrittedOk);

                XmlNode nodeDeviceWrittedNok = doc.CreateElement("DEVICE_WRITTED_NOK");
                nodeDeviceWrittedNok.InnerText = "書込み失敗";
                nodeRoot.AppendChild(nodeDeviceWrittedNok);

                XmlNode nodeDeviceNotFound = doc.CreateElement("DEVICE_NOT_FOUND");
                nodeDeviceNotFound.InnerText = "デバイスが見つかりません";
                nodeRoot.AppendChild(nodeDeviceNotFound);

                XmlNode nodeException = doc.CreateElement("EXCEPTION");
                nodeException.InnerText = "通信エラー";
                nodeRoot.AppendChild(nodeException);

                XmlNode nodeStatusLabel = doc.CreateElement("STATUS_LABEL");
                nodeStatusLabel.InnerText = "状態:";
                nodeRoot.AppendChild(nodeStatusLabel);

                XmlNode nodeNotSynchro = doc.CreateElement("NOT_SYNCHRO");
                nodeNotSynchro.InnerText = "接続されていません";
                nodeRoot.AppendChild(nodeNotSynchro);

                #endregion



                doc.Save(FileName);


            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Creating Japonese Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
            /// Create Spanish File. If file already exists with the current version do nothing.
            /// </summary>
            private void Create_Spanish_File(String FileName)
            {
                // Same check, delete and rebuild pattern as the other builders, with Spanish texts
                // under the same keys.
                try
                {
                    if (System.IO.File.Exists(FileName))
                    {
                        if (AssemblyVersion == Get_Version_File(FileName))
                        {
                            return;
                        }
                        else
                        {
                            System.IO.File.Delete(FileName);
                        }
                    }

                    XmlDocument doc = new XmlDocument();
                    XmlNode node = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                    doc.AppendChild(node);

                    XmlNode nodeRoot = doc.CreateElement("ROOT");
                    doc.AppendChild(nodeRoot);

                    #region VERSION

                    XmlNode nodeVersion = doc.CreateElement("VERSION");
                    nodeVersion.InnerText = AssemblyVersion;
                    nodeRoot.AppendChild(nodeVersion);

                    #endregion


                    #region COMMON ITEMS

                    XmlNode nodeOpenConfig = doc.CreateElement("OPEN_CONFIG");
                    nodeOpenConfig.InnerText = "Abrir";
                    nodeRoot.AppendChild(nodeOpenConfig);


                    XmlNode nodeSaveConfig = doc.CreateElement("SAVE_CONFIG");
                    nodeSaveConfig.InnerText = "Guardar";
                    nodeRoot.AppendChild(nodeSaveConfig);

                    XmlNode nodeSaveConfigAs = doc.CreateElement("SAVE_CONFIG_AS");
                    nodeSaveConfigAs.InnerText = "Guardar Como...";
                    nodeRoot.AppendChild(nodeSaveConfigAs);

                    XmlNode nodeClose = doc.CreateElement("CLOSE");
                    nodeClose.InnerText = "Cerrar";
                    nodeRoot.AppendChild(nodeClose);



                    XmlNode nodeTools = doc.CreateElement("TOOLS");
                    nodeTools.InnerText = "Herramientas";
                    nodeRoot.AppendChild(nodeTools);

                    XmlNode nodeGetConfig = doc.CreateElement("GET_CONFIG");
                    nodeGetConfig.InnerText = "Leer";
                    nodeRoot.AppendChild(nodeGetConfig);

                    XmlNode nodeSearchConnect = doc.CreateElement("SEARCH_CONNECT");
                    nodeSearchConnect.InnerText = "Buscar y Conectarse";
                    nodeRoot.AppendChild(nodeSearchConnect);

                    XmlNode nodeTransCalib = doc.CreateElement("TRANS_CALIB");
                    nodeTransCalib.InnerText = "Calibración del transmisor";
                    nodeRoot.AppendChild(nodeTransCalib);

                    XmlNode nodeConfiguration = doc.CreateElement("CONFIGURATION");
                    nodeConfiguration.InnerText = "Configuración";
                    nodeRoot.AppendChild(nodeConfiguration);

                    XmlNode nodeTransDescri = doc.CreateElement("TRANS_DESCRI");
                    nodeTransDescri.InnerText = "Número de serie";
                    nodeRoot.AppendChild(nodeTransDescri);

                    XmlNode nodeSensorType = doc.CreateElement("SENSOR_TYPE");
                    nodeSensorType.InnerText = "Tipo de Sensor";
                    nodeRoot.AppendChild(nodeSensorType);

                    XmlNode nodeInputConfig = doc.CreateElement("INPUT_CONFIG");
                    nodeInputConfig.InnerText = "Configuraciones de Entrada";
                    nodeRoot.AppendChild(nodeInputConfig);

                    XmlNode nodeOutputConfig = doc.CreateElement("OUTPUT_CONFIG");
                    nodeOutputConfig.InnerText = "Configuraciones de Salida";
                    nodeRoot.AppendChild(nodeOutputConfig);

                    XmlNode nodeIrraMin = doc.CreateElement("IRRA_MIN");
                    nodeIrraMin.InnerText = "Irradiancia Min.  (W/m²) ";
                    nodeRoot.AppendChild(nodeIrraMin);

                    XmlNode nodeIrraMax = doc.CreateElement("IRRA_MAX");
                    nodeIrraMax.InnerText = "Irradiancia Max. (W/m²)";
                    nodeRoot.AppendChild(nodeIrraMax);

                    XmlNode nodeStart = doc.CreateElement("START");
                    nodeStart.InnerText = "Iniciar";
                    nodeRoot.AppendChild(nodeStart);

                    XmlNode nodeRestart = doc.CreateElement("RESTART");
                    nodeRestart.InnerText = "Reiniciar";
                    nodeRoot.AppendChild(nodeRestart);

                    XmlNode nodeAdjustCurrent = doc.CreateElement("ADJUST_CURRENT");
                    nodeAdjustCurrent.InnerText = "Ajustar Corriente";
                    nodeRoot.AppendChild(nodeAdjustCurrent);

                    XmlNode nodeIncrement = doc.CreateElement("INCREMENT");
                    nodeIncrement.InnerText = "Incrementar";
                    nodeRoot.AppendChild(nodeIncrement);

                    XmlNode nodeDecrement = doc.CreateElement("DECREMENT");
                    nodeDecrement.InnerText = "Decrementar";
                    nodeRoot.AppendChild(nodeDecrement);

                    XmlNode nodeCommands = doc.CreateElement("COMMANDS");
                    nodeCommands.InnerText = "Comandos";
                    nodeRoot.AppendChild(nodeCommands);

                    XmlNode nodeSave = doc.CreateElement("SAVE");
                    nodeSave.InnerText = "Guardar";
                    nodeRoot.AppendChild(nodeSave);

                    XmlNode nodeCurrentIncremented = doc.CreateElement("CURRENT_INCREMENTED");
                    nodeCurrentIncremented.InnerText = "Corriente Incrementada";
                    nodeRoot.AppendChild(nodeCurrentIncremented);

                    XmlNode nodeCurrentNotIncremented = doc.CreateElement("CURRENT_NOT_INCREMENTED");
                    nodeCurrentNotIncremented.InnerText = "La corriente no se incrementó. Inténtelo de nuevo ...";
                    nodeRoot.AppendChild(nodeCurrentNotIncremented);

                    XmlNode nodeCurrentDecremented = doc.CreateElement("CURRENT_DECREMENTED");
                    nodeCurrentDecremented.InnerText = "Corriente Decrementada";
                    nodeRoot.AppendChild(nodeCurrentDecremented);

                    XmlNode nodeCurrentNotDecremented = doc.CreateElement("CURRENT_NOT_DECREMENTED");
                    nodeCurrentNotDecremented.InnerText = "Corriente no decrementada. Inténtelo de nuevo ...";
                    nodeRoot.AppendChild(nodeCurrentNotDecremented);

                    XmlNode nodeCalibStarted = doc.CreateElement("CALIB_STARTED");
                    nodeCalibStarted.InnerText = "Calibración Guardada";
                    nodeRoot.AppendChild(nodeCalibStarted);

                    XmlNode nodeCalibNotStarted = doc.CreateElement("CALIB_NOT_STARTED");
                    nodeCalibNotStarted.InnerText = "Calibración no iniciada. Inténtelo de nuevo ...";
                    nodeRoot.AppendChild(nodeCalibNotStarted);

                    XmlNode nodeCalibSaved = doc.CreateElement("CALIB_SAVED");
                    nodeCalibSaved.InnerText = "Calibración guardada";
                    nodeRoot.AppendChild(nodeCalibSaved);

                    XmlNode nodeCalibNotSaved = doc.CreateElement("CALIB_NOT_SAVED");
                    nodeCalibNotSaved.InnerText = "Calibración no guardada. Inténtelo de nuevo ...";
                    nodeRoot.AppendChild(nodeCalibNotSaved);

                    XmlNode nodeCalibEnded = doc.CreateElement("CALIB_ENDED");
                    nodeCalibEnded.InnerText = "Calibración terminada.";
                    nodeRoot.AppendChild(nodeCalibEnded);

                    XmlNode nodeCalibNotEnded = doc.CreateElement("CALIB_NOT_ENDED");
                    nodeCalibNotEnded.InnerText = "Calibración no terminada. Inténtelo de nuevo...";
                    nodeRoot.AppendChild(nodeCalibNotEnded);

                    XmlNode nodeCalibStep1 = doc.CreateElement("CALIB_STEP_1");
                    nodeCalibStep1.InnerText = "Passo 1 de 2 - A calibrar los 4mA";
                    nodeRoot.AppendChild(nodeCalibStep1);

                    XmlNode nodeCalibStep2 = doc.CreateElement("CALIB_STEP_2");
                    nodeCalibStep2.InnerText = "Passo 2 de 2 - A calibrar los 19mA";
                    nodeRoot.AppendChild(nodeCalibStep2);

                    XmlNode nodeCurrentOffset = doc.CreateElement("CURRENT_OFFSET");
                    nodeCurrentOffset.InnerText = "Offset de Corriente (uA)";
                    nodeRoot.AppendChild(nodeCurrentOffset);

                    XmlNode nodeWarning = doc.CreateElement("WARNING");
                    nodeWarning.InnerText = "Aviso";
                    nodeRoot.AppendChild(nodeWarning);

                    XmlNode nodeCommandInfo = doc.CreateElement("GET_DEVICE_INFO");
                    nodeCommandInfo.InnerText = "No se encontró dispositivo. Inténtelo de nuevo, por favor. Si el problema persiste, póngase en contacto con su distribuidor.";
                    nodeRoot.AppendChild(nodeCommandInfo);

                    XmlNode nodeSendConfig = doc.CreateElement("SEND_CONFIG");
                    nodeSendConfig.InnerText = "Envío de la configuración ha fallado. Inténtelo de nuevo favor.Se el problema persiste, contacte con su distribuidor.";
                    nodeRoot.AppendChild(nodeSendConfig);

                    XmlNode nodeComunicationError = doc.CreateElement("COMUNICATION_ERROR");
                    nodeComunicationError.InnerText = "Se ha producido un error durante la comunicación. Por favor, inténtelo de nuevo. Si el problema persiste, póngase en contacto con su proveedor.";
                    nodeRoot.AppendChild(nodeComunicationError);

                    XmlNode nodeBtnConnect = doc.CreateElement("BTN_CONNECT");
                    nodeBtnConnect.InnerText = "Conectarse";
                    nodeRoot.AppendChild(nodeBtnConnect);

                    XmlNode nodeBtnRead = doc.CreateElement("BTN_READ");
                    nodeBtnRead.InnerText = "Leer";
                    nodeRoot.AppendChild(nodeBtnRead);

                    XmlNode nodeBtnWrite = doc.CreateElement("BTN_WRITE");
                    nodeBtnWrite.InnerText = "Escribir";
                    nodeRoot.AppendChild(nodeBtnWrite);

                    XmlNode nodeBtnPdf = doc.CreateElement("BTN_PDF");
                    nodeBtnPdf.InnerText = "Informe";
                    nodeRoot.AppendChild(nodeBtnPdf);

                    XmlNode nodeBtnLoadDef = doc.CreateElement("BTN_LOAD_DEF");
                    nodeBtnLoadDef.InnerText = "Definiciones Originales";
                    nodeRoot.AppendChild(nodeBtnLoadDef);

                    XmlNode nodeBtnCalib = doc.CreateElement("BTN_CALIB");
                    nodeBtnCalib.InnerText = "Calibracion";
                    nodeRoot.AppendChild(nodeBtnCalib);

                    XmlNode nodeTooltipOpen = doc.CreateElement("TOOLTIP_OPEN");
                    nodeTooltipOpen.InnerText = "Abrir una configuración guardada";
                    nodeRoot.AppendChild(nodeTooltipOpen);

                    XmlNode nodeTooltipSave = doc.CreateElement("TOOLTIP_SAVE");
                    nodeTooltipSave.InnerText = "Guardar la configuración actual";
                    nodeRoot.AppendChild(nodeTooltipSave);

                    XmlNode nodeTooltipSaveAs = doc.CreateElement("TOOLTIP_SAVE_AS");
                    nodeTooltipSaveAs.InnerText = "Guardar la configuración actual en otro archivo";
                    nodeRoot.AppendChild(nodeTooltipSaveAs);

                    XmlNode nodeTooltipRead = doc.CreateElement("TOOLTIP_READ");
                    nodeTooltipRead.InnerText = "Leer la configuración del dispositivo";
                    nodeRoot.AppendChild(nodeTooltipRead);

                    XmlNode nodeTooltipWrite = doc.CreateElement("TOOLTIP_WRITE");
                    nodeTooltipWrite.InnerText = "Escribir la configuración del dispositivo";
                    nodeRoot.AppendChild(nodeTooltipWrite);

                    XmlNode nodeTooltipPdf = doc.CreateElement("TOOLTIP_PDF");
                    nodeTooltipPdf.InnerText = "Generar un informe de configuración en formato PDF";
                    nodeRoot.AppendChild(nodeTooltipPdf);

                    XmlNode nodeTooltipLoadDefault = doc.CreateElement("TOOLTIP_LOAD_DEFAULT");
                    nodeTooltipLoadDefault.InnerText = "Escribir las configuraciones de fábrica";
                    nodeRoot.AppendChild(nodeTooltipLoadDefault);

                    XmlNode nodeTooltipDesc = doc.CreateElement("TOOLTIP_DESC");
                    nodeTooltipDesc.InnerText = "Número de serie del transmisor";
                    nodeRoot.AppendChild(nodeTooltipDesc);

                    XmlNode nodeTooltipSensor = doc.CreateElement("TOOLTIP_SENSOR");
                    nodeTooltipSensor.InnerText = "Tipo de sensor conectado al transmisor";
                    nodeRoot.AppendChild(nodeTooltipSensor);

                    XmlNode nodeTooltipCurrOffset = doc.CreateElement("TOOLTIP_CURR_OFFSET");
                    nodeTooltipCurrOffset.InnerText = "Offset de corriente de salida en miliamperes";
                    nodeRoot.AppendChild(nodeTooltipCurrOffset);

                    XmlNode nodeLoadDefault = doc.CreateElement("LOAD_DEFAULT");
                    nodeLoadDefault.InnerText = "Ajustes de Fábrica";
                    nodeRoot.AppendChild(nodeLoadDefault);

                    XmlNode nodeTooltipCalib = doc.CreateElement("TOOLTIP_CALIB");
                    nodeTooltipCalib.InnerText = "Calibrar el transmisor";
                    nodeRoot.AppendChild(nodeTooltipCalib);

                    XmlNode nodeTemperature = doc.CreateElement("TEMPERATURE");
                    nodeTemperature.InnerText = "Temperatura (ºC)";
                    nodeRoot.AppendChild(nodeTemperature);

                    XmlNode nodeContinuos = doc.CreateElement("CONTINUOS");
                    nodeContinuos.InnerText = "Continuo";
                    nodeRoot.AppendChild(nodeContinuos);

                    XmlNode nodeInvalidConfig = doc.CreateElement("INVALID_CONFIG");
                    nodeInvalidConfig.InnerText = "El archivo seleccionado no es válido para este modelo de transmisor.";
                    nodeRoot.AppendChild(nodeInvalidConfig);

                    XmlNode nodeCorruptFile = doc.CreateElement("CORRUPT_FILE");
                    nodeCorruptFile.InnerText = "El archivo seleccionado no es válido para este modelo de transmisor o dañado.";
                    nodeRoot.AppendChild(nodeCorruptFile);

                    XmlNode nodeWrongDevice = doc.CreateElement("WRONG_DEVICE");
                    nodeWrongDevice.InnerText = "Está tratando de leer el dispositivo equivocado. Utilice el botón Buscar y Conectarse, por favor ...";
                    nodeRoot.AppendChild(nodeWrongDevice);

                    XmlNode nodeReportTitle = doc.CreateElement("REPORT_TITLE");
                    nodeReportTitle.InnerText = "Transmisor de Irradiancia";
                    nodeRoot.AppendChild(nodeReportTitle);

                    XmlNode nodeUnsavedQuestion = doc.CreateElement("UNSAVED_QUESTION");
                    nodeUnsavedQuestion.InnerText = "¿Desea guardar los cambios realizados en el archivo ";
                    nodeRoot.AppendChild(nodeUnsavedQuestion);

                    XmlNode nodeBtnAdvancedOptions = doc.CreateElement("BTN_ADVANCED_OPTIONS");
                    nodeBtnAdvancedOptions.InnerText = "Opciones Avanzadas";
                    nodeRoot.AppendChild(nodeBtnAdvancedOptions);

                    XmlNode nodeTooltipAvancadas = doc.CreateElement("TOOLTIP_AVANCADAS");
                    nodeTooltipAvancadas.InnerText = "Mostrar/Ocultar opciones avanzadas";
                    nodeRoot.AppendChild(nodeTooltipAvancadas);

                    XmlNode nodeBtnBasicOptions = doc.CreateElement("BTN_BASIC_OPTIONS");
                    nodeBtnBasicOptions.InnerText = "Opciones Básicas";
                    nodeRoot.AppendChild(nodeBtnBasicOptions);

                    XmlNode nodeTooltipBasicOptions = doc.CreateElement("TOOLTIP_BASIC_OPTIONS");
                    nodeTooltipBasicOptions.InnerText = "Mostrar opciones básicas";
                    nodeRoot.AppendChild(nodeTooltipBasicOptions);


                    XmlNode nodeSensitivity = doc.CreateElement("SENSITIVITY");
                    nodeSensitivity.InnerText = "Sensibilidad (uV/W/m²)";
                    nodeRoot.AppendChild(nodeSensitivity);

                    XmlNode nodeAdvSett = doc.CreateElement("ADV_SETT");
                    nodeAdvSett.InnerText = "Opciones Avanzadas";
                    nodeRoot.AppendChild(nodeAdvSett);



                    XmlNode nodeDataFromSensor = doc.CreateElement("DATA_FROM_SENSOR");
                    nodeDataFromSensor.InnerText = "Datos del Sensor";
                    nodeRoot.AppendChild(nodeDataFromSensor);

                    XmlNode nodeLinearCorrection = doc.CreateElement("LINEAR_CORRECTION");
                    nodeLinearCorrection.InnerText = "Corrección de Linealidad";
                    nodeRoot.AppendChild(nodeLinearCorrection);

                    XmlNode nodeTempCorrection = doc.CreateElement("TEMP_CORRECTION");
                    nodeTempCorrection.InnerText = "Corrección de Temperatura";
                    nodeRoot.AppendChild(nodeTempCorrection);

                    XmlNode nodeInputMv = doc.CreateElement("INPUT_MV");
                    nodeInputMv.InnerText = "Entrada de mV";
                    nodeRoot.AppendChild(nodeInputMv);

                    XmlNode nodeIrradiance = doc.CreateElement("IRRADIANCE");
                    nodeIrradiance.InnerText = "Irradiancia (W/m²)";
                    nodeRoot.AppendChild(nodeIrradiance);

                    XmlNode nodeRead = doc.CreateElement("READ");
                    nodeRead.InnerText = "Leer";
                    nodeRoot.AppendChild(nodeRead);

                    XmlNode nodeFourma = doc.CreateElement("FOURMA");
                    nodeFourma.InnerText = "=4mA";
                    nodeRoot.AppendChild(nodeFourma);

                    XmlNode nodeTwentyma = doc.CreateElement("TWENTYMA");
                    nodeTwentyma.InnerText = "=20mA";
                    nodeRoot.AppendChild(nodeTwentyma);

                    XmlNode nodeTooltipSensivity = doc.CreateElement("TOOLTIP_SENSIVITY");
                    nodeTooltipSensivity.InnerText = "Sensibilidad del sensor en uV/W/m²";
                    nodeRoot.AppendChild(nodeTooltipSensivity);

                    XmlNode nodeTooltipMinSensor = doc.CreateElement("TOOLTIP_MIN_SENSOR");
                    nodeTooltipMinSensor.InnerText = "Valor mínimo esperado del sensor";
                    nodeRoot.AppendChild(nodeTooltipMinSensor);

                    XmlNode nodeTooltipMaxSensor = doc.CreateElement("TOOLTIP_MAX_SENSOR");
                    nodeTooltipMaxSensor.InnerText = "Valor máximo esperado del sensor";
                    nodeRoot.AppendChild(nodeTooltipMaxSensor);

                    XmlNode nodeTooltipLinarity = doc.CreateElement("TOOLTIP_LINARITY");
                    nodeTooltipLinarity.InnerText = "Haga clic para activar / desactivar la compensación de no linealidad";
                    nodeRoot.AppendChild(nodeTooltipLinarity);

                    XmlNode nodeTooltipTemperature = doc.CreateElement("TOOLTIP_TEMPERATURE");
                    nodeTooltipTemperature.InnerText = "Haga clic para activar / desactivar la compensación de temperatura";
                    nodeRoot.AppendChild(nodeTooltipTemperature);

                    XmlNode nodeTooltipRead2 = doc.CreateElement("TOOLTIP_READ_SENSOR");
                    nodeTooltipRead2.InnerText = "Haga clic para leer los milivolts, irradiancia y temperatura del sensor";
                    nodeRoot.AppendChild(nodeTooltipRead2);

                    XmlNode nodeInputUnits = doc.CreateElement("INPUT_UNITS");
                    nodeInputUnits.InnerText = "W/m²";
                    nodeRoot.AppendChild(nodeInputUnits);

                    XmlNode nodeCurrOffsetUnits = doc.CreateElement("CURR_OFFSET_UNITS");
                    nodeCurrOffsetUnits.InnerText = " uA";
                    nodeRoot.AppendChild(nodeCurrOffsetUnits);

                    XmlNode nodeErrorValues = doc.CreateElement("ERROR_VALUES");
                    nodeErrorValues.InnerText = "Parámetro de entrada no válido";
                    nodeRoot.AppendChild(nodeErrorValues);

                    XmlNode nodePasswordTitle = doc.CreateElement("PASSWORD_TITLE");
                    nodePasswordTitle.InnerText = "Contraseña";
                    nodeRoot.AppendChild(nodePasswordTitle);

                    XmlNode nodePasswordBtn = doc.CreateElement("PASSWORD_BTN");
                    nodePasswordBtn.InnerText = "Validar";
                    nodeRoot.AppendChild(nodePasswordBtn);

                    XmlNode nodeUnlockPassword = doc.CreateElement("UNLOCK_PASSWORD");
                    nodeUnlockPassword.InnerText = "Desbloquear la configuración avanzada";
                    nodeRoot.AppendChild(nodeUnlockPassword);

                    XmlNode nodeWrongPassword = doc.CreateElement("WRONG_PASSWORD");
                    nodeWrongPassword.InnerText = "Contraseña incorrecta";
                    nodeRoot.AppendChild(nodeWrongPassword);

                    XmlNode nodeLiniarityEquation = doc.CreateElement("LINIARITY_EQUATION");
                    nodeLiniarityEquation.InnerText = "I(E,T)=k1+k2(ETC/S)+k3(ETC/S)²+k4(ETC/S)³";
                    nodeRoot.AppendChild(nodeLiniarityEquation);
                    
                    XmlNode nodeTemperatureEquation = doc.CreateElement("TEMPERATURE_EQUATION");
                    nodeTemperatureEquation.InnerText = "TC1(T) = a + bT + cT² + dT³";
                    nodeRoot.AppendChild(nodeTemperatureEquation);

                    XmlNode nodeTemperatureEquationV2 = doc.CreateElement("TEMPERATURE_EQUATION_V2");
                    nodeTemperatureEquationV2.InnerText = "TC1(T) = a + bT + cT² + dT³ + eT⁴ + fT⁵ + gT⁶";
                    nodeRoot.AppendChild(nodeTemperatureEquationV2);

                    XmlNode nodeConfirmWrite = doc.CreateElement("CONFIRM_WRITE");
                    nodeConfirmWrite.InnerText = "¿Está seguro que desea enviar la nueva configuración?";
                    nodeRoot.AppendChild(nodeConfirmWrite);

                    XmlNode nodeReadingDevice = doc.CreateElement("READING_DEVICE");
                    nodeReadingDevice.InnerText = "Leyendo dispositivo...";
                    nodeRoot.AppendChild(nodeReadingDevice);

                    XmlNode nodeDeviceReadedOk = doc.CreateElement("DEVICE_READED_OK");
                    nodeDeviceReadedOk.InnerText = "Lectura OK";
                    nodeRoot.AppendChild(nodeDeviceReadedOk);

                    XmlNode nodeDeviceReadedNok = doc.CreateElement("DEVICE_READED_NOK");
                    nodeDeviceReadedNok.InnerText = "Lectura sin éxito";
                    nodeRoot.AppendChild(nodeDeviceReadedNok);

                    XmlNode nodeWrittingDevice = doc.CreateElement("WRITTING_DEVICE");
                    nodeWrittingDevice.InnerText = "Escribir dispositivo...";
                    nodeRoot.AppendChild(nodeWrittingDevice);

                    XmlNode nodeDeviceWrittedOk = doc.CreateElement("DEVICE_WRITTED_OK");
                    nodeDeviceWrittedOk.InnerText = "Escrita OK";
                    nodeRoot.AppendChild(nodeDeviceWrittedOk);

                    XmlNode nodeDeviceWrittedNok = doc.CreateElement("DEVICE_WRITTED_NOK");
                    nodeDeviceWrittedNok.InnerText = "Escribir sin éxito";
                    nodeRoot.AppendChild(nodeDeviceWrittedNok);

                    XmlNode nodeDeviceNotFound = doc.CreateElement("DEVICE_NOT_FOUND");
                    nodeDeviceNotFound.InnerText = "Dispositivo no encontrado";
                    nodeRoot.AppendChild(nodeDeviceNotFound);

                    XmlNode nodeException = doc.CreateElement("EXCEPTION");
                    nodeException.InnerText = "Error de comunicación";
                    nodeRoot.AppendChild(nodeException);

                    XmlNode nodeStatusLabel = doc.CreateElement("STATUS_LABEL");
                    nodeStatusLabel.InnerText = "Estado:";
                    nodeRoot.AppendChild(nodeStatusLabel);

                    XmlNode nodeNotSynchro = doc.CreateElement("NOT_SYNCHRO");
                    nodeNotSynchro.InnerText = "No sincronizado";
                    nodeRoot.AppendChild(nodeNotSynchro);

                    #endregion


                    doc.Save(FileName);


                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "Creating Spanish Language File", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
            }

            /// <summary>
            /// Read the version in the XML ini files
            /// </summary>
            /// <param name="filePath">full Path name with xml file</param>
            /// <returns>version string or "NONE", or "ERROR"</returns>
            private string Get_Version_File(string filePath)
            {
                // Starts as "NONE", so a file that loads but has no VERSION child reports that.
                // Only direct children of the root are searched, and the first VERSION found wins.
                string Version = "NONE";
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath);

                    XmlElement root = doc.DocumentElement;
                    // Declaring the loop variable as XmlElement casts every child. A comment or
                    // text node directly under ROOT throws InvalidCastException, which turns the
                    // result into "ERROR".
                    foreach (XmlElement node in root)
                    {
                        if (node.Name == "VERSION")
                        {
                            Version = node.InnerText;
                            break ;
                        }
                    }

                    return Version;

                }
                catch
                {
                    // Load failures, such as a missing or malformed file, end here. The Create_
                    // methods treat "ERROR" like any other mismatch and rebuild the file.
                    return "ERROR";
                }

            }
        #endregion

        /// <summary>
        /// Copy the serial port settings from INI file to My_Serial_port Object. 
        /// </summary>
        public void Copy_Serial_Settings()
        {
            // Reads the serial parameters from the settings XML and passes them to the library in
            // two steps: Write_Settings_file stores them in the library's own settings, and
            // Reload_Serial_Configs applies them. Send_Command_to_Device reloads from whatever
            // Read_Settings_File returns before every command, so the write step is what carries
            // these values into later sends.
            try
            {
                string settings = "";

                string stringdataBits = "";

                string parity = "";
                string stopbits = "";
                string writetimeout = "";
                string readtimeout = "";
                string Hand = "";

                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);

                XmlElement root = doc.DocumentElement;
                // Only the children of SERIAL_PORT are inspected. The inner loop does not break,
                // so if two children share a name, the last one wins.
                foreach (XmlElement node in root)
                {

                    if (node.Name == "SERIAL_PORT")
                    {

                        foreach (XmlElement child in node)
                        {

                            if (child.Name == "DATABITS")
                            {
                                stringdataBits = child.InnerText;
                            }
                            else if (child.Name == "BAUDRATE")
                            {
                                settings = child.InnerText;
                            }
                            else if (child.Name == "PARITY")
                            {
                                parity = child.InnerText;
                            }
                            else if (child.Name == "STOP_BITS")
                            {
                                stopbits = child.InnerText;
                            }
                            else if (child.Name == "WRITETIMEOUT")
                            {
                                writetimeout = child.InnerText;
                            }
                            else if (child.Name == "READTIMEOUT")
                            {
                                readtimeout = child.InnerText;
                            }
                            else if (child.Name == "HANDSHAKE")
                            {
                                Hand = child.InnerText;
                            }
                        }
                    }

                }

                // Starts from the library's current settings, so any field not assigned below
                // keeps the value Read_Settings_File returned.
                My_Serial_Port_conf.Serial_Settings settings_struct = Serial_Port.Read_Settings_File();

                // Convert.ToInt32 throws on an empty or non-numeric string, for example when
                // BAUDRATE is missing and the variable is still "". The catch then skips both the
                // write and the reload, so the port keeps its previous settings.
                settings_struct.Baudrate = Convert.ToInt32(settings);
                settings_struct.Parity = parity;
                settings_struct.DataBits = Convert.ToInt32(stringdataBits);
                settings_struct.StopBits = stopbits;
                settings_struct.WriteTimeout = Convert.ToInt32(writetimeout);
                settings_struct.ReadTimeout = Convert.ToInt32(readtimeout);
                settings_struct.Handshaking = Hand;
                Serial_Port.Write_Settings_file(settings_struct);
                Serial_Port.Reload_Serial_Configs(settings_struct);

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Copying Serial Settings", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Get the command values in the INI file.
        /// </summary>
        public Command_struct Get_Command_Info(Command_Names Name)
        {
            // Starts zeroed. When the element is missing or the file fails to load, the caller
            // gets null Command_bytes with Timeout and Retries both 0.
            Command_struct cmd = new Command_struct();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);

                XmlElement root = doc.DocumentElement;
                foreach (XmlElement node in root)
                {
                    if (node.Name == "COMMANDS")
                    {
                        foreach (XmlElement child in node)
                        {
                            // The element name is the enum member's name, as produced by
                            // Name.ToString().
                            if (child.Name == Name.ToString())
                            {
                                // Children are taken by position, not by name, so COMMAND, TIMEOUT
                                // and RETRIES must stay in that order. With fewer than three
                                // children, the missing ChildNodes entry is null, reading its
                                // InnerText throws, and the message box appears while the fields
                                // filled so far are returned.
                                cmd.Command_bytes = ConvertCommand2ByteArray(child.ChildNodes[0].InnerText);
                                cmd.Timeout = Convert.ToInt32(child.ChildNodes[1].InnerText);
                                cmd.Retries = Convert.ToInt32(child.ChildNodes[2].InnerText);
                                break;
                            }
                        }
                        // Stops after the first COMMANDS element, whether or not the command was
                        // found in it.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Command", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

            return cmd;
        }


        /// <summary>
        /// Gets from the INI file the Update values time.
        /// </summary>
        /// <returns></returns>
        public Refresh_Time_Struct Get_Time_Refresh_Values()
        {
            // All three values start at 0 and stay 0 when there is no REFRESH_TIME element or the
            // file fails to load.
            Refresh_Time_Struct time = new Refresh_Time_Struct();
            time.Default = time.Maximum = time.Minimum = 0;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);

                XmlElement root = doc.DocumentElement;
                foreach (XmlElement node in root)
                {
                    if (node.Name == "REFRESH_TIME")
                    {
                        // Children are read by position, first, second and third, and converted
                        // with Convert.ToDecimal using the current culture's number format.
                        time.Default = Convert.ToDecimal(node.ChildNodes[0].InnerText);
                        time.Maximum = Convert.ToDecimal(node.ChildNodes[1].InnerText);
                        time.Minimum = Convert.ToDecimal(node.ChildNodes[2].InnerText);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Resfresh Time", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

            return time;
        }
        /// <summary>
        /// Reads from the right language file the requested phrase.
        /// </summary>
        /// <param name="word2Translate"></param>
        /// <returns></returns>
        public String Get_Translation_Phrase(String word2Translate)
        {
            // An empty string is returned both for a missing key and for a failed load. The two
            // cases differ only in that a failed load also shows a message box.
            String translatedWord = "";

            try
            {
                XmlDocument doc = new XmlDocument();
                // The file is loaded again on every call. With Language_Selected set to "English",
                // the path ends in Model + "_ENGLISH.xml", which is the same file as
                // English_File_path.
                doc.Load(appPath + "\\" + Model + "_" + Language_Selected.ToUpper() + ".xml");

                XmlNode root = doc.DocumentElement;
                foreach (XmlNode node in root)
                {
                    // Matches element names directly under ROOT only, and the comparison is
                    // case-sensitive, so "warning" does not find WARNING.
                    if (node.Name == word2Translate)
                    {
                        translatedWord = node.InnerText;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Loading Translation File " + Language_Selected.ToUpper() + ".xml", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            return translatedWord;
        }

        /// <summary>
        /// Gets from the INI file the code value for the selected mode.
        /// </summary>
        /// <returns></returns>
        public String Get_Language_Selected()
        {
            // "English" is the fallback when the settings file cannot be loaded or has no
            // LANG_CHOSEN element. Get_Translation_Phrase upper-cases the value, so the mixed-case
            // fallback still reaches the ENGLISH file.
            String Language = "English";
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);

                XmlNode root = doc.DocumentElement;
                foreach (XmlNode node in root)
                {
                    if (node.Name == "LANG_CHOSEN")
                    {
                        // Returned as stored. Create_Settings_File stores "ENGLISH", and
                        // Set_Language_Selected stores upper-case text.
                        Language = node.InnerText;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Language Selected", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            return Language;
        }

        /// <summary>
        /// Writes on the INI file the selected mode.
        /// </summary>
        public void Set_Language_Selected(String Language)
        {
            // Updates the stored choice and the in-memory Language_Selected together, but only
            // when loading and saving the settings file both succeed. Nothing checks that a
            // language file for the new name exists; lookups then fail in Get_Translation_Phrase.
            try
            {
                XmlDocument doc;

                doc = new XmlDocument();

                doc.Load(Settings_File_path);

                XmlNode root = doc.DocumentElement;
                foreach (XmlNode node in root)
                {
                    if (node.Name == "LANG_CHOSEN")
                    {
                        // Stored upper-case, the form used in language file names.
                        node.InnerText = Language.ToUpper();
                        break;
                    }
                }
                // When LANG_CHOSEN is missing, the file content is unchanged, but the document is
                // still saved and Language_Selected is still updated below.
                doc.Save(Settings_File_path);

                Language_Selected = Language.ToUpper();

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Setting Language Selected", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Get from Xml files the temperature limits from sensor.
        /// </summary>
        /// <param name="Sensor_Type">Sensor type </param>
        /// <returns></returns>
        public Sensor_limits_struct Get_Temperature_Limits(string Sensor_Type)
        {
            // Turns a displayed sensor name back into its key and looks up limits for that key.
            // The selected language file is first searched for a root child whose text equals
            // Sensor_Type, and that child's element name becomes the key under SENSORS in the
            // settings file.
            string TempSensor_Type = "";
            Sensor_limits_struct limits = new Sensor_limits_struct();
            limits.Maximum = limits.Minimum = 0;

            XmlDocument doc;
            XmlNode root;

            try
            {
                doc = new XmlDocument();
                doc.Load(appPath + "\\" + Model + "_" + Language_Selected.ToUpper() + ".xml");
                root = doc.DocumentElement;
                foreach (XmlNode node1 in root)
                {
                    // Compares inner text, so the display string must match exactly. When nothing
                    // matches, TempSensor_Type stays "". No element can have an empty name, so no
                    // SENSORS child matches and both limits stay 0.
                    if (node1.InnerText == Sensor_Type)
                    {
                        TempSensor_Type = node1.Name;
                        break;
                    }
                }

                doc = new XmlDocument();
                doc.Load(Settings_File_path);
                root = doc.DocumentElement;

                foreach (XmlNode node_iter in root)
                {

                    // Expected shape: SENSORS, then the key element, then SENSOR_LIMITS, then
                    // MAXIMUM and MINIMUM. The last two are read by name and converted with
                    // Convert.ToInt32.
                    if (node_iter.Name == "SENSORS")
                    {
                        foreach (XmlNode child_iter in node_iter)
                        {

                            if (child_iter.Name == TempSensor_Type)
                            {

                                foreach (XmlNode child_iter_2 in child_iter)
                                {
                                    if (child_iter_2.Name == "SENSOR_LIMITS")
                                    {
                                        foreach (XmlNode xmlNode in child_iter_2)
                                        {
                                            if (xmlNode.Name == "MAXIMUM")
                                            {
                                                limits.Maximum = Convert.ToInt32(xmlNode.InnerText);
                                            }
                                            else if (xmlNode.Name == "MINIMUM")
                                            {
                                                limits.Minimum = Convert.ToInt32(xmlNode.InnerText);
                                            }

                                        }
                                    }
                                }
                                // Stops at the first child whose name equals the key, even when
                                // that child has no SENSOR_LIMITS.
                                break;
                            }

                        }

                    }

                }

                return limits;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Temperature Limits", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

            return limits;
        }

        /// <summary>
        /// Gets from XML nameur limits.
        /// </summary>
        /// <returns></returns>
        public NAMUR_Limits_struct Get_Namur_Limits()
        {
            // All four values start at 0 and stay 0 when OUTPUT_CURRENT or one of its children is
            // missing.
            NAMUR_Limits_struct namur_limits = new NAMUR_Limits_struct();
            namur_limits.Current_DOWN = namur_limits.Current_UP = namur_limits.Error_DownScale = namur_limits.Error_UpScale = 0;

            XmlDocument doc;
            XmlNode root;

            try
            {
                doc = new XmlDocument();
                doc.Load(Settings_File_path);

                root = doc.DocumentElement;

                foreach (XmlNode node_iter in root)
                {

                    if (node_iter.Name == "OUTPUT_CURRENT")
                    {

                        foreach (XmlNode child_iter in node_iter)
                        {

                            if (child_iter.Name == "NAMUR_UP_SCALE")
                            {

                                // Stored in tenths: "205" becomes 20.5. Decimal division keeps the
                                // tenth exactly.
                                namur_limits.Current_UP = Convert.ToDecimal(child_iter.InnerText) / 10;

                            }
                            else if (child_iter.Name == "NAMUR_DOWN_SCALE")
                            {

                                namur_limits.Current_DOWN = Convert.ToDecimal(child_iter.InnerText) / 10;
                            }
                            else if (child_iter.Name == "NAMUR_UP_SCALE_ERROR")
                            {

                                namur_limits.Error_UpScale = Convert.ToDecimal(child_iter.InnerText) / 10;
                            }
                            else if (child_iter.Name == "NAMUR_DOWN_SCALE_ERROR")
                            {

                                namur_limits.Error_DownScale = Convert.ToDecimal(child_iter.InnerText) / 10;
                            }
                        }

                        // Only the first OUTPUT_CURRENT element is read.
                        break;
                    }

                }

                return namur_limits;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Namur Standard", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

            return namur_limits;
        }

        /// <summary>
        /// Get from XML files erros limits
        /// </summary>
        /// <returns></returns>
        public Error_Limits_struct Get_Error_Limits()
        {
            // All four values start at 0 and stay 0 for any element that is missing.
            Error_Limits_struct error_limits = new Error_Limits_struct();
            error_limits.error_Down_maximum = error_limits.error_Down_minimum = error_limits.error_Up_maximum = error_limits.error_Up_minimum = 0;

            XmlDocument doc;
            XmlNode root;

            try
            {
                doc = new XmlDocument();
                doc.Load(Settings_File_path);

                root = doc.DocumentElement;

                foreach (XmlNode node_iter in root)
                {

                    if (node_iter.Name == "OUTPUT_CURRENT")
                    {

                        foreach (XmlNode child_iter in node_iter)
                        {

                            if (child_iter.Name == "ERROR_UP_MAX")
                            {

                                // Same tenths scale as the NAMUR values: "220" gives 22.0 and "30"
                                // gives 3.0.
                                error_limits.error_Up_maximum = Convert.ToDecimal(child_iter.InnerText) / 10;

                            }
                            else if (child_iter.Name == "ERROR_UP_MIN")
                            {

                                error_limits.error_Up_minimum = Convert.ToDecimal(child_iter.InnerText) / 10;
                            }
                            else if (child_iter.Name == "ERROR_DOWN_MAX")
                            {

                                error_limits.error_Down_maximum = Convert.ToDecimal(child_iter.InnerText) / 10;
                            }
                            else if (child_iter.Name == "ERROR_DOWN_MIN")
                            {

                                error_limits.error_Down_minimum = Convert.ToDecimal(child_iter.InnerText) / 10;
                            }
                        }

                        break;
                    }

                }

                return error_limits;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Current Error Limits", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

            return error_limits;
        }

        /// <summary>
        /// Get from XML file the limmits of current output offset
        /// </summary>
        /// <returns></returns>
        public Offset_Current_struct Get_Offset_Limits()
        {
            // Both limits start at 0. On an exception, the values set before it are returned.
            Offset_Current_struct offset = new Offset_Current_struct();
            offset.offset_max = offset.offset_min = 0;

            XmlDocument doc;
            XmlNode root;

            try
            {
                doc = new XmlDocument();
                doc.Load(Settings_File_path);

                root = doc.DocumentElement;

                foreach (XmlNode node_iter in root)
                {

                    if (node_iter.Name == "OUTPUT_CURRENT")
                    {

                        foreach (XmlNode child_iter in node_iter)
                        {

                            if (child_iter.Name == "OFFSET_MAX")
                            {

                                // Convert.ToInt16 accepts only -32768 to 32767. Larger text throws
                                // OverflowException, which the catch reports before returning what
                                // was already read.
                                offset.offset_max = Convert.ToInt16(child_iter.InnerText);

                            }
                            else if (child_iter.Name == "OFFSET_MIN")
                            {

                                offset.offset_min = Convert.ToInt16(child_iter.InnerText);
                            }
                        }

                        break;
                    }

                }

                return offset;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Current Offset Limits", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

            return offset;

        }

        /// <summary>
        /// Get the sensor probe list from INI file.
        /// </summary>
        /// <returns></returns>
        public String[] Get_Sensor_Probes()
        {
            // Returns null, not an empty array, when there is no PROBES element or loading fails,
            // so callers must check for null before using the result.
            String[] ProbesName = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Settings_File_path);

                XmlElement root = doc.DocumentElement;
                string sondas;
                String[] tempSondas;

                foreach (XmlNode node in root)
                {
                    if (node.Name == "PROBES")
                    {
                        sondas = node.InnerText;
                        // PROBES holds language keys separated by ';', so "A;B" gives two entries.
                        // Each key is translated through the selected language file, which
                        // Get_Translation_Phrase reloads for every entry. An unknown key becomes
                        // an empty string, and a trailing ';' produces one extra empty key.
                        tempSondas = sondas.Split(';');

                        ProbesName = new String[tempSondas.Count()];

                        for (int u = 0; u < ProbesName.Count(); u++)
                        {
                            ProbesName[u] = Get_Translation_Phrase(tempSondas[u]);
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Sensor Probes", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

            return ProbesName;
        }

        /// <summary>
        /// Converts the command as string on the INI file to a array of bytes to be sent through the SerialPort
        /// </summary>
        /// <param name="Command">String Command read from XML</param>
        /// <returns></returns>
        private byte[] ConvertCommand2ByteArray(String Command)
        {
            String[] tempSplit;

            // Each ';'-separated part is parsed as hexadecimal, so "3A;01;00;3B" becomes {0x3A,
            // 0x01, 0x00, 0x3B}. The array is sized before parsing. A part that fails to parse
            // stops the loop and shows a message box, leaving that position and all later ones at
            // 0.
            tempSplit = Command.Split(';');
            byte[] tempArray = new byte[tempSplit.Length];

            try
            {
                for (int u = 0; u < tempSplit.Length; u++)
                {
                    tempArray[u] = Convert.ToByte(tempSplit[u], 16);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Converting Command", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

            return tempArray;
        }

        #region TOOL TIPS

        /// <summary>
        /// Add "ToolTips" to objects .
        /// </summary>
        /// <param name="Cont">Object</param>
        /// <param name="TooltipContent">Content in the message</param>
        public void Add_ToolTip(Control Cont, String TooltipContent)
        {
            // A new ToolTip replaces any tooltip the control already had. The timings are set as
            // ToolTipService attached properties on the control itself, not on the ToolTip object.
            System.Windows.Controls.ToolTip tt = new System.Windows.Controls.ToolTip();

            tt.Content = TooltipContent;


            ToolTipService.SetShowDuration(Cont, ToolTip_duration);
            ToolTipService.SetInitialShowDelay(Cont, ToolTip_delay);
            Cont.ToolTip = tt;
        }

        #endregion

        /// <summary>
        /// Returns a bitmap image of a file
        /// </summary>
        /// <param name="imgPath"></param>
        /// <returns></returns>
        public BitmapImage LoadImageFromFile(string imgPath)
        {


            // No exception is caught here, so a missing or unreadable image file throws to the
            // caller. Image.FromFile keeps the file open until the image is disposed. Copying it
            // into a memory stream as PNG and disposing it right away releases the file while the
            // BitmapImage reads from memory.
            System.Drawing.Image img = System.Drawing.Image.FromFile(imgPath);

            BitmapImage imageSource = new BitmapImage();
            imageSource.BeginInit();
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            img.Dispose();
            // Save leaves the stream position at the end of the data, so the stream is rewound
            // before BitmapImage reads it.
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            // StreamSource is assigned between BeginInit and EndInit, which is when BitmapImage
            // accepts a source.
            imageSource.StreamSource = ms;
            imageSource.EndInit();

            return imageSource;


        }

        /// <summary>
        /// Converts Byte array to String
        /// </summary>
        /// <param name="array">Byte array to be converted</param>
        /// <returns>String value</returns>
        private String Convert_ByteArray2String(byte[] array)
        {
            String Str = "";

            // Each byte becomes two upper-case hex digits, with ';' between bytes but none after
            // the last. So {0x3A, 0x0A} gives "3A;0A", and an empty array gives "".
            for (int u = 0; u < array.Length; u++)
            {
                Str += array[u].ToString("X2");
                if (u < array.Length - 1)
                {
                    Str += ";";
                }
            }

            return Str;
        }

        public byte[] ConvertString2ByteArray(String str)
        {
            // Maps each character to one byte by its code. This turns reply text gathered by the
            // serial handler back into frame bytes and encodes text fields for sending. A
            // character above 255 makes Convert.ToByte throw OverflowException; the catch shows a
            // message box and returns the array with that position and all later ones left at 0.
            byte[] tempArray = new byte[str.Length];

            try
            {
                for (int u = 0; u < str.Length; u++)
                {
                    tempArray[u] = Convert.ToByte(str[u]);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Converting Answer", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

            return tempArray;
        }

        public double[] Read_MV_IRR_TMP()
        {
            // Passes the Model field as the model name.
            return this.Get_Sensor_MV_IRR_TMP(Model);
        }

        public double[] Get_Sensor_MV_IRR_TMP(string Transmitter_Model)
        {
            // The value 65535 in all three slots marks results that were not received. They are
            // returned unchanged when the reply is the one-byte failure array or an exception
            // occurs.
            double[] tempMV_IRR_TMP = { 65535f, 65535f, 65535f };
            byte[] Buffer;

            try
            {
                byte[] Received_bytes = new byte[4];

                command = Get_Command_Info(Command_Names.GET_MV_IRR_TMP);
                Buffer = Send_Command_to_Device(command);

                // Valid frames begin with ':' (0x3A), so a first byte of 0 can only come from the
                // failure array of Send_Command_to_Device.
                if (Buffer[0] != 0)
                {
                    // Index 3 skips the start, command and length bytes. The payload is read as
                    // three four-byte floats, each converted with BitConverter.ToSingle in host
                    // byte order and widened to double, filling slots 0, 1 and 2 in reply order. A
                    // reply with fewer than 12 payload bytes throws IndexOutOfRangeException into
                    // the catch.
                    int index = 3;

                    Received_bytes[0] = Buffer[index++];
                    Received_bytes[1] = Buffer[index++];
                    Received_bytes[2] = Buffer[index++];
                    Received_bytes[3] = Buffer[index++];

                    tempMV_IRR_TMP[0] = BitConverter.ToSingle(Received_bytes, 0);

                    Received_bytes[0] = Buffer[index++];
                    Received_bytes[1] = Buffer[index++];
                    Received_bytes[2] = Buffer[index++];
                    Received_bytes[3] = Buffer[index++];

                    tempMV_IRR_TMP[1] = BitConverter.ToSingle(Received_bytes, 0);

                    Received_bytes[0] = Buffer[index++];
                    Received_bytes[1] = Buffer[index++];
                    Received_bytes[2] = Buffer[index++];
                    Received_bytes[3] = Buffer[index++];

                    tempMV_IRR_TMP[2] = BitConverter.ToSingle(Received_bytes, 0);

                }

                this.Serial_Port.Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Getting Milivolts, Irradiance and Temperature from the Sensor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }

            return tempMV_IRR_TMP;
        }

        /// <summary>
        /// Enter Configuration Mode
        /// </summary>
        public bool Enter_Configuration_Mode()
        {
            try
            {
                // Returns true only when CONFIG_ENTER gets a reply that passes Validate_Answer. A
                // timeout, a 0xFE rejection, a bad checksum or an exception all give false, and
                // the reply content is not inspected further.
                command = Get_Command_Info(Command_Names.CONFIG_ENTER);
                byte[] Enter_Config_Ans = Send_Command_to_Device(command);

                if (Enter_Config_Ans[0] != 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Enter Configuration Mode", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            return false;
        }


        /// <summary>
        /// Sends a command and waits for an answer. In case there is no answer waits "Timeout" defined in the INI file, and
        /// retries to send command and wait for answer "Retries" defined in the INI file.
        /// If this fails returns array with byte value ZERO.
        /// </summary>
        /// <param name="cmd">Command to be sent</param>
        /// <returns>Answer from the device (interpretation of valid ans=wers has to be done afterwards). In case no correct answer
        /// is received within the right time window return array with byte value ZERO.</returns>
        public byte[] Send_Command_to_Device(Command_struct cmd)
        {
            byte[] Answer;
            int tries = 0;
            int timeout = 0;
            // Callers test only element 0. Valid frames start with ':' (0x3A), so the single 0
            // byte here is the failure signal, and the same array instance is returned on every
            // failure path.
            byte[] return_fail = new byte[1] { 0 };

            //
            //Opens the serial port
            //
            this.Serial_Port.Reload_Serial_Configs(this.Serial_Port.Read_Settings_File());
            // Settings are reloaded from the library before the port opens, so values written by
            // Copy_Serial_Settings apply from the next command on. Exceptions thrown by the
            // library here are not caught in this method; callers such as Get_Device_Info catch
            // them.
            this.Serial_Port.Open();
            int i = 0;
            // Waits at most about 10 ms, in 1 ms sleeps, for the port to report open. Otherwise it
            // closes the port and returns the failure array without sending anything.
            while (!this.Serial_Port.IsOpen())
            {
                System.Threading.Thread.Sleep(1);
                i++;
                if (i >= 10)
                {
                    this.Serial_Port.Close();
                    return return_fail;
                }
            }

            // Each pass is one full attempt: clear the collected text and the driver's input
            // buffer, send the whole frame, then poll for the reply. With Retries 3 and Timeout
            // 2000, a silent device costs about 6 s before this method fails.
            for (; tries < cmd.Retries; tries++)
            {
                timeout = 0;
                // Cleared before sending so that text left over from an earlier exchange is not
                // mistaken for this reply. The event handler appends to it from this point on.
                this.message_received = "";
                this.Serial_Port.ClearInBuffer();
                Serial_Port.SendMessage(cmd.Command_bytes, 0, cmd.Command_bytes.Length);
                do
                {
                    // Polls in 10 ms steps, and the check timeout * 10 > cmd.Timeout ends the
                    // attempt. With a Timeout of 500, it ends on the 51st step, about 510 ms after
                    // sending.
                    System.Threading.Thread.Sleep(10);
                    timeout++;
                    if ((timeout * 10) > cmd.Timeout)
                    {
                        // Leaving by break goes straight to conversion and validation of whatever
                        // partial text arrived. An incomplete frame is validated too, and counts
                        // as a failed attempt unless its last byte happens to equal the sum of the
                        // others.
                        timeout = 0;
                        break;
                    }

                    //Device responds with action not valid
                    if ((message_received.Length >= 2) && (message_received[1] == 0xFE))
                    {
                        // A second byte of 0xFE ends every remaining retry at once and returns the
                        // failure array without checking the checksum.
                        this.Serial_Port.Close();
                        return_fail[0] = 0;
                        return return_fail;
                    }
                }
                // Keeps polling until the text has at least three characters, starts with ':' and
                // is exactly the length byte plus 4 long (start, command, length and checksum).
                // For example, a length byte of 12 needs 16 characters. Receiving more characters
                // than that, such as the start of a second frame, also keeps the loop waiting
                // until the timeout.
                while ((message_received.Length < 3) || (message_received.Length != ((message_received[2]) + 4)
                         || (message_received[0] != ':')));
                // Characters become bytes one for one. Each character code must be a byte value of
                // 0 to 255, or the conversion fails inside ConvertString2ByteArray.
                Answer = ConvertString2ByteArray(message_received);

                // Only a frame with a valid checksum is returned, and the port is closed first.
                // The caller interprets the contents.
                if (Validate_Answer(Answer))
                {
                    this.Serial_Port.Close();
                    return Answer;
                }
                else
                {
                    return_fail[0] = 0;
                }
            }
            // All attempts are used up, so the port is closed and the failure array returned.
            this.Serial_Port.Close();
            return_fail[0] = 0;
            return return_fail;
        }


        /// <summary>
        /// Validates the checksun byte
        /// </summary>
        /// <param name="answer">answer byte array including the checksum</param>
        /// <returns>true if answer is valid, false otherwise</returns>
        public bool Validate_Answer(byte[] answer)
        {
            Boolean checksum_valid;
            UInt16 chk = 0;

            // Arrays shorter than four bytes, including the one-byte failure array, are rejected
            // at once, since the smallest frame is start, command, length and checksum.
            if (answer.Length >= 4)
            {
                checksum_valid = true;
                uint i = 0;
                // Sums every byte except the last into chk and subtracts 0x100 whenever the sum
                // passes 0xFF, which keeps a running sum modulo 256. For example, 0xF0 + 0x20 =
                // 0x110 becomes 0x10. After the loop, i points at the last byte, the received
                // checksum.
                for (i = 0; i < (answer.Length - 1); i++)
                {
                    chk += answer[i];
                    if (chk > 0xFF)
                    {
                        chk -= 0x100;
                    }
                }

                // The frame is valid when the reduced sum equals the last byte. For example, 3A 01
                // 00 3B passes because 0x3A + 0x01 + 0x00 = 0x3B. The length byte is not compared
                // with the actual frame length here.
                if (chk != answer[i])
                {
                    checksum_valid = false;
                }
                else
                {
                    checksum_valid = true;
                }
            }
            else
            {
                checksum_valid = false;
            }

            return checksum_valid;
        }


        /// <summary>
        /// Gets the model and the serial number from the sensor.
        /// </summary>
        /// <returns>Device info structure</returns>
        public Device_Info_struct Get_Device_Info()
        {
            // The default struct has Model 0, Model_String equal to whichever Device_Models value
            // has the underlying value 0, and zero serial and version fields. The empty outer
            // catch returns it as it stands at the moment of any exception.
            Device_Info_struct device_info = new Device_Info_struct();

            try
            {
                command = Get_Command_Info(Command_Names.GET_DEVICE_INFO);

                byte[] Device_Info_Ans = Send_Command_to_Device(command);

                if (Device_Info_Ans[0] != 0)
                {
                    // The payload starts after the start, command and length bytes. Unlike the
                    // configuration reply, these numbers are most significant byte first: model
                    // bytes 0x00 and 0x05 give 5.
                    int index = 3;
                    try
                    {
                        device_info.Model = Device_Info_Ans[index++];
                        device_info.Model <<= 8;
                        device_info.Model |= Device_Info_Ans[index++];
                    }
                    catch
                    {
                        // A reply too short to hold both model bytes leaves Model at 0, which maps
                        // to NONE below.
                        device_info.Model = 0;

                    }

                    // Codes 1 to 5 map to Device_Models values. Any other code gives NONE and
                    // skips the remaining fields.
                    switch (device_info.Model)
                    {
                        case 1:
                            device_info.Model_String = Device_Models.THU1102;
                            break;
                        case 2:
                            device_info.Model_String = Device_Models.THP1217;
                            break;
                        case 3:
                            device_info.Model_String = Device_Models.TDU1218;
                            break;
                        case 4:
                            device_info.Model_String = Device_Models.TDU1219;
                            break;
                        case 5:
                            device_info.Model_String = Device_Models.MSTRANS;
                            break;
                        default:
                            device_info.Model_String = Device_Models.NONE;
                            break;
                    }

                    if (device_info.Model_String != Device_Models.NONE)
                    {
                        // The serial number is four bytes, most significant first, built by
                        // shifting left 8 before each OR. Three firmware bytes and three hardware
                        // bytes follow, 12 payload bytes in total with the model. Reading past the
                        // end of the reply throws IndexOutOfRangeException, and the empty catch
                        // returns the partly filled struct.
                        device_info.Serial_Number = Device_Info_Ans[index++];
                        device_info.Serial_Number <<= 8;
                        device_info.Serial_Number |= Device_Info_Ans[index++];
                        device_info.Serial_Number <<= 8;
                        device_info.Serial_Number |= Device_Info_Ans[index++];
                        device_info.Serial_Number <<= 8;
                        device_info.Serial_Number |= Device_Info_Ans[index++];
                        device_info.Firmware_Version.Major = Device_Info_Ans[index++];
                        device_info.Firmware_Version.Midle = Device_Info_Ans[index++];
                        device_info.Firmware_Version.Minor = Device_Info_Ans[index++];
                        device_info.Harware_Version.Major = Device_Info_Ans[index++];
                        device_info.Harware_Version.Midle = Device_Info_Ans[index++];
                        device_info.Harware_Version.Minor = Device_Info_Ans[index++];
                    }
                }
                else
                {
                    // No valid reply arrived, so NONE tells the caller that no device answered.
                    device_info.Model_String = Device_Models.NONE;
                }
            }
            catch
            {
            }

            return device_info;
        }


        /// <summary>
        /// Read all configurations from the sensor
        /// </summary>
        /// <param name="Device_Model">Device Model.</param>
        /// <returns></returns>
        public Transmitter_struct Get_Configurations_From_Device(String Device_Model)
        {
            // A default struct, with null strings and zero numbers, is returned when configuration
            // mode cannot be entered, when GET_TOTAL_INFO gets no valid reply, or when decoding
            // throws. Callers cannot tell these cases apart from the result alone.
            Transmitter_struct Transmitter = new Transmitter_struct();
            try
            {
                byte[] Buffer;
                //
                //Enter Configuration Mode
                //
                if (Enter_Configuration_Mode())
                {
                    // Configuration mode is entered first in its own exchange, then GET_TOTAL_INFO
                    // is sent; each call opens and closes the port separately. This method sends
                    // no CONFIG_EXIT afterwards.
                    command = Get_Command_Info(Command_Names.GET_TOTAL_INFO);

                    Buffer = Send_Command_to_Device(command);
                    byte[] received_bytes = new byte[4];

                    if (Buffer[0] != 0)
                    {
                        // Decoding moves index forward through the payload in the fixed field
                        // order of Transmitter_struct. Adding or removing one read here shifts
                        // every later field, so this sequence must mirror
                        // Send_Configuration_to_Device exactly.
                        int index = 3;

                        // Two-byte fields in this reply are little-endian: the low byte first,
                        // then the next byte shifted left by 8. So 0x34 followed by 0x12 gives
                        // 0x1234.
                        Transmitter.Transmitter_Type = Buffer[index++];
                        Transmitter.Transmitter_Type |= (UInt16)(Buffer[index++] << 8);
                        // Consumes exactly NUM_BYTES_DESCRIPTOR bytes, whether or not they hold
                        // text. Bytes equal to 255 are padding and are skipped, and every other
                        // byte becomes one character with the same code. String_ID starts null and
                        // += on null yields just the new character, so a field of only padding
                        // stays null.
                        for (int i = 0; i < NUM_BYTES_DESCRIPTOR; i++)
                        {
                            if (Buffer[index] != 255)
                            {
                                Transmitter.String_ID += Convert.ToChar(Buffer[index++]);
                            }
                            else
                            {
                                index++;
                            }
                        }

                        Transmitter.MaximumSensorVal = Buffer[index++];
                        // (Int16)(b << 8) wraps in the default unchecked context, so a high byte
                        // of 0x80 or more gives a negative value. For example, 0xFF then 0xFF
                        // gives -1.
                        Transmitter.MaximumSensorVal |= (Int16)(Buffer[index++] << 8);
                        Transmitter.MinimumSensorVal = Buffer[index++];
                        Transmitter.MinimumSensorVal |= (Int16)(Buffer[index++] << 8);

                        Transmitter.Current_Max = Buffer[index++];
                        Transmitter.Current_Min = Buffer[index++];
                        Transmitter.Current_Upper_Limit = Buffer[index++];
                        Transmitter.Current_Lower_Limit = Buffer[index++];
                        Transmitter.Current_DownScale_Error = Buffer[index++];
                        Transmitter.Current_UpScale_Error = Buffer[index++];
                        Transmitter.Current_Out_Offset = Buffer[index++];
                        // Same signed decode: 0x18 then 0xFC gives -1000, the default OFFSET_MIN.
                        Transmitter.Current_Out_Offset =(Int16)(Transmitter.Current_Out_Offset | (Int16)(Buffer[index++] << 8));

                        // Byte codes become enum values through the byte overloads. Unknown family
                        // codes and unknown type codes both give NONE.
                        Transmitter.Sensor_Family = Define_Sensor_Family(Buffer[index++]);
                        Transmitter.Sensor_Type = Define_Sensor_Type(Buffer[index++]);
                        // Same padding rule as String_ID, over NUM_BYTES_SENSOR_MODEL bytes.
                        for (int i = 0; i < NUM_BYTES_SENSOR_MODEL; i++)
                        {
                            if (Buffer[index] != 255)
                            {
                                Transmitter.Sensor_Model += Convert.ToChar(Buffer[index++]);
                            }
                            else
                            {
                                index++;
                            }
                        }
                        Transmitter.Calibration = Buffer[index++];

                        // Each float is four bytes copied into received_bytes and converted with
                        // BitConverter.ToSingle, which reads them in host byte order.
                        // Send_Configuration_to_Device writes floats with BitConverter.GetBytes,
                        // so both directions use the same order on the same host.
                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.SensorSensivity = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        // Four temperature coefficients follow the sensitivity, then four
                        // non-linearity coefficients, each four bytes long.
                        Transmitter.TC_coef1 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.TC_coef2 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.TC_coef3 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.TC_coef4 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.NonLinear_coef1 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.NonLinear_coef2 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.NonLinear_coef3 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.NonLinear_coef4 = BitConverter.ToSingle(received_bytes, 0);

                        // The equation code byte: 2, 3 and 4 select ITC, INL and INLT, and every
                        // other value, including the 1 written by the sender, selects
                        // IXSAVIO_EQUATION_I.
                        switch (Buffer[index++])
                        {
                            case 2:
                                Transmitter.equation = Equations.IXSAVIO_EQUATION_ITC;
                                break;

                            case 3:
                                Transmitter.equation = Equations.IXSAVIO_EQUATION_INL;
                                break;

                            case 4:
                                Transmitter.equation = Equations.IXSAVIO_EQUATION_INLT;
                                break;

                            default:
                                Transmitter.equation = Equations.IXSAVIO_EQUATION_I;
                                break;
                        }

                        // Four calibration floats follow the equation byte in this order: DAC
                        // offset, DAC gain, voltage reference and reference resistance.
                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.DAC_offset_calib = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.DAC_Gain_calib = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.Voltage_Reference = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.Resist_ref = BitConverter.ToSingle(received_bytes, 0);

                        Transmitter.Temperature_Test_Prod = Buffer[index++];
                        Transmitter.Temperature_Test_Prod |= (UInt16)(Buffer[index++] << 8);


                        // Four bytes, least significant first: 0x78 0x56 0x34 0x12 gives
                        // 0x12345678. This is the opposite byte order from the serial number in
                        // Get_Device_Info.
                        Transmitter.Serial_Number = Buffer[index++];
                        Transmitter.Serial_Number |= (UInt32)(Buffer[index++]) << 8;
                        Transmitter.Serial_Number |= (UInt32)(Buffer[index++]) << 16;
                        Transmitter.Serial_Number |= (UInt32)(Buffer[index++]) << 24;

                        // Same padding rule as the other text fields, over NUM_BYTES_SN_IXSAVIO
                        // bytes.
                        for (int i = 0; i < NUM_BYTES_SN_IXSAVIO; i++)
                        {
                            if (Buffer[index] != 255)
                            {
                                Transmitter.Serial_Number_IXSAVIO += Convert.ToChar(Buffer[index++]);
                            }
                            else
                            {
                                index++;
                            }
                        }
                      
                        // Three firmware bytes, three hardware bytes and three date bytes follow,
                        // then the block's checksum byte, which is stored as CHK_EEPROM and not
                        // checked here.
                        Transmitter.Firmware_Version.Major = Buffer[index++];
                        Transmitter.Firmware_Version.Midle = Buffer[index++];
                        Transmitter.Firmware_Version.Minor = Buffer[index++];

                        Transmitter.Hardware_Version.Major = Buffer[index++];
                        Transmitter.Hardware_Version.Midle = Buffer[index++];
                        Transmitter.Hardware_Version.Minor = Buffer[index++];

                        Transmitter.Production_Date.Day = Buffer[index++];
                        Transmitter.Production_Date.Month = Buffer[index++];
                        Transmitter.Production_Date.Year = Buffer[index++];


                        Transmitter.CHK_EEPROM = Buffer[index++];

                    }
                }
            }
            catch
            {
                // An IndexOutOfRangeException from a short reply, or any other exception, discards
                // all partly decoded values. A fresh default struct is returned without a message
                // box.
                Transmitter = new Transmitter_struct();
            }

            return Transmitter;
        }

        /// <summary>
        /// Read all configurations from the sensor
        /// </summary>
        /// <param name="Device_Model">Device Model.</param>
        /// <returns></returns>
        public Transmitter_struct_v2 Get_Configurations_From_Device_v2(String Device_Model)
        {
            // Same steps as Get_Configurations_From_Device, but with the v2 layout. Both send
            // GET_TOTAL_INFO, so the caller must choose the version that matches the device. A
            // 128-byte v1 reply decoded here would need payload bytes up to index 142 of a
            // 132-byte array, so it throws and the catch returns a default struct.
            Transmitter_struct_v2 Transmitter = new Transmitter_struct_v2();
            try
            {
                byte[] Buffer;
                //
                //Enter Configuration Mode
                //
                if (Enter_Configuration_Mode())
                {
                    command = Get_Command_Info(Command_Names.GET_TOTAL_INFO);

                    Buffer = Send_Command_to_Device(command);
                    byte[] received_bytes = new byte[4];

                    if (Buffer[0] != 0)
                    {
                        int index = 3;

                        Transmitter.Transmitter_Type = Buffer[index++];
                        Transmitter.Transmitter_Type |= (UInt16)(Buffer[index++] << 8);
                        for (int i = 0; i < NUM_BYTES_DESCRIPTOR; i++)
                        {
                            if (Buffer[index] != 255)
                            {
                                Transmitter.String_ID += Convert.ToChar(Buffer[index++]);
                            }
                            else
                            {
                                index++;
                            }
                        }

                        Transmitter.MaximumSensorVal = Buffer[index++];
                        Transmitter.MaximumSensorVal |= (Int16)(Buffer[index++] << 8);
                        Transmitter.MinimumSensorVal = Buffer[index++];
                        Transmitter.MinimumSensorVal |= (Int16)(Buffer[index++] << 8);

                        Transmitter.Current_Max = Buffer[index++];
                        Transmitter.Current_Min = Buffer[index++];
                        Transmitter.Current_Upper_Limit = Buffer[index++];
                        Transmitter.Current_Lower_Limit = Buffer[index++];
                        Transmitter.Current_DownScale_Error = Buffer[index++];
                        Transmitter.Current_UpScale_Error = Buffer[index++];
                        Transmitter.Current_Out_Offset = Buffer[index++];
                        Transmitter.Current_Out_Offset = (Int16)(Transmitter.Current_Out_Offset | (Int16)(Buffer[index++] << 8));

                        Transmitter.Sensor_Family = Define_Sensor_Family(Buffer[index++]);
                        Transmitter.Sensor_Type = Define_Sensor_Type(Buffer[index++]);
                        for (int i = 0; i < NUM_BYTES_SENSOR_MODEL; i++)
                        {
                            if (Buffer[index] != 255)
                            {
                                Transmitter.Sensor_Model += Convert.ToChar(Buffer[index++]);
                            }
                            else
                            {
                                index++;
                            }
                        }
                        Transmitter.Calibration = Buffer[index++];

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.SensorSensivity = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.TC_coef1 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.TC_coef2 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.TC_coef3 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.TC_coef4 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        // TC_coef5 to TC_coef7 sit between TC_coef4 and NonLinear_coef1. This is
                        // the only layout difference from the v1 decoder.
                        Transmitter.TC_coef5 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.TC_coef6 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.TC_coef7 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.NonLinear_coef1 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.NonLinear_coef2 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.NonLinear_coef3 = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.NonLinear_coef4 = BitConverter.ToSingle(received_bytes, 0);

                        switch (Buffer[index++])
                        {
                            case 2:
                                Transmitter.equation = Equations.IXSAVIO_EQUATION_ITC;
                                break;

                            case 3:
                                Transmitter.equation = Equations.IXSAVIO_EQUATION_INL;
                                break;

                            case 4:
                                Transmitter.equation = Equations.IXSAVIO_EQUATION_INLT;
                                break;

                            default:
                                Transmitter.equation = Equations.IXSAVIO_EQUATION_I;
                                break;
                        }

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.DAC_offset_calib = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.DAC_Gain_calib = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.Voltage_Reference = BitConverter.ToSingle(received_bytes, 0);

                        received_bytes[0] = Buffer[index++];
                        received_bytes[1] = Buffer[index++];
                        received_bytes[2] = Buffer[index++];
                        received_bytes[3] = Buffer[index++];

                        Transmitter.Resist_ref = BitConverter.ToSingle(received_bytes, 0);

                        Transmitter.Temperature_Test_Prod = Buffer[index++];
                        Transmitter.Temperature_Test_Prod |= (UInt16)(Buffer[index++] << 8);


                        Transmitter.Serial_Number = Buffer[index++];
                        Transmitter.Serial_Number |= (UInt32)(Buffer[index++]) << 8;
                        Transmitter.Serial_Number |= (UInt32)(Buffer[index++]) << 16;
                        Transmitter.Serial_Number |= (UInt32)(Buffer[index++]) << 24;

                        for (int i = 0; i < NUM_BYTES_SN_IXSAVIO; i++)
                        {
                            if (Buffer[index] != 255)
                            {
                                Transmitter.Serial_Number_IXSAVIO += Convert.ToChar(Buffer[index++]);
                            }
                            else
                            {
                                index++;
                            }
                        }

                        Transmitter.Firmware_Version.Major = Buffer[index++];
                        Transmitter.Firmware_Version.Midle = Buffer[index++];
                        Transmitter.Firmware_Version.Minor = Buffer[index++];

                        Transmitter.Hardware_Version.Major = Buffer[index++];
                        Transmitter.Hardware_Version.Midle = Buffer[index++];
                        Transmitter.Hardware_Version.Minor = Buffer[index++];

                        Transmitter.Production_Date.Day = Buffer[index++];
                        Transmitter.Production_Date.Month = Buffer[index++];
                        Transmitter.Production_Date.Year = Buffer[index++];


                        Transmitter.CHK_EEPROM = Buffer[index++];

                    }
                }
            }
            catch
            {
                // Any exception discards the partial values and returns a default v2 struct.
                Transmitter = new Transmitter_struct_v2();
            }

            return Transmitter;
        }


        /// <summary>
        /// Maps a wire code to a sensor type. Codes 1 to 8, 10 to 12, 20 to 22 and 30 to 35 are
        /// defined; 0 and the codes in the gaps give NONE. The enum overload below must stay the
        /// exact inverse of this one for configurations to survive a read and write cycle.
        /// </summary>
        private Sensor_Types Define_Sensor_Type(byte Value)
        {
            Sensor_Types type = Sensor_Types.NONE;
            byte temp = Value;

            switch (temp)
            {
                case 0:
                    type = Sensor_Types.NONE;
                    break;
                case 1:
                    type = Sensor_Types.THERMOCOUPLE_K;
                    break;
                case 2:
                    type = Sensor_Types.THERMOCOUPLE_J;
                    break;
                case 3:
                    type = Sensor_Types.THERMOCOUPLE_B;
                    break;
                case 4:
                    type = Sensor_Types.THERMOCOUPLE_E;
                    break;
                case 5:
                    type = Sensor_Types.THERMOCOUPLE_N;
                    break;
                case 6:
                    type = Sensor_Types.THERMOCOUPLE_R;
                    break;
                case 7:
                    type = Sensor_Types.THERMOCOUPLE_S;
                    break;
                case 8:
                    type = Sensor_Types.THERMOCOUPLE_T;
                    break;
                case 10:
                    type = Sensor_Types.PT100;
                    break;
                case 11:
                    type = Sensor_Types.PT500;
                    break;
                case 12:
                    type = Sensor_Types.PT1000;
                    break;
                case 20:
                    type = Sensor_Types.NI100;
                    break;
                case 21:
                    type = Sensor_Types.NI500;
                    break;
                case 22:
                    type = Sensor_Types.NI1000;
                    break;
                case 30:
                    type = Sensor_Types.PTC;
                    break;
                case 31:
                    type = Sensor_Types.NTC;
                    break;
                case 32:
                    type = Sensor_Types.LINEAR_MV;
                    break;
                case 33:
                    type = Sensor_Types.LINEAR_RESISTANCE;
                    break;
                case 34:
                    type = Sensor_Types.LINEAR_0_1V;
                    break;
                case 35:
                    type = Sensor_Types.IXSAVIO_MODEL_1;
                    break;
                default:
                    type = Sensor_Types.NONE;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Maps wire codes 0 to 5 to families, and any other byte to NONE.
        /// </summary>
        private Sensor_Family Define_Sensor_Family(byte Value)
        {
            Sensor_Family family = Sensor_Family.RTD;
            byte temp = Value;

            switch (temp)
            {
                case 0:
                    family = Sensor_Family.RTD;
                    break;
                case 1:
                    family = Sensor_Family.NTC_PTC;
                    break;
                case 2:
                    family = Sensor_Family.THERMOCOUPLE;
                    break;
                case 3:
                    family = Sensor_Family.NI;
                    break;
                case 4:
                    family = Sensor_Family.LINEAR;
                    break;
                case 5:
                    family = Sensor_Family.IRRADIANCE;
                    break;
                default:
                    family = Sensor_Family.NONE;
                    break;
            }

            return family;
        }

        /// <summary>
        /// Inverse of the byte overload. NONE and any unlisted value become 0xFF, which that
        /// overload maps back to NONE.
        /// </summary>
        private byte Define_Sensor_Family(Sensor_Family Value)
        {
            byte family = 0xFF;
            Sensor_Family temp = Value;

            switch (temp)
            {
                case Sensor_Family.RTD:
                    family = 0;
                    break;
                case Sensor_Family.NTC_PTC:
                    family = 1;
                    break;
                case Sensor_Family.THERMOCOUPLE:
                    family = 2;
                    break;
                case Sensor_Family.NI:
                    family = 3;
                    break;
                case Sensor_Family.LINEAR:
                    family = 4;
                    break;
                case Sensor_Family.IRRADIANCE:
                    family = 5;
                    break;
                default:
                    family = 0xFF;
                    break;
            }

            return family;
        }

        /// <summary>
        /// Inverse of Define_Sensor_Type(byte). NONE and any unlisted value become 0, which the
        /// byte overload also maps to NONE.
        /// </summary>
        private byte Define_Sensor_Type(Sensor_Types Value)
        {
            byte type = 0xFF;
            Sensor_Types temp = Value;

            switch (temp)
            {
                case Sensor_Types.NONE:
                    type = 0;
                    break;
                case Sensor_Types.THERMOCOUPLE_K:
                    type = 1;
                    break;
                case Sensor_Types.THERMOCOUPLE_J:
                    type = 2;
                    break;
                case Sensor_Types.THERMOCOUPLE_B:
                    type = 3;
                    break;
                case Sensor_Types.THERMOCOUPLE_E:
                    type = 4;
                    break;
                case Sensor_Types.THERMOCOUPLE_N:
                    type = 5;
                    break;
                case Sensor_Types.THERMOCOUPLE_R:
                    type = 6;
                    break;
                case Sensor_Types.THERMOCOUPLE_S:
                    type = 7;
                    break;
                case Sensor_Types.THERMOCOUPLE_T:
                    type = 8;
                    break;
                case Sensor_Types.PT100:
                    type = 10;
                    break;
                case Sensor_Types.PT500:
                    type = 11;
                    break;
                case Sensor_Types.PT1000:
                    type = 12;
                    break;
                case Sensor_Types.NI100:
                    type = 20;
                    break;
                case Sensor_Types.NI500:
                    type = 21;
                    break;
                case Sensor_Types.NI1000:
                    type = 22;
                    break;
                case Sensor_Types.PTC:
                    type = 30;
                    break;
                case Sensor_Types.NTC:
                    type = 31;
                    break;
                case Sensor_Types.LINEAR_MV:
                    type = 32;
                    break;
                case Sensor_Types.LINEAR_RESISTANCE:
                    type = 33;
                    break;
                case Sensor_Types.LINEAR_0_1V:
                    type = 34;
                    break;
                case Sensor_Types.IXSAVIO_MODEL_1:
                    type = 35;
                    break;
                default:
                    type = 0;
                    break;
            }

            return type;
        }


        /// <summary>
        /// Sends configuration to device
        /// </summary>
        /// <param name="Transmitter">Transmitter, containing all configuration parameters</param>
        /// <param name="mainGrid">Main grid.</param>
        /// <returns>Returns from application result</returns>
        public Func_Return Send_Configuration_to_Device(Transmitter_struct Transmitter, Grid mainGrid)
        {
            // The frame is Command_bytes[0] and [1] from SEND_CONFIG, a length byte equal to
            // NUM_BYTES_STRUCT_TRANS_UNIV, the block fields in the same order the decoder reads
            // them, a checksum closing the block, and a final frame checksum. With the current
            // constants, that is 3 + 128 + 1 = 132 bytes.
            Func_Return Return = Func_Return.NO_ERROR;

            try
            {
                // A GET_DEVICE_INFO exchange first confirms that a device answers. Its reply
                // contents are not used, and without a valid reply the method returns COMM_ERROR
                // without sending the configuration.
                command = Get_Command_Info(Command_Names.GET_DEVICE_INFO);
                byte[] Buffer = Send_Command_to_Device(command);

                if (Buffer[0] != 0)
                {
                    int index = 0;
                    index = NUM_BYTES_STRUCT_TRANS_UNIV; 


                    // Sized for the start, command and length bytes, the payload and the final
                    // frame checksum. cnt has to end exactly at Send.Length. Adding a field
                    // without changing the size constant makes a write run past the array, which
                    // ends in the catch.
                    byte[] Send = new byte[3 + index + 1];
                    int cnt = 0;

                    command = Get_Command_Info(Command_Names.SEND_CONFIG);
                    Send[cnt++] = command.Command_bytes[0];
                    Send[cnt++] = command.Command_bytes[1];
                    // Convert.ToByte accepts 0 to 255, so both payload sizes fit into the length
                    // byte.
                    Send[cnt++] = Convert.ToByte(index);

                    // BitConverter.GetBytes returns host byte order. On a little-endian host the
                    // low byte goes first, which matches the decoder's low-first reads.
                    byte[] tempBytes = BitConverter.GetBytes(Transmitter.Transmitter_Type);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];

                    // The text is cut to 16 characters and converted at one byte per character. A
                    // null String_ID, as returned by the decoder for an all-padding field, throws
                    // NullReferenceException here, which reaches the catch and returns EXCEPTION.
                    if (Transmitter.String_ID.Length >= 16)
                    {
                        tempBytes = ConvertString2ByteArray(Transmitter.String_ID.Substring(0, 16));
                    }
                    else
                    {
                        tempBytes = ConvertString2ByteArray(Transmitter.String_ID);
                    }
                    int i = 0;

                    for (i = 0; i < tempBytes.Length; i++)
                    {
                        Send[cnt++] = tempBytes[i];
                    }
                    // Positions left after the text are filled with 255, so the field always takes
                    // NUM_BYTES_DESCRIPTOR bytes. The decoder drops those 255 bytes again.
                    if (i < NUM_BYTES_DESCRIPTOR)
                    {
                        for (; i < NUM_BYTES_DESCRIPTOR; i++)
                        {
                            Send[cnt++] = 255;
                        }
                    }


                    tempBytes = BitConverter.GetBytes(Transmitter.MaximumSensorVal);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];

                    tempBytes = BitConverter.GetBytes(Transmitter.MinimumSensorVal);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];



                    Send[cnt++] = Transmitter.Current_Max;
                    Send[cnt++] = Transmitter.Current_Min;
                    Send[cnt++] = Transmitter.Current_Upper_Limit;
                    Send[cnt++] = Transmitter.Current_Lower_Limit;
                    Send[cnt++] = Transmitter.Current_DownScale_Error;
                    Send[cnt++] = Transmitter.Current_UpScale_Error;

                    tempBytes = BitConverter.GetBytes(Transmitter.Current_Out_Offset);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];



                    // Enum values become wire codes through the enum overloads.
                    Send[cnt++] = Define_Sensor_Family(Transmitter.Sensor_Family);
                    Send[cnt++] = Define_Sensor_Type(Transmitter.Sensor_Type);

                    // Cut to NUM_BYTES_SENSOR_MODEL characters and padded with 255 the same way. A
                    // null Sensor_Model throws here.
                    if (Transmitter.Sensor_Model.Length >= NUM_BYTES_SENSOR_MODEL)
                    {
                        tempBytes = ConvertString2ByteArray(Transmitter.Sensor_Model.Substring(0, NUM_BYTES_SENSOR_MODEL));
                    }
                    else
                    {
                        tempBytes = ConvertString2ByteArray((String)Transmitter.Sensor_Model);
                    }

                    i = 0;

                    for (i = 0; i < tempBytes.Length; i++)
                    {
                        Send[cnt++] = tempBytes[i];
                    }
                    if (i < NUM_BYTES_SENSOR_MODEL)
                    {
                        for (; i < NUM_BYTES_SENSOR_MODEL; i++)
                        {
                            Send[cnt++] = 255;
                        }
                    }
                    Send[cnt++] = Transmitter.Calibration;


                    // Each float is written as four bytes from BitConverter.GetBytes, in the order
                    // the decoder reads them back.
                    tempBytes = BitConverter.GetBytes(Transmitter.SensorSensivity);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];



                    tempBytes = BitConverter.GetBytes(Transmitter.TC_coef1);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    tempBytes = BitConverter.GetBytes(Transmitter.TC_coef2);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    tempBytes = BitConverter.GetBytes(Transmitter.TC_coef3);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    tempBytes = BitConverter.GetBytes(Transmitter.TC_coef4);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    tempBytes = BitConverter.GetBytes(Transmitter.NonLinear_coef1);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    tempBytes = BitConverter.GetBytes(Transmitter.NonLinear_coef2);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];

                    tempBytes = BitConverter.GetBytes(Transmitter.NonLinear_coef3);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];

                    tempBytes = BitConverter.GetBytes(Transmitter.NonLinear_coef4);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];

                    // The equation code is 4, 3 or 2 for INLT, INL or ITC, and 1 otherwise. The
                    // decoder maps 1 back to IXSAVIO_EQUATION_I.
                    if (Transmitter.equation == Equations.IXSAVIO_EQUATION_INLT)
                    {
                        Send[cnt++] = 4;
                    }
                    else if (Transmitter.equation == Equations.IXSAVIO_EQUATION_INL)
                    {
                        Send[cnt++] = 3;
                    }
                    else if (Transmitter.equation == Equations.IXSAVIO_EQUATION_ITC)
                    {
                        Send[cnt++] = 2;
                    }
                    else
                    {
                        Send[cnt++] = 1;
                    }

                    tempBytes = BitConverter.GetBytes(Transmitter.DAC_offset_calib);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    tempBytes = BitConverter.GetBytes(Transmitter.DAC_Gain_calib);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    tempBytes = BitConverter.GetBytes(Transmitter.Voltage_Reference);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    tempBytes = BitConverter.GetBytes(Transmitter.Resist_ref);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];

                    tempBytes = BitConverter.GetBytes(Transmitter.Temperature_Test_Prod);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];

                    // Four bytes in host order. On a little-endian host this matches the decoder's
                    // least-significant-first read.
                    tempBytes = BitConverter.GetBytes(Transmitter.Serial_Number);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    if (Transmitter.Serial_Number_IXSAVIO.Length >= NUM_BYTES_SN_IXSAVIO)
                    {
                        tempBytes = ConvertString2ByteArray(Transmitter.Serial_Number_IXSAVIO.Substring(0, NUM_BYTES_SN_IXSAVIO));
                    }
                    else
                    {
                        tempBytes = ConvertString2ByteArray((String)Transmitter.Serial_Number_IXSAVIO);
                    }

                    i = 0;
                    for (i = 0; i < tempBytes.Length; i++)
                    {
                        Send[cnt++] = tempBytes[i];
                    }
                    if (i < NUM_BYTES_SN_IXSAVIO)
                    {
                        for (; i < NUM_BYTES_SN_IXSAVIO; i++)
                        {
                            Send[cnt++] = 255;
                        }
                    }


                    // Version and date bytes end the block data. Transmitter.CHK_EEPROM is not
                    // written; its position gets the checksum computed below.
                    Send[cnt++] = Transmitter.Firmware_Version.Major;
                    Send[cnt++] = Transmitter.Firmware_Version.Midle;
                    Send[cnt++] = Transmitter.Firmware_Version.Minor;

                    Send[cnt++] = Transmitter.Hardware_Version.Major;
                    Send[cnt++] = Transmitter.Hardware_Version.Midle;
                    Send[cnt++] = Transmitter.Hardware_Version.Minor;

                    Send[cnt++] = Transmitter.Production_Date.Day;
                    Send[cnt++] = Transmitter.Production_Date.Month;
                    Send[cnt++] = Transmitter.Production_Date.Year;


                    // First checksum: a byte accumulator that wraps modulo 256 on each addition.
                    // It sums NUM_BYTES_STRUCT_TRANS_UNIV − 1 bytes starting at index 2, the
                    // length byte, and the result fills the last payload position.
                    byte tempcheck = 0;

                    for (i = 0; i < NUM_BYTES_STRUCT_TRANS_UNIV-1; i++)
                    {
                        tempcheck += Send[2 + i];
                    }
                    Send[cnt++] = tempcheck;

                    //CHECKSUM 2
                    tempcheck = 0;
                    // Second checksum: the sum modulo 256 of every byte before the last, the same
                    // rule Validate_Answer applies, so the finished frame would pass that check.
                    for (i = 0; i < Send.Length - 1; i++)
                    {
                        tempcheck += Send[i];
                    }
                    Send[cnt++] = tempcheck;

                    // Reuses the SEND_CONFIG timeout and retries read above, with the two-byte
                    // prefix replaced by the full frame.
                    command.Command_bytes = Send;
                    Buffer = Send_Command_to_Device(command);

                    // Success means only that the device answered with a frame that passes the
                    // checksum; its contents are not examined.
                    if (Buffer[0] != 0)
                    {
                        Return = Func_Return.NO_ERROR;
                    }
                    else
                    {
                        Return = Func_Return.COMM_ERROR;
                    }
                }
                else
                {
                    Return = Func_Return.COMM_ERROR;
                }
            }
            catch
            {
                // Any exception, for example from a null text field or a write past the end of the
                // array, shows the translated SEND_CONFIG message and returns EXCEPTION.
                System.Windows.Forms.MessageBox.Show(Get_Translation_Phrase("SEND_CONFIG"), "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                Return = Func_Return.EXCEPTION;
            }
            return Return;
        }

        /// <summary>
        /// Sends configuration to device
        /// </summary>
        /// <param name="Transmitter">Transmitter, containing all configuration parameters</param>
        /// <param name="mainGrid">Main grid.</param>
        /// <returns>Returns from application result</returns>
        public Func_Return Send_Configuration_to_Device(Transmitter_struct_v2 Transmitter, Grid mainGrid)
        {
            // Same steps as the v1 overload, except that the payload length is
            // NUM_BYTES_STRUCT_TRANS_UNIV_V2 and three extra TC coefficients are written, giving 3
            // + 140 + 1 = 144 bytes.
            Func_Return Return = Func_Return.NO_ERROR;

            try
            {
                command = Get_Command_Info(Command_Names.GET_DEVICE_INFO);
                byte[] Buffer = Send_Command_to_Device(command);

                if (Buffer[0] != 0)
                {
                    int index = 0;
                    index = NUM_BYTES_STRUCT_TRANS_UNIV_V2;


                    byte[] Send = new byte[3 + index + 1];
                    int cnt = 0;

                    command = Get_Command_Info(Command_Names.SEND_CONFIG);
                    Send[cnt++] = command.Command_bytes[0];
                    Send[cnt++] = command.Command_bytes[1];
                    Send[cnt++] = Convert.ToByte(index);

                    byte[] tempBytes = BitConverter.GetBytes(Transmitter.Transmitter_Type);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];

                    if (Transmitter.String_ID.Length >= 16)
                    {
                        tempBytes = ConvertString2ByteArray(Transmitter.String_ID.Substring(0, 16));
                    }
                    else
                    {
                        tempBytes = ConvertString2ByteArray(Transmitter.String_ID);
                    }
                    int i = 0;

                    for (i = 0; i < tempBytes.Length; i++)
                    {
                        Send[cnt++] = tempBytes[i];
                    }
                    if (i < NUM_BYTES_DESCRIPTOR)
                    {
                        for (; i < NUM_BYTES_DESCRIPTOR; i++)
                        {
                            Send[cnt++] = 255;
                        }
                    }


                    tempBytes = BitConverter.GetBytes(Transmitter.MaximumSensorVal);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];

                    tempBytes = BitConverter.GetBytes(Transmitter.MinimumSensorVal);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];



                    Send[cnt++] = Transmitter.Current_Max;
                    Send[cnt++] = Transmitter.Current_Min;
                    Send[cnt++] = Transmitter.Current_Upper_Limit;
                    Send[cnt++] = Transmitter.Current_Lower_Limit;
                    Send[cnt++] = Transmitter.Current_DownScale_Error;
                    Send[cnt++] = Transmitter.Current_UpScale_Error;

                    tempBytes = BitConverter.GetBytes(Transmitter.Current_Out_Offset);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];



                    Send[cnt++] = Define_Sensor_Family(Transmitter.Sensor_Family);
                    Send[cnt++] = Define_Sensor_Type(Transmitter.Sensor_Type);

                    if (Transmitter.Sensor_Model.Length >= NUM_BYTES_SENSOR_MODEL)
                    {
                        tempBytes = ConvertString2ByteArray(Transmitter.Sensor_Model.Substring(0, NUM_BYTES_SENSOR_MODEL));
                    }
                    else
                    {
                        tempBytes = ConvertString2ByteArray((String)Transmitter.Sensor_Model);
                    }

                    i = 0;

                    for (i = 0; i < tempBytes.Length; i++)
                    {
                        Send[cnt++] = tempBytes[i];
                    }
                    if (i < NUM_BYTES_SENSOR_MODEL)
                    {
                        for (; i < NUM_BYTES_SENSOR_MODEL; i++)
                        {
                            Send[cnt++] = 255;
                        }
                    }
                    Send[cnt++] = Transmitter.Calibration;


                    tempBytes = BitConverter.GetBytes(Transmitter.SensorSensivity);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];



                    tempBytes = BitConverter.GetBytes(Transmitter.TC_coef1);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    tempBytes = BitConverter.GetBytes(Transmitter.TC_coef2);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    tempBytes = BitConverter.GetBytes(Transmitter.TC_coef3);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    tempBytes = BitConverter.GetBytes(Transmitter.TC_coef4);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];

                    // TC_coef5 to TC_coef7 follow TC_coef4, matching the v2 decoder.
                    tempBytes = BitConverter.GetBytes(Transmitter.TC_coef5);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];

                    tempBytes = BitConverter.GetBytes(Transmitter.TC_coef6);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];

                    tempBytes = BitConverter.GetBytes(Transmitter.TC_coef7);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];



                    tempBytes = BitConverter.GetBytes(Transmitter.NonLinear_coef1);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    tempBytes = BitConverter.GetBytes(Transmitter.NonLinear_coef2);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];

                    tempBytes = BitConverter.GetBytes(Transmitter.NonLinear_coef3);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];

                    tempBytes = BitConverter.GetBytes(Transmitter.NonLinear_coef4);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];

                    if (Transmitter.equation == Equations.IXSAVIO_EQUATION_INLT)
                    {
                        Send[cnt++] = 4;
                    }
                    else if (Transmitter.equation == Equations.IXSAVIO_EQUATION_INL)
                    {
                        Send[cnt++] = 3;
                    }
                    else if (Transmitter.equation == Equations.IXSAVIO_EQUATION_ITC)
                    {
                        Send[cnt++] = 2;
                    }
                    else
                    {
                        Send[cnt++] = 1;
                    }

                    tempBytes = BitConverter.GetBytes(Transmitter.DAC_offset_calib);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    tempBytes = BitConverter.GetBytes(Transmitter.DAC_Gain_calib);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    tempBytes = BitConverter.GetBytes(Transmitter.Voltage_Reference);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    tempBytes = BitConverter.GetBytes(Transmitter.Resist_ref);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];

                    tempBytes = BitConverter.GetBytes(Transmitter.Temperature_Test_Prod);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];

                    tempBytes = BitConverter.GetBytes(Transmitter.Serial_Number);

                    Send[cnt++] = tempBytes[0];
                    Send[cnt++] = tempBytes[1];
                    Send[cnt++] = tempBytes[2];
                    Send[cnt++] = tempBytes[3];


                    if (Transmitter.Serial_Number_IXSAVIO.Length >= NUM_BYTES_SN_IXSAVIO)
                    {
                        tempBytes = ConvertString2ByteArray(Transmitter.Serial_Number_IXSAVIO.Substring(0, NUM_BYTES_SN_IXSAVIO));
                    }
                    else
                    {
                        tempBytes = ConvertString2ByteArray((String)Transmitter.Serial_Number_IXSAVIO);
                    }

                    i = 0;
                    for (i = 0; i < tempBytes.Length; i++)
                    {
                        Send[cnt++] = tempBytes[i];
                    }
                    if (i < NUM_BYTES_SN_IXSAVIO)
                    {
                        for (; i < NUM_BYTES_SN_IXSAVIO; i++)
                        {
                            Send[cnt++] = 255;
                        }
                    }


                    Send[cnt++] = Transmitter.Firmware_Version.Major;
                    Send[cnt++] = Transmitter.Firmware_Version.Midle;
                    Send[cnt++] = Transmitter.Firmware_Version.Minor;

                    Send[cnt++] = Transmitter.Hardware_Version.Major;
                    Send[cnt++] = Transmitter.Hardware_Version.Midle;
                    Send[cnt++] = Transmitter.Hardware_Version.Minor;

                    Send[cnt++] = Transmitter.Production_Date.Day;
                    Send[cnt++] = Transmitter.Production_Date.Month;
                    Send[cnt++] = Transmitter.Production_Date.Year;


                    byte tempcheck = 0;

                    // Same first checksum as in v1, over NUM_BYTES_STRUCT_TRANS_UNIV_V2 − 1 bytes
                    // starting at the length byte.
                    for (i = 0; i < NUM_BYTES_STRUCT_TRANS_UNIV_V2 - 1; i++)
                    {
                        tempcheck += Send[2 + i];
                    }
                    Send[cnt++] = tempcheck;

                    //CHECKSUM 2
                    tempcheck = 0;
                    for (i = 0; i < Send.Length - 1; i++)
                    {
                        tempcheck += Send[i];
                    }
                    Send[cnt++] = tempcheck;

                    command.Command_bytes = Send;
                    Buffer = Send_Command_to_Device(command);

                    if (Buffer[0] != 0)
                    {
                        Return = Func_Return.NO_ERROR;
                    }
                    else
                    {
                        Return = Func_Return.COMM_ERROR;
                    }
                }
                else
                {
                    Return = Func_Return.COMM_ERROR;
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(Get_Translation_Phrase("SEND_CONFIG"), "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                Return = Func_Return.EXCEPTION;
            }
            return Return;
        }





        /// <summary>
        /// Loads default settings in EEPROM and Saves in Flash.
        /// It also reloads settings to EEPROM.
        /// </summary>
        public Func_Return Load_default_settings()
        {
            // Sends LOAD_DEFAULT and returns NO_ERROR for any reply with a valid checksum,
            // COMM_ERROR when none arrives, and EXCEPTION if something throws. No configuration is
            // read back afterwards.
            Func_Return Result = Func_Return.NO_ERROR;
            try
            {
                command = Get_Command_Info(Command_Names.LOAD_DEFAULT);
                byte[] ConfigAts = Send_Command_to_Device(command);

                if (ConfigAts[0] != 0)
                {
                    Result = Func_Return.NO_ERROR;
                }
                else
                {
                    Result = Func_Return.COMM_ERROR;
                }
            }
            catch
            {
                Result = Func_Return.EXCEPTION;
            }

            return Result;
        }

        /// <summary>
        /// Saves configuration to XML file, so the transmitter can be configured offline, writing the same configuration on several tranmitters.
        /// </summary>
        /// <param name="Transmitter">Configuration structure</param>
        /// <param name="filePath">Path to XML file</param>
        /// <param name="DeviceModel">Device model</param>
        /// <returns>Returns Func_Return.FILE_SAVED in success</returns>
        public Func_Return Save_Configuration(Transmitter_struct Transmitter, String filePath, Device_Models DeviceModel)
        {
            // Writes only model, serial number text, sensor model, sensitivity, input limits,
            // current offset, equation and the coefficient floats. Current limits, calibration
            // floats, versions and dates are not written, so Open_Configuration leaves those
            // fields unchanged in the caller's struct.
            try
            {
                XmlDocument doc;
                doc = new XmlDocument();

                XmlNode nodeRoot;

                XmlNode node = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(node);
                nodeRoot = doc.CreateElement("ROOT");
                doc.AppendChild(nodeRoot);

                XmlNode node_model;
                node_model = doc.CreateElement("MODEL");
                // MODEL holds the Device_Models name. Open_Configuration rejects any file whose
                // MODEL text differs from the model it is given.
                node_model.InnerText = DeviceModel.ToString();
                nodeRoot.AppendChild(node_model);

                XmlNode node_serial_number;
                node_serial_number = doc.CreateElement("SERIAL_NUMBER");
                node_serial_number.InnerText = Transmitter.Serial_Number_IXSAVIO;
                nodeRoot.AppendChild(node_serial_number);


                XmlNode node_sensor_model;
                node_sensor_model = doc.CreateElement("SENSORMODEL");
                // Calling ToString() on a null Sensor_Model throws, and the catch reports it and
                // returns EXCEPTION.
                node_sensor_model.InnerText = Transmitter.Sensor_Model.ToString();
                nodeRoot.AppendChild(node_sensor_model);

                XmlNode node_sens;
                node_sens = doc.CreateElement("SENSITIVITY");
                // Numbers are written with ToString() in the current culture, and
                // Open_Configuration parses them with the current culture as well. A file written
                // where the decimal separator is a comma therefore reads correctly only where it
                // is also a comma.
                node_sens.InnerText = Transmitter.SensorSensivity.ToString();
                nodeRoot.AppendChild(node_sens);

                XmlNode node_in_max;
                node_in_max = doc.CreateElement("INPUT_MAX");
                node_in_max.InnerText = Transmitter.MaximumSensorVal.ToString();
                nodeRoot.AppendChild(node_in_max);

                XmlNode node_in_min;
                node_in_min = doc.CreateElement("INPUT_MIN");
                node_in_min.InnerText = Transmitter.MinimumSensorVal.ToString();
                nodeRoot.AppendChild(node_in_min);

                XmlNode node_out_offset;
                node_out_offset = doc.CreateElement("CURR_OFFSET");
                node_out_offset.InnerText = Transmitter.Current_Out_Offset.ToString();
                nodeRoot.AppendChild(node_out_offset);

                XmlNode node_equation;
                node_equation = doc.CreateElement("EQUATION");
                // The equation is saved by enum name, which Open_Configuration compares against
                // each known name.
                node_equation.InnerText = Transmitter.equation.ToString();
                nodeRoot.AppendChild(node_equation);

                XmlNode node_iln1;
                node_iln1 = doc.CreateElement("INL1");
                node_iln1.InnerText = Transmitter.NonLinear_coef1.ToString();
                nodeRoot.AppendChild(node_iln1);

                XmlNode node_iln2;
                node_iln2 = doc.CreateElement("INL2");
                node_iln2.InnerText = Transmitter.NonLinear_coef2.ToString();
                nodeRoot.AppendChild(node_iln2);

                XmlNode node_iln3;
                node_iln3 = doc.CreateElement("INL3");
                node_iln3.InnerText = Transmitter.NonLinear_coef3.ToString();
                nodeRoot.AppendChild(node_iln3);

                XmlNode node_iln4;
                node_iln4 = doc.CreateElement("INL4");
                node_iln4.InnerText = Transmitter.NonLinear_coef4.ToString();
                nodeRoot.AppendChild(node_iln4);

                // This overload writes only TC1 to TC4. The absence of TC5 is how
                // Open_Configuration recognizes a version 1 file.
                XmlNode node_tc1;
                node_tc1 = doc.CreateElement("TC1");
                node_tc1.InnerText = Transmitter.TC_coef1.ToString();
                nodeRoot.AppendChild(node_tc1);

                XmlNode node_tc2;
                node_tc2 = doc.CreateElement("TC2");
                node_tc2.InnerText = Transmitter.TC_coef2.ToString();
                nodeRoot.AppendChild(node_tc2);

                XmlNode node_tc3;
                node_tc3 = doc.CreateElement("TC3");
                node_tc3.InnerText = Transmitter.TC_coef3.ToString();
                nodeRoot.AppendChild(node_tc3);

                XmlNode node_tc4;
                node_tc4 = doc.CreateElement("TC4");
                node_tc4.InnerText = Transmitter.TC_coef4.ToString();
                nodeRoot.AppendChild(node_tc4);

                // Save overwrites any existing file at filePath.
                doc.Save(filePath);

                return Func_Return.FILE_SAVED;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString(), "Exception", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

                return Func_Return.EXCEPTION;
            }
        }

        /// <summary>
        /// Saves configuration to XML file, so the transmitter can be configured offline, writing the same configuration on several tranmitters.
        /// </summary>
        /// <param name="Transmitter">Configuration structure</param>
        /// <param name="filePath">Path to XML file</param>
        /// <param name="DeviceModel">Device model</param>
        /// <returns>Returns Func_Return.FILE_SAVED in success</returns>
        public Func_Return Save_Configuration(Transmitter_struct_v2 Transmitter, String filePath, Device_Models DeviceModel)
        {
            // Same as the v1 overload, plus TC5 to TC7, whose presence marks the file as version
            // 2.
            try
            {
                XmlDocument doc;
                doc = new XmlDocument();

                XmlNode nodeRoot;

                XmlNode node = doc.CreateXmlDeclaration("1.0", "UTF-16", null);
                doc.AppendChild(node);
                nodeRoot = doc.CreateElement("ROOT");
                doc.AppendChild(nodeRoot);

                XmlNode node_model;
                node_model = doc.CreateElement("MODEL");
                node_model.InnerText = DeviceModel.ToString();
                nodeRoot.AppendChild(node_model);

                XmlNode node_serial_number;
                node_serial_number = doc.CreateElement("SERIAL_NUMBER");
                node_serial_number.InnerText = Transmitter.Serial_Number_IXSAVIO;
                nodeRoot.AppendChild(node_serial_number);


                XmlNode node_sensor_model;
                node_sensor_model = doc.CreateElement("SENSORMODEL");
                node_sensor_model.InnerText = Transmitter.Sensor_Model.ToString();
                nodeRoot.AppendChild(node_sensor_model);

                XmlNode node_sens;
                node_sens = doc.CreateElement("SENSITIVITY");
                node_sens.InnerText = Transmitter.SensorSensivity.ToString();
                nodeRoot.AppendChild(node_sens);

                XmlNode node_in_max;
                node_in_max = doc.CreateElement("INPUT_MAX");
                node_in_max.InnerText = Transmitter.MaximumSensorVal.ToString();
                nodeRoot.AppendChild(node_in_max);

                XmlNode node_in_min;
                node_in_min = doc.CreateElement("INPUT_MIN");
                node_in_min.InnerText = Transmitter.MinimumSensorVal.ToString();
                nodeRoot.AppendChild(node_in_min);

                XmlNode node_out_offset;
                node_out_offset = doc.CreateElement("CURR_OFFSET");
                node_out_offset.InnerText = Transmitter.Current_Out_Offset.ToString();
                nodeRoot.AppendChild(node_out_offset);

                XmlNode node_equation;
                node_equation = doc.CreateElement("EQUATION");
                node_equation.InnerText = Transmitter.equation.ToString();
                nodeRoot.AppendChild(node_equation);

                XmlNode node_iln1;
                node_iln1 = doc.CreateElement("INL1");
                node_iln1.InnerText = Transmitter.NonLinear_coef1.ToString();
                nodeRoot.AppendChild(node_iln1);

                XmlNode node_iln2;
                node_iln2 = doc.CreateElement("INL2");
                node_iln2.InnerText = Transmitter.NonLinear_coef2.ToString();
                nodeRoot.AppendChild(node_iln2);

                XmlNode node_iln3;
                node_iln3 = doc.CreateElement("INL3");
                node_iln3.InnerText = Transmitter.NonLinear_coef3.ToString();
                nodeRoot.AppendChild(node_iln3);

                XmlNode node_iln4;
                node_iln4 = doc.CreateElement("INL4");
                node_iln4.InnerText = Transmitter.NonLinear_coef4.ToString();
                nodeRoot.AppendChild(node_iln4);

                XmlNode node_tc1;
                node_tc1 = doc.CreateElement("TC1");
                node_tc1.InnerText = Transmitter.TC_coef1.ToString();
                nodeRoot.AppendChild(node_tc1);

                XmlNode node_tc2;
                node_tc2 = doc.CreateElement("TC2");
                node_tc2.InnerText = Transmitter.TC_coef2.ToString();
                nodeRoot.AppendChild(node_tc2);

                XmlNode node_tc3;
                node_tc3 = doc.CreateElement("TC3");
                node_tc3.InnerText = Transmitter.TC_coef3.ToString();
                nodeRoot.AppendChild(node_tc3);

                XmlNode node_tc4;
                node_tc4 = doc.CreateElement("TC4");
                node_tc4.InnerText = Transmitter.TC_coef4.ToString();
                nodeRoot.AppendChild(node_tc4);

                // The presence of TC5 is the marker that Open_Configuration uses to treat the file
                // as version 2.
                XmlNode node_tc5;
                node_tc5 = doc.CreateElement("TC5");
                node_tc5.InnerText = Transmitter.TC_coef5.ToString();
                nodeRoot.AppendChild(node_tc5);

                XmlNode node_tc6;
                node_tc6 = doc.CreateElement("TC6");
                node_tc6.InnerText = Transmitter.TC_coef6.ToString();
                nodeRoot.AppendChild(node_tc6);

                XmlNode node_tc7;
                node_tc7 = doc.CreateElement("TC7");
                node_tc7.InnerText = Transmitter.TC_coef7.ToString();
                nodeRoot.AppendChild(node_tc7);

                doc.Save(filePath);

                return Func_Return.FILE_SAVED;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString(), "Exception", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

                return Func_Return.EXCEPTION;
            }
        }

        //-----------------------------------------------
        //FUNCTION: Open_Configuration
        //-----------------------------------------------
        // Function opens an XML file with configurations
        // and transfers them to the Transmitter structure

        public Func_Return Open_Configuration(ref Transmitter_struct_v2 Transmitter, String filePath, Device_Models DeviceModel)
        {
            // Makes three passes over ROOT's children: check MODEL, detect the version from TC5,
            // then copy the recognized elements into Transmitter. Fields without an element in the
            // file keep the values the caller passed in by ref.
            try
            {
                Boolean file_valid = false;

                UInt16 version = 1;

                XmlDocument doc = new XmlDocument();
                doc.Load(filePath);

                XmlElement root = doc.DocumentElement;

                foreach (XmlNode node in root)
                {
                    // The file is accepted only when some MODEL element's text equals
                    // DeviceModel.ToString(). Otherwise MODEL_NOT_SUPPORTED is returned before
                    // Transmitter is changed.
                    if ((node.Name == "MODEL") && (node.InnerText == DeviceModel.ToString()))
                    {
                        file_valid = true;
                        break;
                    }
                }
                if (file_valid == false)
                {
                    return Func_Return.MODEL_NOT_SUPPORTED;
                }

                foreach (XmlNode node in root)
                {
                    // Any TC5 element marks a version 2 file, as written by the v2
                    // Save_Configuration.
                    if (node.Name == "TC5")
                    {
                        version = 2;
                        break;
                    }
                }

                foreach (XmlNode node in root)
                {
                    if (node.Name == "SERIAL_NUMBER")
                    {
                        Transmitter.Serial_Number_IXSAVIO = node.InnerText;
                    }
                    else if (node.Name == "SENSORMODEL")
                    {
                        Transmitter.Sensor_Model = node.InnerText;
                    }
                    else if (node.Name == "SENSITIVITY")
                    {
                        // Converted with the current culture. Unparsable text throws and returns
                        // EXCEPTION, but the elements copied earlier in this loop stay in
                        // Transmitter, because it is passed by ref.
                        Transmitter.SensorSensivity = (float)Convert.ToDouble(node.InnerText);
                    }
                    else if (node.Name == "INPUT_MAX")
                    {
                        // Convert.ToInt16 rejects values outside -32768 to 32767 by throwing,
                        // which ends in the catch.
                        Transmitter.MaximumSensorVal = Convert.ToInt16(node.InnerText);
                    }
                    else if (node.Name == "INPUT_MIN")
                    {
                        Transmitter.MinimumSensorVal = Convert.ToInt16(node.InnerText);
                    }
                    else if (node.Name == "CURR_OFFSET")
                    {
                        Transmitter.Current_Out_Offset = Convert.ToInt16(node.InnerText);
                    }
                    else if (node.Name == "EQUATION")
                    {
                        // Text that matches none of the four names leaves the previous equation in
                        // place.
                        if (node.InnerText == Equations.IXSAVIO_EQUATION_I.ToString())
                        {
                            Transmitter.equation = Equations.IXSAVIO_EQUATION_I;
                        }
                        else if (node.InnerText == Equations.IXSAVIO_EQUATION_INL.ToString())
                        {
                            Transmitter.equation = Equations.IXSAVIO_EQUATION_INL;
                        }
                        else if (node.InnerText == Equations.IXSAVIO_EQUATION_INLT.ToString())
                        {
                            Transmitter.equation = Equations.IXSAVIO_EQUATION_INLT;
                        }
                        else if (node.InnerText == Equations.IXSAVIO_EQUATION_ITC.ToString())
                        {
                            Transmitter.equation = Equations.IXSAVIO_EQUATION_ITC;
                        }
                    }
                    else if (node.Name == "INL1")
                    {
                        Transmitter.NonLinear_coef1 = (float)Convert.ToDouble(node.InnerText);
                    }
                    else if (node.Name == "INL2")
                    {
                        Transmitter.NonLinear_coef2 = (float)Convert.ToDouble(node.InnerText);
                    }
                    else if (node.Name == "INL3")
                    {
                        Transmitter.NonLinear_coef3 = (float)Convert.ToDouble(node.InnerText);
                    }
                    else if (node.Name == "INL4")
                    {
                        Transmitter.NonLinear_coef4 = (float)Convert.ToDouble(node.InnerText);
                    }
                    else if (node.Name == "TC1")
                    {
                        Transmitter.TC_coef1 = (float)Convert.ToDouble(node.InnerText);
                    }
                    else if (node.Name == "TC2")
                    {
                        Transmitter.TC_coef2 = (float)Convert.ToDouble(node.InnerText);
                    }
                    else if (node.Name == "TC3")
                    {
                        Transmitter.TC_coef3 = (float)Convert.ToDouble(node.InnerText);
                    }
                    else if (node.Name == "TC4")
                    {
                        Transmitter.TC_coef4 = (float)Convert.ToDouble(node.InnerText);
                    }
                    else if (node.Name == "TC5")
                    {
                        Transmitter.TC_coef5 = (float)Convert.ToDouble(node.InnerText);
                    }
                    else if (node.Name == "TC6")
                    {
                        Transmitter.TC_coef6 = (float)Convert.ToDouble(node.InnerText);
                    }
                    else if (node.Name == "TC7")
                    {
                        Transmitter.TC_coef7 = (float)Convert.ToDouble(node.InnerText);
                    }
                }

                // A version 1 file has no TC5 to TC7, so these are set to 0 instead of keeping
                // whatever the caller's struct held.
                if (version != 2)
                {
                    Transmitter.TC_coef5 = Transmitter.TC_coef6 = Transmitter.TC_coef7 = 0;
                }

                return Func_Return.FILE_OPENED;

            }
            catch (Exception ex)
            {
                // Shows the full exception text, including the stack trace, and returns EXCEPTION.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                return Func_Return.EXCEPTION;
            }
        }

        #endregion
    }

}
