/*
 * Talks to transmitter devices over a serial port and does related setup work. Get_Device_Info
 * reads a command from DB and passes it to Send_Command_to_Device, which sends it through
 * Serial_Port and polls message_received until a framed reply is complete. That buffer is filled
 * by the port's receive event. Validate_Answer then checks the reply's checksum and the fields are
 * decoded into a Device_Info_struct. FindDevice probes a list of ports by writing each port's
 * settings to the settings file before asking for device info. Hardware search, driver installer
 * launching and image loading sit alongside as independent helpers.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using System.Xml;
using System.Threading;
using HardwareSearch;

namespace Transmitter_Config
{
    public enum Command_Names
    {
        GET_DEVICE_INFO
    }

    /// <summary>
    /// Get_Device_Info assigns MSTRANS for model code 5, THP101 for code 9, and NONE for any other
    /// code.
    /// </summary>
    public enum Device_Models
    {
        NONE,
        MSTRANS,
        MBTRANS,
        THP101
    }

    /// <summary>
    /// Result codes shared by the search and driver methods; EXCEPTION means the exception message
    /// was passed back through the ref parameter instead.
    /// </summary>
    public enum FUNC_RET
    {
      SARC_NOT_FOUND,
      SARC_FOUND,
      TDU1218_FOUND,
      TDU1219_FOUND, 
      TDU_NOT_FOUND,
      EXCEPTION,
      FTDI_INSTALLED,
      FTDI_NOT_INSTALLED,
      MCP_INSTALLED,
      MCP_NOT_INSTALLED
    }
    

    /// <summary>
    /// Timeout is in milliseconds and is measured in 10 ms polling steps; Retries is the number of
    /// send attempts, so 0 sends nothing and yields the one-byte failure array.
    /// </summary>
    public struct Command_struct
    {
        public byte[] Command_bytes;
        public int Timeout;
        public Int32 Retries;
    }

    public struct Version_struct
    {
        public byte Major;
        public byte Midle;
        public byte Minor;
    }

    /// <summary>
    /// Model is the raw 16-bit code from the reply; Serial_Number is built from four reply bytes,
    /// so only its low 32 bits are ever set here.
    /// </summary>
    public struct Device_Info_struct
    {
        public ushort Model;
        public Device_Models Model_String;
        public UInt64 Serial_Number;
        public Version_struct Firmware_Version;
        public Version_struct Harware_Version;
    }

    class Functions
    {
        Command_struct command = new Command_struct();
        My_Serial_Port.My_Serial_Port_conf Serial_Port = new My_Serial_Port.My_Serial_Port_conf();
        Xml_DataBase DB = new Xml_DataBase();

	const int NUM_BYTES_START = 1;
	const int NUM_BYTES_PAYLOAD = 1;
	
	/// <summary>
	/// Shared between the receive event handler and the polling loop in Send_Command_to_Device; it
	/// is cleared before each send attempt.
	/// </summary>
	string message_received;

        string appPath;
        string FTDI_Drivers_exec = "CDM20824_Setup.exe";
        string MCP2200_Drivers_exec = "MCP2200DRIVER.bat";

        HardwareSearch.HardwareSearch Hardware = new HardwareSearch.HardwareSearch();
        HardwareSearch.HW_RET HardwareReturn;

        public Functions()
        {
            // Directory of the running executable, used to locate the Drivers folder for the
            // installers.
            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);

            // Subscribes so that every received chunk lands in message_received.
            Serial_Port.ReceivedMessage += new My_Serial_Port.My_Serial_Port_conf.ReceivedMessage_Serial(SerialPort_ReceivedMessage);
        }

        void SerialPort_ReceivedMessage(string message)
        {
            // Appended rather than assigned, since a reply may arrive in several chunks; the
            // polling loop decides when the frame is complete.
            message_received += message;
        }


        #region Configuration Functions

        /// <summary>
        /// Converts an array of bytes into a string
        /// </summary>
        /// <param name="array">Array of bytes to convert</param>
        /// <returns>String result</returns>
        private string Convert_ByteArray2String(byte[] array)
        {
            // Example: {0x3A, 0x05} becomes "3A;05", with no separator after the last byte.
            string str = "";
            for (int i = 0; i < array.Length; i++)
            {
                str += array[i].ToString("X2");
                if (i < (array.Length - 1))
                {
                    str += ";";
                }
            }

            return str;
        }

        
        /// <summary>
        /// Converts a string into an array of bytes
        /// </summary>
        /// <param name="str">String to convert into bytes</param>
        /// <returns>Array of bytes</returns>
        public byte[] ConvertString2ByteArray(String str)
        {
            // Each char becomes one byte; a char above 0xFF makes Convert.ToByte throw, the
            // message is shown, and the array is returned with the remaining bytes left at zero.
            byte[] bytes = new byte[str.Length];
            try
            {
                for (int i = 0; i < str.Length; i++)
                {
                    bytes[i] = Convert.ToByte(str[i]);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Converting Answer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return bytes;
        }


        /// <summary>
        /// Gets modem's info
        /// </summary>
        /// <returns>Device_Info_struct with all device info</returns>
        public Device_Info_struct Get_Device_Info()
        {
            Device_Info_struct Device_Info = new Device_Info_struct();
            // Serial port configs are loaded from DB before the command lookup.
            DB.Get_Serial_Port_Configs();
            try
            {
                command = DB.Get_Command_Info(Command_Names.GET_DEVICE_INFO);
                byte[] answer = Send_Command_to_Device(command);

                // A single zero byte is how Send_Command_to_Device reports failure, while a
                // complete reply starts with ':', so a nonzero first byte means a reply was
                // received.
                if (answer[0] != 0x00)
                {
                    // Payload starts at index 3, after the ':' at index 0, one byte at index 1 and
                    // the length byte at index 2. Example: bytes 0x00,0x05 at indexes 3 and 4 give
                    // Model 5, which maps to MSTRANS.
                    int i = 3;
                    try
                    {
                        Device_Info.Model = answer[i++];
                        Device_Info.Model <<= 8;
                        Device_Info.Model |= answer[i++];
                    }
                    catch
                    {
                        // A reply too short to hold the model bytes falls back to code 0, which
                        // maps to NONE.
                        Device_Info.Model = 0;
                    }

                    switch (Device_Info.Model)
                    {
                        case 5:
                            Device_Info.Model_String = Device_Models.MSTRANS;
                            break;
                        case 9:
                            Device_Info.Model_String = Device_Models.THP101;
                            break;
                        default:
                            Device_Info.Model_String = Device_Models.NONE;
                            break;
                    }

                    if (Device_Info.Model_String != Device_Models.NONE)
                    {
                        // Indexes 5 to 8 hold the serial number most significant byte first, 9 to
                        // 11 the firmware version and 12 to 14 the hardware version. A reply too
                        // short for these throws to the outer catch, which shows the message and
                        // returns the partly filled struct.
                        Device_Info.Serial_Number = answer[i++];
                        Device_Info.Serial_Number <<= 8;
                        Device_Info.Serial_Number |= answer[i++];
                        Device_Info.Serial_Number <<= 8;
                        Device_Info.Serial_Number |= answer[i++];
                        Device_Info.Serial_Number <<= 8;
                        Device_Info.Serial_Number |= answer[i++];

                        Device_Info.Firmware_Version.Major = answer[i++];
                        Device_Info.Firmware_Version.Midle = answer[i++];
                        Device_Info.Firmware_Version.Minor = answer[i++];

                        Device_Info.Harware_Version.Major = answer[i++];
                        Device_Info.Harware_Version.Midle = answer[i++];
                        Device_Info.Harware_Version.Minor = answer[i++];
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Getting Device Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return Device_Info;
        }


	/// <summary>
	/// Sends a command to the device
	/// </summary>
        /// <param name="cmd">Command_struct</param>
	/// <returns>bytes returned</returns>
	public byte[] Send_Command_to_Device(Command_struct cmd)
	{
		int rt = 0;
		int delay = 0;
		byte[] empty = new byte[1];
	    // Settings are reloaded from the file on every call, so the port settings written by
	    // setSerialPortSetting_SARC_TDU take effect here.
	    Serial_Port.Reload_Serial_Configs(Serial_Port.Read_Settings_File());
		Serial_Port.Open();

		int i = 0;
		// Waits about 10 ms in 1 ms steps for the port to open; otherwise the port is closed and
		// the failure array is returned.
		while(!Serial_Port.IsOpen())
		{
			System.Threading.Thread.Sleep(1);
			i++;
			if(i >= 10) 
			{
				Serial_Port.Close();
				return empty;
			}
		}

		for(; rt < cmd.Retries; rt++)
		{
			delay = 0;
			message_received = "";
			Serial_Port.SendMessage(cmd.Command_bytes, 0, cmd.Command_bytes.Length);
			// Polls until the buffer starts with ':', holds at least 3 chars, and its length
			// equals the value at index 2 plus 4 (start, second byte, length byte, checksum).
			// Example: a length byte of 0x0C needs 16 chars. A buffer that grows past the expected
			// length stays unmatched until the timeout.
			do
			{
				System.Threading.Thread.Sleep(10);
				delay++;
				// With Timeout 1000 the loop breaks once delay reaches 101, roughly 1010 ms after
				// sending.
				if ((delay*10) > cmd.Timeout)
				{
					break;
				}
				if (message_received.Length >= 2)
				{
					// A second char of 0xFE ends the exchange at once with the failure array,
					// without using the remaining retries.
					if (message_received[1] == 0xFE)
					{
						Serial_Port.Close();
						empty[0] = 0;
						return empty;
					}
				}
				
			}
			while(message_received.Length < 3 || message_received.Length != (message_received[2]+4) || message_received[0] != ':');

	
			// After a timeout the partial buffer is still converted, so it is the checksum check
			// that rejects it and moves on to the next retry.
			byte[] answer = ConvertString2ByteArray(message_received);
			
			
			if(Validate_Answer(answer))
			{
				Serial_Port.Close();
				return answer;
			}

			empty[0] = 0;

		}
		Serial_Port.Close();
		empty[0] = 0;		
		return empty;
	}


	/// <summary>
	/// Checks if the answer is valid
	/// </summary>
	public bool Validate_Answer(byte[] answer)
	{
		bool return_value;
		UInt16 checksum = 0;
		// Four bytes is the smallest frame: start, second byte, length byte and checksum.
		if(answer.Length >= 4)
		{
			return_value = true;
			UInt32 i = 0;
			
			// Sums every byte except the last modulo 256. Each running total is at most 0xFF plus
			// 0xFF, so one subtraction of 0x100 keeps it in range. Example: 0x3A, 0x01, 0x00 sum
			// to 0x3B, so the last byte must be 0x3B.
			for(; i < (answer.Length - 1); i++)
			{
				checksum += answer[i];

				if(checksum > 0xFF)
				{
					checksum -= 0x100;
				}
			}

			if(checksum != answer[i])
			{
				return_value = false;
			}
			else
			{
				return_value = true;
			}
		}
		else
		{
			return_value = false;
		}
		return return_value;
	}


        /// <summary>
        /// Reads the model stored in a configuration file
        /// </summary>
        /// <param name="filePath">Path of the configuration file</param>
        /// <returns>Model text, or null if not present</returns>
        public string GetModelFromConfiguration(string filePath)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            doc.Load(filePath);
            XmlNode root = doc.DocumentElement;

            // Only direct children of the root are examined, and the first MODEL element wins.
            foreach (XmlNode element in root)
            {
                if (element.Name == "MODEL")
                {
                    return element.InnerText;
                }
            }

            return null;
        }


        /// <summary>
        /// Get com port for DevBoard(TDU)
        /// </summary>
        /// <param name="COMPort">reference for List of ComPorts available</param>
        /// <returns>FUNC_RET state</returns>
        public FUNC_RET SearchTDU(ref string[] COMPort)
        {
            FUNC_RET FuncRet;
            FuncRet = FUNC_RET.TDU_NOT_FOUND;

            try
            {
                // The hardware search fills COMPort, and its result is mapped to a FUNC_RET value;
                // any other result stays TDU_NOT_FOUND.
                HardwareReturn = Hardware.GetTDU_serialPortName(ref COMPort);

                if (HardwareReturn == HW_RET.TDU1218) { FuncRet = FUNC_RET.TDU1218_FOUND; }
                else if (HardwareReturn == HW_RET.TDU1219) { FuncRet = FUNC_RET.TDU1219_FOUND; }
            }
            catch(Exception e)
            {
                if (COMPort == null)
                {
                    COMPort = new string[1];
                }

                // On an exception the first slot carries the message instead of a port name, so
                // callers must check for EXCEPTION before using the array as port names.
                COMPort[0] = e.Message;
                return FUNC_RET.EXCEPTION;
            }

		return FuncRet;

        }

        /// <summary>
        /// Search for SARC board
        /// </summary>
        /// <param name="COMPort">reference for List of ComPorts available</param>
        /// <returns>FUNC_RET state</returns>
        public FUNC_RET SearchSARC(ref string[] COMPort)
        {
            FUNC_RET FuncRet;
            FuncRet = FUNC_RET.SARC_NOT_FOUND;

            try
            {
                // Only HW_RET.SARC maps to SARC_FOUND; every other hardware result reports
                // SARC_NOT_FOUND.
                HardwareReturn = Hardware.GetSARC_serialPortName(ref COMPort);

                if (HardwareReturn == HW_RET.SARC) { FuncRet = FUNC_RET.SARC_FOUND; }
                

                return FuncRet;
            }
            catch (Exception e)
            {

                if (COMPort == null)
                {
                    COMPort = new string[1];
                }

                COMPort[0] = e.Message;
                return FUNC_RET.EXCEPTION;
            }
        }

        /// <summary>
        /// Check if exists driver for FTDI.
        /// If not exists, run driver installer
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <returns>Func_RET status</returns>
        public FUNC_RET FTDI_Drivers(ref string message)
        {
            try
            {
                // The installed state comes from the flag kept in DB. Once the installer process
                // exits, the flag is set to true without reading its exit code, so the installer
                // is launched only while the flag is false.
                Boolean status = DB.GetFTDIDriverState();

                if (!status)
                {
                    Process process = new Process();
                    process.StartInfo.FileName = appPath + "\\Drivers\\" + FTDI_Drivers_exec;
                    process.Start();
                    // Int32.MaxValue milliseconds is about 24.8 days, so the call blocks until the
                    // installer closes.
                    process.WaitForExit(Int32.MaxValue);

                    DB.SetFTDIDriverState(true);
                }
            }
            catch (Exception e)
            {
                message = e.Message;
                return FUNC_RET.EXCEPTION;
            }

            return FUNC_RET.FTDI_INSTALLED;
        }

        /// <summary>
        /// Check if exists driver for MICROCHIP.
        /// If not exists, run driver installer
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <returns>Func_RET status</returns>
        public FUNC_RET MICROCHIP_Drivers(ref string message)
        {
            try 
            {
                Boolean status = DB.GetMICROCHIPDriverState();

                if (!status)
                {
                    Process process = new Process();
                    // Runs the batch installer from the Drivers folder and waits with no time
                    // limit before recording the flag.
                    process.StartInfo.FileName = appPath + "\\Drivers\\" + MCP2200_Drivers_exec;
                    process.Start();
                    process.WaitForExit();

                    DB.SetMicrochipDriverState(true);
                }
                
            }
            catch (Exception e)
            {
                message = e.Message;
                return FUNC_RET.EXCEPTION;
            }

            return FUNC_RET.MCP_INSTALLED;
        }

        /// <summary>
        /// Find all devices in SerialPortsList
        /// </summary>
        /// <param name="SerialPortsList">List of serialPort available</param>
        /// <returns>hardware model in Device_Model format</returns>
        public Device_Models FindDevice(String[] SerialPortsList)
        {
            Device_Models device = Device_Models.NONE;
            Device_Info_struct device_info = new Device_Info_struct();

            try
            {
                // Each port in turn is written to the settings file and then queried. The first
                // port whose reply decodes to a known model ends the search. A null list, no match
                // or an exception gives NONE.
                if (SerialPortsList != null)
                {
                    for (int i = 0; i < SerialPortsList.Length; i++)
                    {
                        setSerialPortSetting_SARC_TDU(SerialPortsList[i]);
                        device_info = Get_Device_Info();
                        if (device_info.Model_String != Device_Models.NONE)
                        {
                            return device_info.Model_String;
                        }
                    }
                }
                
                return device;
            }
            catch
            {
                return device;
            }
        }


        /// <summary>
        /// Overwrites the saved settings with fixed values, keeping the other fields read from the
        /// file: 1200 baud, 8 data bits, no parity, 2 stop bits, no handshaking and 1000 ms
        /// timeouts. The port name is set to the given one before everything is written back and
        /// reloaded.
        /// </summary>
        private void setSerialPortSetting_SARC_TDU(String SerialPortName)
        {
            My_Serial_Port.My_Serial_Port_conf.Serial_Settings Serial_Port_Configs = Serial_Port.Read_Settings_File();
            Serial_Port_Configs.Baudrate = 1200;
            Serial_Port_Configs.ReadTimeout = 1000;
            Serial_Port_Configs.WriteTimeout = 1000;
            Serial_Port_Configs.Handshaking = "None";
            Serial_Port_Configs.RTS_Enable = "";
            Serial_Port_Configs.DTR_Enable = "";
            Serial_Port_Configs.DataMode = "Big Endian Unicode";
            Serial_Port_Configs.DataBits = 8;
            Serial_Port_Configs.Parity = "None";
            Serial_Port_Configs.StopBits = "2";
            Serial_Port_Configs.Name = SerialPortName;

            Serial_Port.Write_Settings_file(Serial_Port_Configs);
            Serial_Port.Reload_Serial_Configs(Serial_Port.Read_Settings_File());
        }

        #endregion


        #region Load image function


        public BitmapImage LoadImageFromFile(string imgPath )
        {
            // Image.FromFile keeps the file open until disposed. Copying the image as PNG into
            // memory lets it be disposed here and releases the file.
            System.Drawing.Image img = System.Drawing.Image.FromFile(imgPath);
            BitmapImage src = new BitmapImage();
            src.BeginInit();
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            img.Dispose();
            // The stream is rewound so the decoder reads from its start, and it is left open
            // because it remains the BitmapImage's source.
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            src.StreamSource = ms;
            src.EndInit();

            return src;
        }

        #endregion
    }
}
