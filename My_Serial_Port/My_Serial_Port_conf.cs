/*
 * Keeps one SerialPort, the XML file with its settings and a small WinForms form for editing them
 * together. The constructor builds the form, then Read_Settings_File loads the file (writing
 * defaults when it is absent) and Show_Settings fills the controls. Save parses the controls back,
 * writes the file and applies the values with Reload_Serial_Configs. Nothing applies the settings
 * to the port until Reload_Serial_Configs runs, so it must come before Open. Open starts a
 * background thread that polls the port and raises ReceivedMessage with each chunk of bytes, and
 * Close stops that thread before closing the port.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace My_Serial_Port
{
    /// <summary>
    /// The serial port shared by every device: its settings live in Serial_Settings.xml beside the executable.
    /// As a control it shows those settings for the user to change and save.
    /// </summary>
    public class My_Serial_Port_conf : UserControl
    {
        #region Declarations

        /// <summary>
        /// Parity, stop bits, handshake and the RTS/DTR flags are kept as the strings found in the
        /// file. They become SerialPort values only in Show_Settings and Reload_Serial_Configs, so
        /// a bad string fails there and not on reading.
        /// </summary>
        public struct Serial_Settings
        {
            public string Name;
            public int Baudrate;
            public string Parity;
            public int DataBits;
            public string StopBits;
            public string Handshaking;
            public string RTS_Enable;
            public string DTR_Enable;
            public string DataMode;
            public int ReadTimeout;
            public int WriteTimeout;
        }

        /// <summary>
        /// Received bytes, one char per byte (char value = byte value)
        /// </summary>
        public delegate void ReceivedMessage_Serial(string message);
        /// <summary>
        /// Raised on the reader thread, not on the UI thread, so a handler that touches controls
        /// must marshal to its own dispatcher.
        /// </summary>
        public event ReceivedMessage_Serial ReceivedMessage;

        private string Settings_File_path;
        private SerialPort Port = new SerialPort();
        private Thread Reader;
        /// <summary>
        /// Written by Open and Close and polled by the reader loop. It is volatile so the reader
        /// sees the change without a lock.
        /// </summary>
        private volatile bool Reading;

        private ComboBox cmb_Name = new ComboBox();
        private ComboBox cmb_Baudrate = new ComboBox();
        private ComboBox cmb_Parity = new ComboBox();
        private ComboBox cmb_DataBits = new ComboBox();
        private ComboBox cmb_StopBits = new ComboBox();
        private ComboBox cmb_Handshaking = new ComboBox();
        private NumericUpDown num_ReadTimeout = new NumericUpDown();
        private NumericUpDown num_WriteTimeout = new NumericUpDown();
        /// <summary>
        /// The last settings shown or saved. RTS_Enable, DTR_Enable and DataMode have no control on
        /// the form, so saving copies them from here unchanged.
        /// </summary>
        private Serial_Settings Shown_Settings;

        #endregion

        public My_Serial_Port_conf()
        {
            string appPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            Settings_File_path = appPath + "\\" + "Serial_Settings.xml";

            #region Settings form
            // The list is taken once, when the control is created, so a port plugged in later is
            // missing until the control is built again. The box still accepts a typed name.
            cmb_Name.Items.AddRange(SerialPort.GetPortNames());
            cmb_Baudrate.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            cmb_Parity.Items.AddRange(Enum.GetNames(typeof(Parity)));
            cmb_DataBits.Items.AddRange(new object[] { "7", "8" });
            cmb_StopBits.Items.AddRange(new object[] { "1", "1.5", "2" });
            cmb_Handshaking.Items.AddRange(Enum.GetNames(typeof(Handshake)));
            // NumericUpDown keeps its default minimum of 0, so both timeout boxes span 0 to 60000
            // ms.
            num_ReadTimeout.Maximum = num_WriteTimeout.Maximum = 60000;

            Control[] fields = { cmb_Name, cmb_Baudrate, cmb_Parity, cmb_DataBits, cmb_StopBits, cmb_Handshaking, num_ReadTimeout, num_WriteTimeout };
            string[] labels = { "Port", "Baud rate", "Parity", "Data bits", "Stop bits", "Handshake", "Read timeout (ms)", "Write timeout (ms)" };
            // Row i sits 30 px below row i-1. For example the Parity row (i = 2) puts its field at
            // y = 72 and its label at y = 75, 3 px lower so the text lines up with the box.
            for (int i = 0; i < fields.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(12, 15 + i * 30), AutoSize = true });
                fields[i].Location = new Point(140, 12 + i * 30);
                fields[i].Width = 130;
                Controls.Add(fields[i]);
            }

            // The Save button sits below the last row. With 8 fields it lands at y = 12 + 240 =
            // 252, and the control height becomes 90 + 240 = 330.
            Button btn_Save = new Button { Text = "Save", Location = new Point(195, 12 + fields.Length * 30), Width = 75 };
            btn_Save.Click += btn_Save_Click;
            Controls.Add(btn_Save);

            Width = 300;
            Height = 90 + fields.Length * 30;
            #endregion

            // Reading can create the file. A file that is not valid XML, or a numeric element that
            // does not parse, throws out of the constructor here.
            Show_Settings(Read_Settings_File());
        }

        #region Settings form

        private void Show_Settings(Serial_Settings settings)
        {
            Shown_Settings = settings;
            cmb_Name.Text = settings.Name;
            cmb_Baudrate.Text = settings.Baudrate.ToString();
            // The name goes through the enum so that a file value such as "even" shows as "Even"
            // and an empty one as "None". A name that is not a Parity value throws
            // ArgumentException.
            cmb_Parity.Text = ToParity(settings.Parity).ToString();
            cmb_DataBits.Text = settings.DataBits.ToString();
            cmb_StopBits.Text = settings.StopBits;
            cmb_Handshaking.Text = ToHandshake(settings.Handshaking).ToString();
            // The value is clamped to the box's range, because setting Value outside
            // Minimum..Maximum throws. For example -1 shows as 0 and 90000 shows as 60000, and a
            // later save writes the clamped value.
            num_ReadTimeout.Value = Math.Min(num_ReadTimeout.Maximum, Math.Max(0, settings.ReadTimeout));
            num_WriteTimeout.Value = Math.Min(num_WriteTimeout.Maximum, Math.Max(0, settings.WriteTimeout));
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            try
            {
                // Starting from the shown settings keeps the three values that have no control.
                Serial_Settings settings = Shown_Settings;
                settings.Name = cmb_Name.Text;
                // Free text typed into the box that is not a number throws FormatException. The
                // catch below reports it and nothing is written.
                settings.Baudrate = Convert.ToInt32(cmb_Baudrate.Text);
                settings.Parity = cmb_Parity.Text;
                settings.DataBits = Convert.ToInt32(cmb_DataBits.Text);
                settings.StopBits = cmb_StopBits.Text;
                settings.Handshaking = cmb_Handshaking.Text;
                settings.ReadTimeout = (int)num_ReadTimeout.Value;
                settings.WriteTimeout = (int)num_WriteTimeout.Value;

                // The file is written before the port is changed. A value the port refuses, such
                // as a new name while the port is open, is therefore already saved, and
                // Shown_Settings changes only when both steps succeed.
                Write_Settings_file(settings);
                Reload_Serial_Configs(settings);
                Shown_Settings = settings;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial port settings", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        #region Settings file

        /// <summary>
        /// Reads Serial_Settings.xml; creates it with the default settings when it is missing
        /// </summary>
        public Serial_Settings Read_Settings_File()
        {
            // These are the defaults: the first port listed, or "COM1" when none exist, 9600 8N1
            // with no handshake, empty RTS/DTR flags and 1000 ms timeouts.
            Serial_Settings settings = new Serial_Settings();
            string[] ports = SerialPort.GetPortNames();
            settings.Name = ports.Length > 0 ? ports[0] : "COM1";
            settings.Baudrate = 9600;
            settings.Parity = "None";
            settings.DataBits = 8;
            settings.StopBits = "1";
            settings.Handshaking = "None";
            settings.RTS_Enable = "";
            settings.DTR_Enable = "";
            settings.DataMode = "";
            settings.ReadTimeout = 1000;
            settings.WriteTimeout = 1000;

            if (!File.Exists(Settings_File_path))
            {
                Write_Settings_file(settings);
                return settings;
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(Settings_File_path);
            // Only direct children of the root are looked at. An unknown element is ignored, a
            // missing one keeps its default, and a repeated one takes its last value. An empty
            // numeric element makes Convert.ToInt32 throw FormatException.
            foreach (XmlNode node in doc.DocumentElement)
            {
                switch (node.Name)
                {
                    case "NAME": settings.Name = node.InnerText; break;
                    case "BAUDRATE": settings.Baudrate = Convert.ToInt32(node.InnerText); break;
                    case "PARITY": settings.Parity = node.InnerText; break;
                    case "DATABITS": settings.DataBits = Convert.ToInt32(node.InnerText); break;
                    case "STOPBITS": settings.StopBits = node.InnerText; break;
                    case "HANDSHAKING": settings.Handshaking = node.InnerText; break;
                    case "RTS_ENABLE": settings.RTS_Enable = node.InnerText; break;
                    case "DTR_ENABLE": settings.DTR_Enable = node.InnerText; break;
                    case "DATAMODE": settings.DataMode = node.InnerText; break;
                    case "READTIMEOUT": settings.ReadTimeout = Convert.ToInt32(node.InnerText); break;
                    case "WRITETIMEOUT": settings.WriteTimeout = Convert.ToInt32(node.InnerText); break;
                }
            }
            return settings;
        }

        /// <summary>
        /// Writes the settings to Serial_Settings.xml, each as a direct child of the root
        /// </summary>
        public void Write_Settings_file(Serial_Settings settings)
        {
            XmlDocument doc = new XmlDocument();
            // XmlDocument.Save to a path takes its encoding from this declaration, so the file is
            // written as UTF-16.
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-16", null));
            XmlNode root = doc.AppendChild(doc.CreateElement("ROOT"));

            string[,] fields =
            {
                { "NAME", settings.Name }, { "BAUDRATE", settings.Baudrate.ToString() }, { "PARITY", settings.Parity },
                { "DATABITS", settings.DataBits.ToString() }, { "STOPBITS", settings.StopBits }, { "HANDSHAKING", settings.Handshaking },
                { "RTS_ENABLE", settings.RTS_Enable }, { "DTR_ENABLE", settings.DTR_Enable }, { "DATAMODE", settings.DataMode },
                { "READTIMEOUT", settings.ReadTimeout.ToString() }, { "WRITETIMEOUT", settings.WriteTimeout.ToString() }
            };
            for (int i = 0; i < fields.GetLength(0); i++)
            {
                // A null string is written as an empty element, which reads back as "". For the
                // RTS/DTR flags that later means false.
                root.AppendChild(doc.CreateElement(fields[i, 0])).InnerText = fields[i, 1] ?? "";
            }
            doc.Save(Settings_File_path);
        }

        #endregion

        #region Serial port

        /// <summary>
        /// Applies the settings to the port (the callers apply them before Open)
        /// </summary>
        public void Reload_Serial_Configs(Serial_Settings settings)
        {
            // Setting PortName while the port is open throws InvalidOperationException, so the
            // port must be closed before this is called with a new name.
            Port.PortName = settings.Name;
            Port.BaudRate = settings.Baudrate;
            Port.Parity = ToParity(settings.Parity);
            Port.DataBits = settings.DataBits;
            // Only "2" and "1.5" are recognised. Any other text, including "1", "" or "one", gives
            // StopBits.One.
            Port.StopBits = settings.StopBits == "2" ? StopBits.Two : settings.StopBits == "1.5" ? StopBits.OnePointFive : StopBits.One;
            Port.Handshake = ToHandshake(settings.Handshaking);
            // ToBool accepts "True" in any case. "", "1" or "yes" give false.
            Port.RtsEnable = ToBool(settings.RTS_Enable);
            Port.DtrEnable = ToBool(settings.DTR_Enable);
            Port.ReadTimeout = settings.ReadTimeout;
            Port.WriteTimeout = settings.WriteTimeout;
        }

        /// <summary>
        /// Opens the port and starts the thread that raises ReceivedMessage; does nothing when the port cannot be opened (IsOpen() tells)
        /// </summary>
        public void Open()
        {
            // Returning when the port is already open keeps a second reader thread from being
            // started on the same port.
            if (Port.IsOpen) return;
            try
            {
                Port.Open();
            }
            catch (Exception)
            {
                return;
            }
            // The flag is set before the thread starts, so its loop does not see false and end at
            // once.
            Reading = true;
            // A background thread does not keep the process alive if Close is never called.
            Reader = new Thread(Read_Port) { IsBackground = true, Name = "Serial port reader" };
            Reader.Start();
        }

        public void Close()
        {
            // Once the flag is cleared, the reader ends within its 2 ms sleep or after the Read in
            // progress. That Read asks for no more than BytesToRead, so it returns promptly.
            Reading = false;
            // Join is skipped when Close runs on the reader thread itself, for example from a
            // ReceivedMessage handler, because a thread joining itself never returns.
            if (Reader != null && Reader != Thread.CurrentThread) Reader.Join();
            Reader = null;
            // The port is closed only after the reader has stopped, so the reader does not touch a
            // closed port.
            if (Port.IsOpen) Port.Close();
        }

        public bool IsOpen()
        {
            return Port.IsOpen;
        }

        public void ClearInBuffer()
        {
            if (Port.IsOpen) Port.DiscardInBuffer();
        }

        public void SendMessage(byte[] buffer, int offset, int count)
        {
            // SerialPort.Write throws InvalidOperationException when the port is not open, and
            // TimeoutException after WriteTimeout. The caller handles both.
            Port.Write(buffer, offset, count);
        }

        /// <summary>
        /// Reading thread: hands every byte received to ReceivedMessage (DataReceived is not raised on every platform)
        /// </summary>
        private void Read_Port()
        {
            // At most 256 bytes are handed over per event. A backlog of 300 bytes arrives as one
            // message of 256 followed by one of 44.
            byte[] buffer = new byte[256];
            while (Reading)
            {
                try
                {
                    if (Port.BytesToRead == 0)
                    {
                        // The port is polled every 2 ms instead of blocking, so the loop can see
                        // Reading go false.
                        Thread.Sleep(2);
                        continue;
                    }
                    int count = Port.Read(buffer, 0, Math.Min(buffer.Length, Port.BytesToRead));
                    char[] message = new char[count];
                    for (int i = 0; i < count; i++) message[i] = (char)buffer[i];
                    if (ReceivedMessage != null) ReceivedMessage(new string(message));
                }
                catch (Exception)
                {
                    // the port stops reporting open, so the next send fails and its caller reports it
                    try { Port.Close(); } catch (Exception) { }
                    // Reading stays true after this return. Close still works, because Join on a
                    // finished thread returns at once.
                    return;
                }
            }
        }

        private static Parity ToParity(string parity)
        {
            // Enum.Parse ignores case here and also takes numeric text. For example "even" and "2"
            // both give Parity.Even, while an unknown name throws ArgumentException.
            return string.IsNullOrEmpty(parity) ? Parity.None : (Parity)Enum.Parse(typeof(Parity), parity, true);
        }

        private static Handshake ToHandshake(string handshake)
        {
            // The rules match ToParity: "xonxoff" gives Handshake.XOnXOff, empty gives None, and
            // an unknown name throws ArgumentException.
            return string.IsNullOrEmpty(handshake) ? Handshake.None : (Handshake)Enum.Parse(typeof(Handshake), handshake, true);
        }

        private static bool ToBool(string value)
        {
            bool result;
            // Text that does not parse counts as false instead of throwing.
            return bool.TryParse(value, out result) && result;
        }

        #endregion
    }
}
