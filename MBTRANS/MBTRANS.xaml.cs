/*
 * Configures and monitors serial Modbus RTU transmitters through a WPF user control. It reads a
 * block of holding registers from a node, decodes them into form fields and a Transmitter_struct,
 * and writes the form back as one block starting at register 0. tmrModbus builds a list of nodes
 * to poll, and tmrNode reads one of them every 500 ms through read_Node_Modbus, which also appends
 * CSV rows for nodes being logged. The OFFSET_ constants fix the register layout, and the block
 * length grows from 60 to 64 or 70 words once the firmware version word has been read. Reads and
 * writes share one SerialPort and one Modbus master, which are rebuilt after a port selection
 * changes; each operation waits while the other's flag is set. Form values can also be saved to or
 * loaded from XML files, and printed to a PDF report, through the Functions helper.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Win32;
using System.Globalization;
using Modbus;
using Modbus.Device;
using Modbus.Data;
using Modbus.IO;
using System.Windows.Threading;
using Microsoft.Windows.Controls;



using ReportPDF;
namespace MBTRANS
{
    /// <summary>
    /// Interaction logic for MBTRANS.xaml
    /// </summary>
    public partial class MBTRANS : UserControl
    {
        #region Variables


        /// <summary>
        /// Configuration tied to XML files. OpenConfiguration fills it from disk, and
        /// Compile_Transmitter_Info fills it from the form before SaveFunction writes it out.
        /// Device readings go to Transmitter_conf_device instead, so loading a file does not change
        /// the firmware version used to size writes.
        /// </summary>
        private MBTRANSFunctions.Transmitter_struct Transmitter_conf = new MBTRANSFunctions.Transmitter_struct();
        /// <summary>
        /// Filled by every read_Node_Modbus call in this control. Its Firmware_Version decides how
        /// many words writeModbusNode sends and whether TCe to TCg are enabled, and createPDF
        /// builds its report from this copy.
        /// </summary>
        private MBTRANSFunctions.Transmitter_struct Transmitter_conf_device = new MBTRANSFunctions.Transmitter_struct();

        /// <summary>
        /// Port name, PC baud rate, PC parity, node index and refresh time as saved to or loaded
        /// from the XML file.
        /// </summary>
        private MBTRANSFunctions.Modbus_Serial_Conf modbus_conf = new MBTRANSFunctions.Modbus_Serial_Conf();
        /// <summary>
        /// Receives the node's own Modbus ID, baud rate text and parity number decoded from
        /// registers 42 to 45; createPDF reports these values.
        /// </summary>
        private MBTRANSFunctions.Modbus_Serial_Conf modbus_conf_device = new MBTRANSFunctions.Modbus_Serial_Conf();



        /// <summary>
        /// Word count of each register field. Each OFFSET_ below is the previous offset plus the
        /// previous count, so changing one count shifts every later field and changes the register
        /// map the device sees.
        /// </summary>
        const int NUM_WORDS_SERIAL_NUMBER = 8;
        const int NUM_WORDS_SENSOR_TYPE = 5;
        const int NUM_WORDS_MIN_IRRADIANCE = 1;
        const int NUM_WORDS_MAX_IRRADIANCE = 1;
        const int NUM_WORDS_AQUISITION_MODE = 1;
        const int NUM_WORDS_SENSITIVITY = 2;
        const int NUM_WORDS_TEMP_FORMAT = 1;
        const int NUM_WORDS_MILIVOLTS = 2;
        const int NUM_WORDS_IRRADIANCE = 2;
        const int NUM_WORDS_EXTERNAL_TEMP = 2;
        const int NUM_WORDS_PASSWORD = 1;

        const int NUM_WORDS_TCa = 2;
        const int NUM_WORDS_TCb = 2;
        const int NUM_WORDS_TCc = 2;
        const int NUM_WORDS_TCd = 2;
        const int NUM_WORDS_TCe = 2;
        const int NUM_WORDS_TCf = 2;
        const int NUM_WORDS_TCg = 2;

        const int NUM_WORDS_NL_k1 = 2;
        const int NUM_WORDS_NL_k2 = 2;
        const int NUM_WORDS_NL_k3 = 2;
        const int NUM_WORDS_NL_k4 = 2;

        const int NUM_WORDS_MB_ID = 1;
        const int NUM_WORDS_MB_BAUDRATE = 2;
        const int NUM_WORDS_MB_PARITY = 1;

        const int NUM_WORDS_VOLT_REF = 2;
        const int NUM_WORDS_RES_REF_1 = 2;
        const int NUM_WORDS_RES_REF_2 = 2;
        const int NUM_WORDS_RESISTANCE = 2;

        const int NUM_WORDS_RANDOM_KEY = 1;
        const int NUM_WORDS_DALNELOR_PASSWORD = 1;

        const int NUM_WORDS_FW_HW_VERSION = 3;
        const int NUM_WORDS_STATE = 1;

        const int NUM_WORDS_ADC_MILIVOLTS = 2;
        const int NUM_WORDS_ADC_RESISTANCE = 2;

        const int TEMP_CELSIUS = 1;
        const int TEMP_FAHRENTHEIT = 2;
        const int TEMP_KELVIN = 3;


        /// <summary>
        /// Resulting offsets: serial number 0, sensor type 8, minimum irradiance 13, maximum 14,
        /// acquisition mode 15, sensitivity 16, temperature format 18, millivolts 19, irradiance
        /// 21, external temperature 23, password 25, TCa to TCd 26/28/30/32, NL_k1 to k4
        /// 34/36/38/40, Modbus ID 42, baud 43, parity 45, voltage reference 46, resistance
        /// references 48 and 50, resistance 52, random key 54, second password 55, versions 56,
        /// state 59, ADC millivolts 60, ADC resistance 62.
        /// </summary>
        const int OFFSET_SERIAL_NUMBER = 0;
        const int OFFSET_SENSOR_TYPE = (OFFSET_SERIAL_NUMBER + NUM_WORDS_SERIAL_NUMBER);
        const int OFFSET_MIN_IRRADIANCE = (OFFSET_SENSOR_TYPE + NUM_WORDS_SENSOR_TYPE);
        const int OFFSET_MAX_IRRADIANCE = (OFFSET_MIN_IRRADIANCE + NUM_WORDS_MIN_IRRADIANCE);
        const int OFFSET_AQUISITION_MODE = (OFFSET_MAX_IRRADIANCE + NUM_WORDS_MAX_IRRADIANCE);
        const int OFFSET_SENSITIVITY = (OFFSET_AQUISITION_MODE + NUM_WORDS_AQUISITION_MODE);
        const int OFFSET_TEMP_FORMAT = (OFFSET_SENSITIVITY + NUM_WORDS_SENSITIVITY);
        const int OFFSET_MILIVOLTS = (OFFSET_TEMP_FORMAT + NUM_WORDS_TEMP_FORMAT);
        const int OFFSET_IRRADIANCE = (OFFSET_MILIVOLTS + NUM_WORDS_MILIVOLTS);
        const int OFFSET_EXTERNAL_TEMP = (OFFSET_IRRADIANCE + NUM_WORDS_IRRADIANCE);
        const int OFFSET_PASSWORD = (OFFSET_EXTERNAL_TEMP + NUM_WORDS_EXTERNAL_TEMP);

        const int OFFSET_TCa = (OFFSET_PASSWORD + NUM_WORDS_PASSWORD);
        const int OFFSET_TCb = (OFFSET_TCa + NUM_WORDS_TCa);
        const int OFFSET_TCc = (OFFSET_TCb + NUM_WORDS_TCb);
        const int OFFSET_TCd = (OFFSET_TCc + NUM_WORDS_TCc);

        const int OFFSET_NL_k1 = (OFFSET_TCd + NUM_WORDS_TCd);
        const int OFFSET_NL_k2 = (OFFSET_NL_k1 + NUM_WORDS_NL_k1);
        const int OFFSET_NL_k3 = (OFFSET_NL_k2 + NUM_WORDS_NL_k2);
        const int OFFSET_NL_k4 = (OFFSET_NL_k3 + NUM_WORDS_NL_k3);

        const int OFFSET_MB_ID = (OFFSET_NL_k4 + NUM_WORDS_NL_k4);
        const int OFFSET_MB_BAUDRATE = (OFFSET_MB_ID + NUM_WORDS_MB_ID);
        const int OFFSET_MB_PARITY = (OFFSET_MB_BAUDRATE + NUM_WORDS_MB_BAUDRATE);

        const int OFFSET_VOLT_REF = (OFFSET_MB_PARITY + NUM_WORDS_MB_PARITY);
        const int OFFSET_RES_REF_1 = (OFFSET_VOLT_REF + NUM_WORDS_VOLT_REF);
        const int OFFSET_RES_REF_2 = (OFFSET_RES_REF_1 + NUM_WORDS_RES_REF_1);
        const int OFFSET_RESISTANCE = (OFFSET_RES_REF_2 + NUM_WORDS_RES_REF_2);

        const int OFFSET_RANDOM_KEY = (OFFSET_RESISTANCE + NUM_WORDS_RESISTANCE);
        const int OFFSET_DALNELOR_PASSWORD = (OFFSET_RANDOM_KEY + NUM_WORDS_RANDOM_KEY);

        const int OFFSET_FW_HW_VERSION = (OFFSET_DALNELOR_PASSWORD + NUM_WORDS_DALNELOR_PASSWORD);
        const int OFFSET_STATE = (OFFSET_FW_HW_VERSION + NUM_WORDS_FW_HW_VERSION);

        const int OFFSET_ADC_MILIVOLTS = (OFFSET_STATE + NUM_WORDS_STATE);
        const int OFFSET_ADC_RESISTANCE = (OFFSET_ADC_MILIVOLTS + NUM_WORDS_ADC_MILIVOLTS);

        /// <summary>
        /// TCe to TCg are placed after the ADC words, at 64, 66 and 68. The first 64 words
        /// therefore keep the same layout across firmware versions, and TCg ends at word 70, the
        /// v200 block length.
        /// </summary>
        const int OFFSET_TCe = (OFFSET_ADC_RESISTANCE + NUM_WORDS_ADC_RESISTANCE);
        const int OFFSET_TCf = (OFFSET_TCe + NUM_WORDS_TCe);
        const int OFFSET_TCg = (OFFSET_TCf + NUM_WORDS_TCf);

        /// <summary>
        /// Values of the state word (register 59) that UserInterfaceAccordingState compares against
        /// to unlock or reveal fields.
        /// </summary>
        const ushort STATE_NORMAL_OPERATION = 1;
        const ushort STATE_CONFIGURATION = 2;
        const ushort STATE_CONFIGURATION_IXSAVIO = 3;
        const ushort STATE_CONFIGURATION_DALNELOR = 4;
        const ushort STATE_INIT_CALIB_VREF = 6;
        const ushort STATE_CALIBRATING_VREF = 7;
        const ushort STATE_CALIB_VREF_FINISH = 8;

        /// <summary>
        /// Fixed values that writeModbusNode and Load_DefaultSettings place in the password words
        /// 25 and 55.
        /// </summary>
        const ushort PASSWORD_IXSAVIO = 8355;
        const ushort PASSWORD_DALNELOR_LEVEL_1 = 5334;
        const ushort PASSWORD_DALNELOR_LEVEL_2 = 4897;
        const ushort PASSWORD_CAL_VREF_LEVEL_1 = 52340;
        const ushort PASSWORD_CAL_VREF_LEVEL_2 = 64258;
        const ushort PASSWORD_DALNELOR_DEF_SETTINGS_LEVEL_1 = 1516;
        const ushort PASSWORD_DALNELOR_DEF_SETTINGS_LEVEL_2 = 5659;

        /// <summary>
        /// Passed as the timeout, in milliseconds, to every Modbus read and write in this control.
        /// </summary>
        const int MODBUS_TIMEOUT_MS = 450;

        /// <summary>
        /// Gap between node reads within one polling round. It is also the blink period of the
        /// logging button and the minimum refresh time.
        /// </summary>
        const int NODE_TIME_TICK = 500;
        /// <summary>
        /// Block lengths by firmware: 60 covers registers 0 to 59 (up to the state word), 64 adds
        /// the two ADC values, and 70 adds TCe to TCg.
        /// </summary>
        const int NUM_WORDS_PER_NODE_v100 = (60);
        const int NUM_WORDS_PER_NODE_v110 = (64);
        const int NUM_WORDS_PER_NODE_v200 = (70);
        const int NUM_WORDS_TO_WRITE = 66;

        /// <summary>
        /// Highest node address selectable outside configuration mode.
        /// </summary>
        const int NUM_MAX_NODES = 100;
        /// <summary>
        /// Current block length for reads, also reassigned before each write. It starts at the
        /// 60-word layout. read_Node_Modbus raises it once it reads a 1.1/1.2 or 2.x firmware, and
        /// it drops back to 60 on disconnect or on an unclassified read error.
        /// </summary>
        ushort Num_words_PerNode = (NUM_WORDS_PER_NODE_v100);
        /// <summary>
        /// Last block read from a node. ReadHoldingRegisters replaces the array through the ref
        /// parameter, so its length follows the most recent successful read.
        /// </summary>
        ushort[] registers;
        /// <summary>
        /// Per-address logging flag and CSV path, indexed by node address.
        /// </summary>
        bool[] bLoggingData;
        string[] strFileLoggingData;
        /// <summary>
        /// Addresses visited in the current polling round; tmrModbus_Tick rebuilds it every round.
        /// </summary>
        byte[] nodes2Read;
        /// <summary>
        /// Windows Forms timers raise Tick on the thread that runs the message loop they were
        /// started on, so these handlers can update the WPF controls directly.
        /// </summary>
        private System.Windows.Forms.Timer tmrModbus;
        private System.Windows.Forms.Timer tmrNode;
        private System.Windows.Forms.Timer tmrLogButtonContent;

        /// <summary>
        /// Text that alternates with an empty string while a node is logged. Set_Strings2User
        /// replaces it with the translated LOGGING phrase.
        /// </summary>
        string strBtnLogData_backup = "Data Logging...";


        /// <summary>
        /// Each is set around a read or a write. The other operation spins in a loop while its
        /// counterpart's flag is set.
        /// </summary>
        bool bReadingRegisters;
        bool bWritingRegisters;

        bool btnStartMouseDown;
        bool btnWriteMouseDown;
        bool btnLoggingMouseDown;
        /// <summary>
        /// True from a connect click until a disconnect. It decides whether a write pauses and
        /// restarts polling, and which connect icon is drawn.
        /// </summary>
        bool bConnectionActive;
        bool bSetInitialValues;

        /// <summary>
        /// Port settings saved when configuration mode is switched on and put back when it is
        /// switched off.
        /// </summary>
        string parity_backup;
        string baudrate_backup;
        int address_backup;
        int refresh_time_backup;

        /// <summary>
        /// Port settings forced while configuration mode is on; the node is then addressed as 101.
        /// </summary>
        const string BAUDRATE_CONFIG = "9600";
        const string PARITY_CONFIG = "None";
        const int ADDRESS_NODE_CONFIG = 101;
        const int REFRESH_TIME_CONFIG = 500;

        /// <summary>
        /// Raw 32-bit ADC readings, each built from two words with the high word first. The
        /// reference calibration label handlers divide by them.
        /// </summary>
        uint ADC_milvolts;
        uint ADC_Resistance;

        /// <summary>
        /// The mode about to be written, and the last mode read from or written to the node.
        /// Comparing them decides whether the mode-2 confirmation appears.
        /// </summary>
        int newAquisitionMode;
        int actualAquisitionMode;
        /// <summary>
        /// Raised with the displayed file name whenever txtFileName changes, including the asterisk
        /// form used for unsaved changes.
        /// </summary>
        public event FileOpened_Handler FileNameChanged;
        public delegate void FileOpened_Handler(string FileName);


        /// <summary>
        /// Raised by the Value_Changed handlers. The constructor subscribes MBTRANS_ConfigChanged,
        /// which marks an open file as unsaved.
        /// </summary>
        private event ConfigChangedHandler ConfigChanged;//Evento para quendo Ha alteração na arvore
        private delegate void ConfigChangedHandler();


        double imgWriteWidth;
        double imgWriteHeight;
        double imgConnectHeight;
        double imgConnectWidth;
        double imgLoggingWidth;
        double imgLoggingHeight;
        double imgLogSaveWidth;
        double imgLogSaveHeight;

        /// <summary>
        /// Length of nodes2Read, and the index of the next entry tmrNode_Tick will read.
        /// </summary>
        byte Nodes2ReadCounter;
        byte NodesReaded;

        /// <summary>
        /// UI-culture decimal separator, substituted for the millisecond dot in the CSV timestamps.
        /// </summary>
        string decimalSeparator;

        Image imgBtnStart = new System.Windows.Controls.Image();
        public MBTRANSFunctions Functions = new MBTRANSFunctions();
        string appPath;
        /// <summary>
        /// Cycles from 0 to 4 and appends that many dots to the success status, so successive reads
        /// show a changing dot trail.
        /// </summary>
        int intPointsCounter;

        string ProdutcsPath = "/images/Products/";
        string IconsPath = "/images/Icons/";

        string disconnectedFramedIcon = "disconnectedFramed.png";
        string connectedframedIcon = "connectedframed.png";
        string writeFramedIcon = "writeFramed.png";
        string loggingFramedIcon = "loggerFramed.png";
        string logSaveIcon = "logSave.png";

        string txtTemp;

        string[] nodeModels;
        /// <summary>
        /// FileOpen means a file path is bound to the form. FileOpen true with FileSaved false is
        /// the only combination allConfigsSaved reports as unsaved.
        /// </summary>
        bool FileOpen;
        bool FileSaved;
        string FileName;
        string FilePath;
        /// <summary>
        /// Passed to the file load and save helpers, and used as the file name stem of the report
        /// images in createPDF.
        /// </summary>
        Device_Models WorkingModel;

        string ReportLayoutPath = "/images/PDF/Layouts/";
        string ReportProdutcsPath = "/images/PDF/Products/";
        string LayoutName = "Layout_";

        public bool AdvancedOptions;

        /// <summary>
        /// Shared by reads and writes. Each is recreated when null or after Port_config_change has
        /// been set.
        /// </summary>
        private IModbusSerialMaster master;
        private SerialPort port_modbus;
        /// <summary>
        /// Set by a combo selection change. It tells the next read or write to create a new
        /// SerialPort and a new Modbus master.
        /// </summary>
        private bool Port_config_change;


        Thickness imgWrite_Margin_backup = new Thickness(0, 0, 0, 0);
        Thickness imgLogging_Margin_backup = new Thickness(0, 0, 0, 0);
        Thickness imgSavingData_Margin_backup = new Thickness(0, 0, 0, 0);
        Thickness imgWrite_Margin_DALNELOR = new Thickness(281, 0, 0, 0);
        Thickness imgLogging_Margin_DALNELOR = new Thickness(311, 0, 0, 0);
        Thickness imgSavingData_Margin_DALNELOR = new Thickness(9, 0, 0, 0);

        /// <summary>
        /// Compact button size and placement that UserInterfaceAccordingState applies when the
        /// reference fields are shown (states 4, 6, 7 and 8).
        /// </summary>
        Thickness btnWriteModbus_Margin_DALNELOR = new Thickness(68, 0, 0, 0);
        int btnWriteModbus_DALNELOR_Height = 18;
        int btnWriteModbus_DALNELOR_Width = 67;

        Thickness btnLogData_Margin_DALNELOR = new Thickness(137, 0, 0, 0);
        int btnLogData_DALNELOR_Height = 18;
        int btnLogData_DALNELOR_Width = 94;

        /// <summary>
        /// Default button size and placement, applied in every other state.
        /// </summary>
        Thickness btnWriteModbus_Margin_IXSAVIO = new Thickness(68, 0, 0, 15);
        int btnWriteModbus_IXSAVIO_Height = 22;
        int btnWriteModbus_IXSAVIO_Width = 67;

        Thickness btnLogData_Margin_IXSAVIO = new Thickness(138, 0, 0, 15);
        int btnLogData_IXSAVIO_Height = 22;
        int btnLogData_IXSAVIO_Width = 92;

        #endregion

        #region Initializations
        /// <summary>
        /// Builds the timers, buffers and control contents. appPath is set before the first icon is
        /// loaded because every image path is built from it.
        /// </summary>
        public MBTRANS()
        {
            InitializeComponent();
            System.Windows.Forms.Application.EnableVisualStyles();


            // Instantiates the timer
            tmrModbus = new System.Windows.Forms.Timer();
            // tmrModbus gets its interval when a connection starts; only the blink timer is given
            // an interval here.
            tmrModbus.Tick += new EventHandler(tmrModbus_Tick);

            tmrNode = new System.Windows.Forms.Timer();
            tmrNode.Tick += new EventHandler(tmrNode_Tick);

            tmrLogButtonContent = new System.Windows.Forms.Timer();
            tmrLogButtonContent.Tick += new EventHandler(tmrLogButtonContent_Tick);
            tmrLogButtonContent.Interval = NODE_TIME_TICK;
            tmrLogButtonContent.Enabled = false;

            strBtnLogData_backup = "Data Logging...";
            nodeModels = new string[2] { "", "MBTRANS" };
            FileOpen = false;
            FileSaved = true;
            FileName = "";
            WorkingModel = Device_Models.MBTRANS;

            // Sized for the 60-word layout; the first read replaces this array with one of the
            // length actually read.
            registers = new ushort[Num_words_PerNode];
            // NUM_MAX_NODES + 2 entries cover addresses 0 to 101, so the configuration address 101
            // is a valid index in read_Node_Modbus.
            bLoggingData = new bool[NUM_MAX_NODES + 2];
            strFileLoggingData = new string[NUM_MAX_NODES + 2];
            nodes2Read = new byte[NUM_MAX_NODES];
            intPointsCounter = 0;

            // Read once from the UI culture, while numeric CSV fields are formatted with
            // CurrentCulture.
            decimalSeparator = System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            // Directory of the running executable. Icons, report layouts and product images are
            // loaded relative to it.
            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            ConfigChanged += new ConfigChangedHandler(MBTRANS_ConfigChanged);
            this.Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + disconnectedFramedIcon, (int)imgConnect.Width, (int)imgConnect.Height);

            // Design-time size of the connect image, restored after the press effect shrinks it.
            imgConnectHeight = imgConnect.Height;
            imgConnectWidth = imgConnect.Width;


            PopulateModbusControls();
            PopulateGatewayControls();

            Set_Strings2User();

            // Starts the address and value fields in black, the colour Set_Font_Normal_Black uses
            // for valid fields.
            txtModbusAdd1.Foreground = txtModbusAdd2.Foreground = txtModbusAdd3.Foreground = txtModbusAdd4.Foreground = txtModbusAdd5.Foreground =
                txtModbusAdd6.Foreground = txtModbusAdd7.Foreground = txtModbusAdd8.Foreground = txtModbusAdd9.Foreground = txtModbusAdd10.Foreground =
                txtModbusAdd11.Foreground = txtModbusAdd12.Foreground = txtModbusAdd13.Foreground = txtModbusAdd14.Foreground = txtModbusAdd15.Foreground =
                 txtModbusAdd16.Foreground = txtModbusAdd17.Foreground = txtModbusAdd18.Foreground = txtModbusAdd19.Foreground = txtModbusAdd20.Foreground =
                txtModbusAdd21.Foreground = txtModbusAdd22.Foreground = txtModbusAdd23.Foreground = txtModbusAdd24.Foreground = txtModbusAdd25.Foreground =
                txtModbusAdd26.Foreground = txtModbusAdd27.Foreground = txtModbusAdd28.Foreground = txtModbusAdd29.Foreground = txtIrradMax.Foreground =
                txtTempFormat.Foreground = txtSensitivity.Foreground = txtIrradMin.Foreground = txtAquisitionMode.Foreground = txtSerialNumber.Foreground =
                txtSensorModel.Foreground = Brushes.Black;

            //InputType
            txtResistance.Visibility = txtResistanceRef2F.Visibility = txtResistanceRef_3F.Visibility = txtVoltageReference.Visibility = System.Windows.Visibility.Hidden;
            // The reference and resistance fields start hidden. UserInterfaceAccordingState
            // reveals them only in states 4, 6, 7 and 8.
            txtModbusAdd20.Visibility = txtModbusAdd21.Visibility = txtModbusAdd22.Visibility = txtModbusAdd26.Visibility = System.Windows.Visibility.Hidden;
            lblResistance.Visibility = lblResRef_2F.Visibility = lblResRef_3F.Visibility = lblVoltageRef.Visibility = System.Windows.Visibility.Hidden;
            btnWrite.Visibility = btnLogData.Visibility = System.Windows.Visibility.Visible;
            this.txtFileName.Visibility = System.Windows.Visibility.Hidden;
            this.txtFileName.TextChanged += new TextChangedEventHandler(txtFileName_TextChanged);

        }

        /// <summary>
        /// Blinks the logging button. Each 500 ms tick swaps its content between empty and
        /// strBtnLogData_backup.
        /// </summary>
        void tmrLogButtonContent_Tick(object sender, EventArgs e)
        {
            if ((string)btnLogData.Content != "")
            {
                btnLogData.Content = "";
            }
            else
            {
                btnLogData.Content = strBtnLogData_backup;
            }
        }

        /// <summary>
        /// Runs on every form edit. It appends an asterisk to the displayed name, and that change
        /// also raises FileNameChanged. Without an open file, edits are not tracked.
        /// </summary>
        void MBTRANS_ConfigChanged()
        {
            if (this.FileOpen)
            {
                this.FileSaved = false;
                this.txtFileName.Text = this.FileName + "*";
            }
        }

        /// <summary>
        /// Returns true when no file is open, because there is nothing unsaved to lose.
        /// </summary>
        public bool allConfigsSaved()
        {
            if (this.FileOpen == true && this.FileSaved == false)
                return false;

            return true;
        }


        /// <summary>
        /// Returns null when no file is bound.
        /// </summary>
        public string GetFileName()
        {
            if (this.FileOpen)
                return this.FileName;
            return null;
        }

        /// <summary>
        /// Forwards every change of the name box, so subscribers see both the plain name and the
        /// asterisk form.
        /// </summary>
        void txtFileName_TextChanged(object sender, TextChangedEventArgs e)
        {

            FileNameChanged(txtFileName.Text);


        }


        /// <summary>
        /// Metodo para leitura dos valores o Elementos da rede modbus Metodo de envio durante fazendo o refresh
        /// </summary>
        void tmrModbus_Tick(object sender, EventArgs e)
        {
            // Stopping and restarting with the current spinner value lets a new refresh time take
            // effect from this round. The next tick fires one full interval after this point.
            tmrModbus.Stop();

            tmrModbus.Interval = updownRefreshTime.Value.Value;
            tmrModbus.Start();

            // Normal mode polls every logged node plus the selected one. Configuration mode reads
            // only address 101, directly in this tick.
            if (chk_Config.IsChecked == false) //READ ALL NODES
            {
                // Two passes over addresses 0 to 100. The first counts the matches so nodes2Read
                // can be sized exactly; the second fills it in ascending order. Example: logging
                // nodes 3 and 7 with node 5 selected gives {3, 5, 7}, which tmrNode reads at 500,
                // 1000 and 1500 ms.
                Nodes2ReadCounter = 0;
                for (byte i = 0; i <= NUM_MAX_NODES; i++)
                {
                    if (bLoggingData[i] == true || i == upDownNodeIndex.Value.Value)
                        Nodes2ReadCounter++;
                }
                nodes2Read = new byte[Nodes2ReadCounter];
                Nodes2ReadCounter = 0;
                for (byte i = 0; i <= NUM_MAX_NODES; i++)
                {
                    if (bLoggingData[i] == true || i == upDownNodeIndex.Value.Value)
                    {
                        nodes2Read[Nodes2ReadCounter] = i;
                        Nodes2ReadCounter++;
                    }
                }
                // Spreads the reads NODE_TIME_TICK apart instead of running them all inside this
                // tick.
                tmrNode.Interval = NODE_TIME_TICK;
                tmrNode.Start();

            }
            else //READ ONLY CONFIGURATION NODE
            {

                // read_Node_Modbus accepts address 101 here because configuration mode sets the
                // node spinner to 101.
                read_Node_Modbus(ADDRESS_NODE_CONFIG, ref Transmitter_conf_device, ref modbus_conf_device);
            }
        }

        /// <summary>
        /// Reads one entry of nodes2Read per tick and restarts itself until the list is done.
        /// NodesReaded is wrapped to 0 first because tmrModbus_Tick may have rebuilt a shorter list
        /// since the last tick.
        /// </summary>
        void tmrNode_Tick(object sender, EventArgs e)
        {
            tmrNode.Stop();
            if (NodesReaded >= nodes2Read.Length)
                NodesReaded = 0;
            read_Node_Modbus(nodes2Read[NodesReaded], ref Transmitter_conf_device, ref modbus_conf_device);
            NodesReaded++;
            // After the last entry the index resets, so the next round starts from the first node
            // in the list.
            if (NodesReaded >= Nodes2ReadCounter)
            {
                NodesReaded = 0;
                tmrNode.Stop();
            }
            else
                tmrNode.Start();
        }

        /// <summary>
        /// Stops both polling timers and clears the transfer flags and the connection flag. The
        /// status label is left to the caller.
        /// </summary>
        void StopCommunication()
        {
            tmrModbus.Stop();
            tmrNode.Stop();
            bConnectionActive = false;
            bReadingRegisters = false;
            bWritingRegisters = false;
            this.Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + disconnectedFramedIcon, (int)imgConnect.Width, (int)imgConnect.Height);

        }

        #endregion

        #region Events Handler
        /// <summary>
        /// Swallows every key, so the refresh time changes only through the spinner buttons.
        /// </summary>
        private void updownRefreshTime_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true; //ignore the key
        }

        /// <summary>
        /// The next read fills the form from the newly selected node, because read_Node_Modbus
        /// updates fields only for the selected address or 101.
        /// </summary>
        private void upDownNodeIndex_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            byte nodeAddress = (byte)upDownNodeIndex.Value.Value;
            bSetInitialValues = true;
        }

        /// <summary>
        /// Redraws the connect icon for the current connection state; entering and leaving the
        /// image use the same check.
        /// </summary>
        private void imgConnect_MouseEnter(object sender, MouseEventArgs e)
        {
            if (bConnectionActive == true)
                this.Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + connectedframedIcon, (int)imgConnect.Width, (int)imgConnect.Height);
            else
                this.Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + disconnectedFramedIcon, (int)imgConnect.Width, (int)imgConnect.Height);
        }

        private void imgConnect_MouseLeave(object sender, MouseEventArgs e)
        {
            if (bConnectionActive == true)
                this.Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + connectedframedIcon, (int)imgConnect.Width, (int)imgConnect.Height);
            else
                this.Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + disconnectedFramedIcon, (int)imgConnect.Width, (int)imgConnect.Height);

            // If the mouse leaves while pressed, the pressed look is undone. btnStartMouseDown
            // stays set, so releasing over the image later still toggles the connection.
            if (btnStartMouseDown == true)
            {
                imgConnect.Height = imgConnectHeight;
                imgConnect.Width = imgConnectWidth;
                imgConnect.Opacity = 1;
            }
        }

        /// <summary>
        /// Press feedback: the image shrinks by 3 units and is dimmed. The connect action itself
        /// happens on MouseUp.
        /// </summary>
        private void imgConnect_MouseDown(object sender, MouseButtonEventArgs e)
        {
            btnStartMouseDown = true;
            imgConnect.Height = imgConnectHeight - 3;
            imgConnect.Width = imgConnectWidth - 3;
            imgConnect.Opacity = 0.7;
        }

        /// <summary>
        /// Toggles the connection only if the press started on this image. Focus moves to the port
        /// combo first.
        /// </summary>
        private void imgConnect_MouseUp(object sender, MouseButtonEventArgs e)
        {

            Keyboard.Focus(cmbPortName);

            if (btnStartMouseDown == true)
            {
                btnStartMouseDown = false;
                imgConnect.Height = imgConnectHeight;
                imgConnect.Width = imgConnectWidth;
                imgConnect.Opacity = 1;

                // Connecting only starts tmrModbus. No port is opened here; the first read opens
                // it through ModbusSerialRtuMasterReadRegisters.
                if (bConnectionActive == false)
                {
                    tmrModbus.Stop();
                    tmrModbus.Interval = updownRefreshTime.Value.Value;
                    tmrModbus.Start();
                    bConnectionActive = true;
                    this.lblStatus.Content = Functions.Get_Translation_Phrase("STATUS") + Functions.Get_Translation_Phrase("COMMUNICATIONON");
                    this.lblStatus.Foreground = Brushes.Green;
                    this.Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + "connectedFramed.png", (int)imgConnect.Width, (int)imgConnect.Height);
                    this.bSetInitialValues = true;
                }
                else
                {
                    EndCommunication2Slave();
                }
            }
        }

        /// <summary>
        /// Disconnects and resets the block length to 60, so the next connection detects the
        /// firmware again from a base-layout read. Logging flags stay set; only the blinking button
        /// text stops.
        /// </summary>
        private void EndCommunication2Slave()
        {
            bConnectionActive = false;
            StopCommunication();
            this.lblStatus.Content = Functions.Get_Translation_Phrase("STATUS") + Functions.Get_Translation_Phrase("COMMUNICATIONOFF");
            this.lblStatus.Foreground = Brushes.Black;
            Num_words_PerNode = NUM_WORDS_PER_NODE_v100;
            this.Functions.LoadImageFromFile2ImageControl(imgConnect, appPath + IconsPath + "disconnectedFramed.png", (int)imgConnect.Width, (int)imgConnect.Height);
            tmrLogButtonContent.Stop();
            tmrLogButtonContent.Enabled = false;
            btnLogData.Content = Functions.Get_Translation_Phrase("LOG_DATA");
        }

        /// <summary>
        /// Cancels a pending press when the image loses focus, so a later release does not toggle
        /// the connection.
        /// </summary>
        void imgConnect_LostFocus(object sender, RoutedEventArgs e)
        {
            btnStartMouseDown = false;
        }

        private void imgWrite_MouseEnter(object sender, MouseEventArgs e)
        {

        }

        private void imgLogging_MouseEnter(object sender, MouseEventArgs e)
        {

        }

        private void imgWrite_MouseLeave(object sender, MouseEventArgs e)
        {

        }

        private void imgLogging_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Writes on mouse release without checking the press flag.
        /// </summary>
        private void imgWrite_MouseUp(object sender, MouseButtonEventArgs e)
        {
            writeModbusNode();
        }

        /// <summary>
        /// Converts the form fields into registersToWrite and sends the block in one request
        /// starting at register 0. Fields are processed in register order. The first one that fails
        /// to parse turns its label red, shows a message and aborts before anything is sent. Words
        /// the form does not supply (live readings, versions, state, ADC values) stay 0 in the
        /// block. Polling pauses around the write and resumes afterwards only when connected.
        /// </summary>
        private unsafe void writeModbusNode()
        {


            btnWriteMouseDown = false;
            // Block length follows the firmware last read from the device: 70 words for 2.x, 64
            // for 1.1 and later 1.x versions, otherwise 60. Assigning the shared Num_words_PerNode
            // here also sets the length of the next read.
            if (Transmitter_conf_device.Firmware_Version.Major >= 2)
                Num_words_PerNode = NUM_WORDS_PER_NODE_v200;
            else if (Transmitter_conf_device.Firmware_Version.Major == 1 && Transmitter_conf_device.Firmware_Version.Midle >= 1)
                Num_words_PerNode = NUM_WORDS_PER_NODE_v110;
            else
                Num_words_PerNode = NUM_WORDS_PER_NODE_v100;
            ushort[] registersToWrite = new ushort[Num_words_PerNode];
            // new ushort() is 0, so the block starts at holding register 0 and each array index
            // equals its register address.
            ushort stateRegister = new ushort();
            string portName = cmbPortName.Text;
            bool TIMEOUT_ERROR = false;
            int baudrate = Convert.ToInt32(cmbBaudRate.SelectedItem.ToString());
            Parity parity;
            tmrModbus.Interval = updownRefreshTime.Value.Value;

            // Any parity text other than None or Odd is treated as Even.
            if (cmbParity.Text == Parity.None.ToString()) parity = Parity.None;
            else if (cmbParity.Text == Parity.Odd.ToString()) parity = Parity.Odd;
            else parity = Parity.Even;

            // Convert.ToByte throws above 255; the spinner's range keeps the value between 1 and
            // 101.
            byte nodeAddress = Convert.ToByte(upDownNodeIndex.Value);


            int value = 0;
            string strValue;
            string temp;
            ushort* tmpregisters;

            #region Serial Number
            value = 0;
            strValue = "";
            temp = "";
            try
            {
                // The serial number is packed two characters per word, high byte first, into words
                // 0 to 7. Text longer than 16 characters is cut, and shorter text is padded with
                // spaces. Example: "AB" puts 0x4142 in word 0 and 0x2020 in words 1 to 7.
                char[] tempBytes = new char[NUM_WORDS_SERIAL_NUMBER * 2];
                for (int i = 0; i < txtSerialNumber.Text.Length; i++)
                {
                    if (i < NUM_WORDS_SERIAL_NUMBER * 2)
                        tempBytes[i] = txtSerialNumber.Text[i];
                    else
                        break;
                }
                for (int i = 0; i < NUM_WORDS_SERIAL_NUMBER * 2; i++)
                {
                    // Unused slots still hold '\0' from array creation; they become spaces, so the
                    // device receives space padding rather than zero bytes.
                    if (tempBytes[i] == 0)
                        tempBytes[i] = ' ';
                }
                for (int i = 0; i < NUM_WORDS_SERIAL_NUMBER; i++)
                {
                    registersToWrite[i] = tempBytes[i * 2];
                    registersToWrite[i] <<= 8;
                    registersToWrite[i] |= tempBytes[(i * 2) + 1];
                }
                Set_Font_Normal_Black(lblSerialNumber);
            }
            catch
            {
                Set_Font_Bold_RED(lblSerialNumber);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            #endregion

            #region // Sensor Type
            value = 0;
            strValue = "";
            temp = "";
            try
            {
                // Same packing for the sensor model into words 8 to 12. The literal 10 equals
                // NUM_WORDS_SENSOR_TYPE * 2 characters.
                char[] tempBytes = new char[10];
                for (int i = 0; i < txtSensorModel.Text.Length; i++)
                {
                    if (i < 10)
                        tempBytes[i] = txtSensorModel.Text[i];
                    else
                        break;
                }
                for (int i = 0; i < 10; i++)
                {
                    if (tempBytes[i] == 0)
                        tempBytes[i] = ' ';
                }
                for (int i = 0; i < NUM_WORDS_SENSOR_TYPE; i++)
                {
                    registersToWrite[i + OFFSET_SENSOR_TYPE] = tempBytes[i * 2];
                    registersToWrite[i + OFFSET_SENSOR_TYPE] <<= 8;
                    registersToWrite[i + OFFSET_SENSOR_TYPE] |= tempBytes[(i * 2) + 1];
                }
                Set_Font_Normal_Black(lblSensorType);
            }
            catch
            {
                Set_Font_Bold_RED(lblSensorType);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            #endregion

            #region Minimum irradiance at node
            value = 0;
            strValue = "";
            temp = "";
            try
            {
                // Convert.ToUInt16 accepts 0 to 65535. An empty, non-numeric or out-of-range entry
                // throws, the label turns red and the write ends.
                value = Convert.ToUInt16(txtIrradMin.Text);
                registersToWrite[OFFSET_MIN_IRRADIANCE] = (ushort)(value);
                Set_Font_Normal_Black(lblIrradianceMin);
            }
            catch
            {
                Set_Font_Bold_RED(lblIrradianceMin);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            #endregion

            #region Maximum Irradiance at node
            value = 0;
            strValue = "";
            temp = "";

            try
            {
                value = Convert.ToUInt16(txtIrradMax.Text);
                registersToWrite[OFFSET_MAX_IRRADIANCE] = (ushort)(value);
                Set_Font_Normal_Black(lblIrradianceMax);
            }
            catch
            {
                Set_Font_Bold_RED(lblIrradianceMax);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            #endregion

            #region Acquisition mode
            value = 0;
            strValue = "";
            temp = "";
            try
            {
                value = Convert.ToUInt16(txtAquisitionMode.Text);
                registersToWrite[OFFSET_AQUISITION_MODE] = (ushort)(value);
                Set_Font_Normal_Black(lblAquisitonMode);
            }
            catch
            {
                Set_Font_Bold_RED(lblAquisitonMode);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            #endregion

            #region Sensitivity
            // Each float takes two words. The pointer reads the float's 4 bytes as two ushorts in
            // memory order, so on a little-endian machine the low half goes into the first word.
            // Example: 1.0f is 0x3F800000, giving 0x0000 in word 16 and 0x3F80 in word 17.
            // read_Node_Modbus rebuilds floats the same way.
            float sens = 0;
            try
            {
                // Parsed with the current culture, so the decimal separator must match the one the
                // read path used when it filled the box.
                sens = Convert.ToSingle(txtSensitivity.Text);

                unsafe
                {
                    tmpregisters = (ushort*)&sens;
                    registersToWrite[OFFSET_SENSITIVITY] = *(tmpregisters++);
                    registersToWrite[OFFSET_SENSITIVITY + 1] = *(tmpregisters);
                    Set_Font_Normal_Black(lblSensitivity);
                }
            }
            catch
            {
                Set_Font_Bold_RED(lblSensitivity);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            #endregion

            #region Temperature Format
            value = 0;
            strValue = "";
            temp = "";
            try
            {
                value = Convert.ToUInt16(txtTempFormat.Text);
                registersToWrite[OFFSET_TEMP_FORMAT] = (ushort)(value);
                Set_Font_Normal_Black(lblTempFormat);
            }
            catch
            {
                Set_Font_Bold_RED(lblTempFormat);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }


            #endregion

            #region Password
            value = 0;
            strValue = "";
            temp = "";
            try
            {
                // The password box text is written into word 25 as a number; an empty box fails to
                // parse and stops the write.
                value = Convert.ToUInt16(txtPassword.Password);
                registersToWrite[OFFSET_PASSWORD] = (ushort)(value);
                Set_Font_Normal_Black(lblPassword);
            }
            catch
            {
                Set_Font_Bold_RED(lblPassword);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            #endregion

            #region TCa
            float tempValue = 0;
            try
            {
                tempValue = Convert.ToSingle(txtTCa.Text);

                unsafe
                {
                    tmpregisters = (ushort*)&tempValue;
                    registersToWrite[OFFSET_TCa] = *(tmpregisters++);
                    registersToWrite[OFFSET_TCa + 1] = *(tmpregisters);
                    Set_Font_Normal_Black(lblTCa);
                }
            }
            catch
            {
                Set_Font_Bold_RED(lblTCa);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            #endregion

            #region TCb
            tempValue = 0;
            try
            {
                tempValue = Convert.ToSingle(txtTCb.Text);

                unsafe
                {
                    tmpregisters = (ushort*)&tempValue;
                    registersToWrite[OFFSET_TCb] = *(tmpregisters++);
                    registersToWrite[OFFSET_TCb + 1] = *(tmpregisters);
                    Set_Font_Normal_Black(lblTCb);
                }
            }
            catch
            {
                Set_Font_Bold_RED(lblTCb);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            #endregion

            #region TCc
            tempValue = 0;
            try
            {
                tempValue = Convert.ToSingle(txtTCc.Text);

                unsafe
                {
                    tmpregisters = (ushort*)&tempValue;
                    registersToWrite[OFFSET_TCc] = *(tmpregisters++);
                    registersToWrite[OFFSET_TCc + 1] = *(tmpregisters);
                    Set_Font_Normal_Black(lblTCc);
                }
            }
            catch
            {
                Set_Font_Bold_RED(lblTCc);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            #endregion

            #region Tcd
            tempValue = 0;
            try
            {
                tempValue = Convert.ToSingle(txtTCd.Text);

                unsafe
                {
                    tmpregisters = (ushort*)&tempValue;
                    registersToWrite[OFFSET_TCd] = *(tmpregisters++);
                    registersToWrite[OFFSET_TCd + 1] = *(tmpregisters);
                    Set_Font_Normal_Black(lblTCd);
                }
            }
            catch
            {
                Set_Font_Bold_RED(lblTCd);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            #endregion

            // TCe to TCg exist only in the 70-word layout, so they are written only for firmware
            // 2.x; for older versions indices 64 to 69 lie beyond the shorter array.
            if (Transmitter_conf_device.Firmware_Version.Major >= 2)
            {
                #region Tce
                tempValue = 0;
                try
                {
                    tempValue = Convert.ToSingle(txtTCe.Text);

                    unsafe
                    {
                        tmpregisters = (ushort*)&tempValue;
                        registersToWrite[OFFSET_TCe] = *(tmpregisters++);
                        registersToWrite[OFFSET_TCe + 1] = *(tmpregisters);
                        Set_Font_Normal_Black(lblTCe);
                    }
                }
                catch
                {
                    Set_Font_Bold_RED(lblTCe);
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                #endregion

                #region Tcf
                tempValue = 0;
                try
                {
                    tempValue = Convert.ToSingle(txtTCf.Text);

                    unsafe
                    {
                        tmpregisters = (ushort*)&tempValue;
                        registersToWrite[OFFSET_TCf] = *(tmpregisters++);
                        registersToWrite[OFFSET_TCf + 1] = *(tmpregisters);
                        Set_Font_Normal_Black(lblTCf);
                    }
                }
                catch
                {
                    Set_Font_Bold_RED(lblTCf);
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                #endregion

                #region Tcg
                tempValue = 0;
                try
                {
                    tempValue = Convert.ToSingle(txtTCg.Text);

                    unsafe
                    {
                        tmpregisters = (ushort*)&tempValue;
                        registersToWrite[OFFSET_TCg] = *(tmpregisters++);
                        registersToWrite[OFFSET_TCg + 1] = *(tmpregisters);
                        Set_Font_Normal_Black(lblTCg);
                    }
                }
                catch
                {
                    Set_Font_Bold_RED(lblTCg);
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                #endregion
            }
            #region k1
            tempValue = 0;
            try
            {
                tempValue = Convert.ToSingle(txtNL_k1.Text);

                unsafe
                {
                    tmpregisters = (ushort*)&tempValue;
                    registersToWrite[OFFSET_NL_k1] = *(tmpregisters++);
                    registersToWrite[OFFSET_NL_k1 + 1] = *(tmpregisters);
                    Set_Font_Normal_Black(lblNLk1);
                }
            }
            catch
            {
                Set_Font_Bold_RED(lblNLk1);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            #endregion

            #region k2
            tempValue = 0;
            try
            {
                tempValue = Convert.ToSingle(txtNL_k2.Text);

                unsafe
                {
                    tmpregisters = (ushort*)&tempValue;
                    registersToWrite[OFFSET_NL_k2] = *(tmpregisters++);
                    registersToWrite[OFFSET_NL_k2 + 1] = *(tmpregisters);
                    Set_Font_Normal_Black(lblNLk2);
                }
            }
            catch
            {
                Set_Font_Bold_RED(lblNLk2);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            #endregion

            #region k3
            tempValue = 0;
            try
            {
                tempValue = Convert.ToSingle(txtNL_k3.Text);

                unsafe
                {
                    tmpregisters = (ushort*)&tempValue;
                    registersToWrite[OFFSET_NL_k3] = *(tmpregisters++);
                    registersToWrite[OFFSET_NL_k3 + 1] = *(tmpregisters);
                    Set_Font_Normal_Black(lblNLk3);
                }
            }
            catch
            {
                Set_Font_Bold_RED(lblNLk3);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            #endregion

            #region k4
            tempValue = 0;
            try
            {
                tempValue = Convert.ToSingle(txtNL_k4.Text);

                unsafe
                {
                    tmpregisters = (ushort*)&tempValue;
                    registersToWrite[OFFSET_NL_k4] = *(tmpregisters++);
                    registersToWrite[OFFSET_NL_k4 + 1] = *(tmpregisters);
                    Set_Font_Normal_Black(lblNLk4);
                }
            }
            catch
            {
                Set_Font_Bold_RED(lblNLk4);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            #endregion

            #region Modbus ID
            value = 0;
            strValue = "";
            temp = "";
            try
            {
                // Stored as a plain number in word 42, checked only against the 0 to 65535 range
                // of UInt16.
                value = Convert.ToUInt16(txt_mbID.Text);
                registersToWrite[OFFSET_MB_ID] = (ushort)(value);
                Set_Font_Normal_Black(lbl_mbID);
            }
            catch
            {
                Set_Font_Bold_RED(lbl_mbID);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            #endregion

            #region Modbus baudrate
            value = 0;
            strValue = "";
            temp = "";
            try
            {
                // The node baud rate is sent as a float across words 43 and 44. Example: "9600"
                // becomes 9600.0f split into two words.
                tempValue = Convert.ToSingle(cmb_mbBaudRate.Text);

                unsafe
                {
                    tmpregisters = (ushort*)&tempValue;
                    registersToWrite[OFFSET_MB_BAUDRATE] = *(tmpregisters++);
                    registersToWrite[OFFSET_MB_BAUDRATE + 1] = *(tmpregisters);
                    Set_Font_Normal_Black(lbl_mbBaudrate);
                }
            }
            catch
            {
                Set_Font_Bold_RED(lbl_mbBaudrate);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            #endregion

            #region Modbus parity
            value = 0;
            strValue = "";
            temp = "";

            try
            {
                // Parity is sent as a number: 1 for None, 2 for Even, 3 for Odd, and 0 when the
                // text matches none of them.
                registersToWrite[OFFSET_MB_PARITY] = Get_cmbParity();
                Set_Font_Normal_Black(lbl_mbParity);
            }
            catch
            {
                Set_Font_Bold_RED(lbl_mbParity);
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }
            #endregion

            #region Dalnelor Voltage Reference
            value = 0;
            strValue = "";
            temp = "";
            // Reference values are sent only when configuration mode or chk_dalnelor is checked;
            // otherwise both words of each reference are zeroed.
            if (chk_dalnelor.IsChecked == true || chk_Config.IsChecked == true)
            {
                try
                {
                    tempValue = Convert.ToSingle(txtVoltageReference.Text);

                    unsafe
                    {
                        tmpregisters = (ushort*)&tempValue;
                        registersToWrite[OFFSET_VOLT_REF] = *(tmpregisters++);
                        registersToWrite[OFFSET_VOLT_REF + 1] = *(tmpregisters);
                        Set_Font_Normal_Black(lblVoltageRef);
                    }
                }
                catch
                {
                    Set_Font_Bold_RED(lblVoltageRef);
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
            }
            else
            {
                registersToWrite[OFFSET_VOLT_REF] = registersToWrite[OFFSET_VOLT_REF + 1] = 0;
            }
            #endregion

            #region Dalnelor Resistance Reference 2F
            value = 0;
            strValue = "";
            temp = "";
            if (chk_Config.IsChecked == true || chk_dalnelor.IsChecked == true)
            {
                try
                {
                    tempValue = Convert.ToSingle(txtResistanceRef2F.Text);

                    unsafe
                    {
                        tmpregisters = (ushort*)&tempValue;
                        registersToWrite[OFFSET_RES_REF_1] = *(tmpregisters++);
                        registersToWrite[OFFSET_RES_REF_1 + 1] = *(tmpregisters);
                        Set_Font_Normal_Black(lblResRef_2F);
                    }
                }
                catch
                {
                    Set_Font_Bold_RED(lblResRef_2F);
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
            }
            else
            {
                registersToWrite[OFFSET_RES_REF_1] = registersToWrite[OFFSET_RES_REF_1 + 1] = 0;
            }
            #endregion

            #region Dalnelor Resistance Reference 3F
            value = 0;
            strValue = "";
            temp = "";
            if (chk_Config.IsChecked == true || chk_dalnelor.IsChecked == true)
            {
                try
                {
                    tempValue = Convert.ToSingle(txtResistanceRef_3F.Text);

                    unsafe
                    {
                        tmpregisters = (ushort*)&tempValue;
                        registersToWrite[OFFSET_RES_REF_2] = *(tmpregisters++);
                        registersToWrite[OFFSET_RES_REF_2 + 1] = *(tmpregisters);
                        Set_Font_Normal_Black(lblResRef_3F);
                    }
                }
                catch
                {
                    Set_Font_Bold_RED(lblResRef_3F);
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALIDVALUE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
            }
            else
            {
                registersToWrite[OFFSET_RES_REF_2] = registersToWrite[OFFSET_RES_REF_2 + 1] = 0;
            }
            #endregion



            // With both boxes checked, the typed password is replaced: word 25 receives the
            // LEVEL_1 constant and word 55 the LEVEL_2 constant.
            if (chk_dalnelor.IsChecked == true && chk_Config.IsChecked == true)
            {
                try
                {
                    registersToWrite[OFFSET_PASSWORD] = PASSWORD_DALNELOR_LEVEL_1;
                    registersToWrite[OFFSET_DALNELOR_PASSWORD] = PASSWORD_DALNELOR_LEVEL_2;
                }
                catch
                {
                    return;
                }
            }

            //Alert for acquisition mode 2
            newAquisitionMode = registersToWrite[OFFSET_AQUISITION_MODE];
            // The prompt appears only when switching to mode 2 from a different mode. Cancel puts
            // the last known mode back in the box and sends nothing.
            if (newAquisitionMode != actualAquisitionMode)
            {
                if (newAquisitionMode == 2)
                {
                    if (System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("AQUI_MODE_2"), "", MessageBoxButton.OKCancel, MessageBoxImage.Asterisk) != MessageBoxResult.OK)
                    {
                        txtAquisitionMode.Text = actualAquisitionMode.ToString();
                        return;
                    }
                }
            }

            // Stops polling so that no timer tick starts a read while the write runs.
            if (bConnectionActive == true)
            {
                tmrModbus.Stop();
                tmrNode.Stop();
            }

            // Spins until any read in progress clears its flag, then claims the write flag that
            // read_Node_Modbus waits on.
            while (bReadingRegisters == true)
                ;
            bWritingRegisters = true;
            try
            {
                this.lblStatus.Content = Functions.Get_Translation_Phrase("STATUS") + Functions.Get_Translation_Phrase("WRITINGNODE");
                this.lblStatus.Foreground = Brushes.Green;
                bSetInitialValues = true;

                // Any exception, including a Modbus timeout or a port error, lands in the catch
                // and is reported as a write error.
                ModbusSerialRtuMasterWriteRegisters(portName, MODBUS_TIMEOUT_MS, baudrate, parity, nodeAddress, stateRegister, ref registersToWrite);
                upDownNodeIndex.Focus();
            }
            catch
            {
                TIMEOUT_ERROR = true;
            }
            if (TIMEOUT_ERROR == true)
            {
                this.lblStatus.Content = Functions.Get_Translation_Phrase("STATUS") + Functions.Get_Translation_Phrase("WRITINGERROR");
                this.lblStatus.Foreground = Brushes.Red;
            }
            else
            {
                this.lblStatus.Content = Functions.Get_Translation_Phrase("STATUS") + Functions.Get_Translation_Phrase("WRITINGSUCESS");
                this.lblStatus.Foreground = Brushes.Green;
                // Only a confirmed write updates actualAquisitionMode, so after a failed write the
                // mode-2 prompt appears again next time.
                actualAquisitionMode = newAquisitionMode;
            }
            bWritingRegisters = false;
            // tmrNode is not restarted here; the next tmrModbus tick, one refresh interval later,
            // starts a new polling round.
            if (bConnectionActive == true)
                tmrModbus.Start();
        }




        /// <summary>
        /// Starts or stops logging for the selected node.
        /// </summary>
        private void imgLogging_MouseUp(object sender, MouseButtonEventArgs e)
        {
            btnLoggingMouseDown = false;
            btnLoggin_click();
        }

        private void imgWrite_MouseDown(object sender, MouseButtonEventArgs e)
        {
            btnWriteMouseDown = true;
        }

        private void imgLogging_MouseDown(object sender, MouseButtonEventArgs e)
        {
            btnLoggingMouseDown = true;
        }

        private void btnRefreshPorts_Click(object sender, RoutedEventArgs e)
        {
            PopulateSerialPortNames();
        }
        #endregion

        #region Controls Population
        /// <summary>
        /// Refills the port list from the system and selects the first port. With no ports the list
        /// stays empty and nothing is selected.
        /// </summary>
        private void PopulateSerialPortNames()
        {
            // Get a list of serial port names.
            string[] ports = SerialPort.GetPortNames();
            if (ports != null)
            {
                if (cmbPortName.Items.Count != 0)
                    cmbPortName.Items.Clear();
                for (uint i = 0; i < ports.Length; i++)
                {
                    cmbPortName.Items.Add(ports[i]);
                }
                if (cmbPortName.Items.Count != 0)
                    cmbPortName.SelectedItem = cmbPortName.Items[0];


            }
            // Ports can only be picked from the list, so the name passed to SerialPort is one the
            // system reported.
            cmbPortName.IsEditable = false;
        }

        /// <summary>
        /// cmbParity holds the PC port parity and starts on None. cmb_mbParity lists the node's own
        /// parity setting and gets no default selection.
        /// </summary>
        private void PopulateParityValues()
        {


            if (cmbParity.Items.Count != 0)
                cmbParity.Items.Clear();
            cmbParity.Items.Add(Parity.None.ToString());
            cmbParity.Items.Add(Parity.Even.ToString());
            cmbParity.Items.Add(Parity.Odd.ToString());
            cmbParity.SelectedItem = cmbParity.Items[0];
            cmbParity.IsEditable = false;


            cmb_mbParity.Items.Add(Parity.None.ToString());
            cmb_mbParity.Items.Add(Parity.Even.ToString());
            cmb_mbParity.Items.Add(Parity.Odd.ToString());
            cmb_mbParity.IsEditable = false;

        }

        /// <summary>
        /// Refresh time ranges from 500 to 3000 ms in steps of 100 and starts at 1000 ms.
        /// </summary>
        private void PopulateTimeRefresh()
        {
            updownRefreshTime.Maximum = 3000;
            updownRefreshTime.Minimum = NODE_TIME_TICK;
            updownRefreshTime.Increment = 100;
            updownRefreshTime.Value = NODE_TIME_TICK * 2;
            updownRefreshTime.Height = cmbPortName.Height;
            updownRefreshTime.IsEditable = false;
        }

        /// <summary>
        /// Index 1 is BAUDRATE_CONFIG, so the PC port starts at 9600 baud. The node baud list has
        /// the same values and starts with no selection.
        /// </summary>
        private void PopulateBaudRate()
        {
            if (cmbBaudRate.Items.Count != 0)
                cmbBaudRate.Items.Clear();
            cmbBaudRate.Items.Add("4800");
            cmbBaudRate.Items.Add(BAUDRATE_CONFIG);
            cmbBaudRate.Items.Add("19200");
            cmbBaudRate.Items.Add("38400");
            cmbBaudRate.Items.Add("56000");
            cmbBaudRate.Items.Add("57600");
            cmbBaudRate.Items.Add("115200");
            cmbBaudRate.SelectedItem = cmbBaudRate.Items[1];
            cmbBaudRate.IsEditable = false;

            cmb_mbBaudRate.Items.Add("4800");
            cmb_mbBaudRate.Items.Add(BAUDRATE_CONFIG);
            cmb_mbBaudRate.Items.Add("19200");
            cmb_mbBaudRate.Items.Add("38400");
            cmb_mbBaudRate.Items.Add("56000");
            cmb_mbBaudRate.Items.Add("57600");
            cmb_mbBaudRate.Items.Add("115200");
            cmb_mbBaudRate.IsEditable = false;
        }

        /// <summary>
        /// Node addresses run from 1 to 100 outside configuration mode; chk_Config_Checked raises
        /// the maximum to 101.
        /// </summary>
        private void PopulateGatewayControls()
        {
            upDownNodeIndex.IsEditable = true;
            upDownNodeIndex.Maximum = NUM_MAX_NODES;
            upDownNodeIndex.Minimum = 1;
            upDownNodeIndex.Increment = 1;
            upDownNodeIndex.Value = 1;
        }

        private void PopulateModbusControls()
        {
            PopulateSerialPortNames();
            PopulateParityValues();
            PopulateTimeRefresh();
            PopulateBaudRate();
        }
        #endregion

        #region Controls Text
        /// <summary>
        /// Fills labels, buttons and tooltips from the translation table. Where a control is
        /// assigned twice (lbl_mV, lblIrradianceUnit, lblTemperatureUnit), the later phrase is the
        /// one shown.
        /// </summary>
        public void Set_Strings2User()
        {
            // One Time All Pre-define Text -> Transnational Text
            lblPortName.Content = Functions.Get_Translation_Phrase("PORTNAME");
            lblBaudrate.Content = Functions.Get_Translation_Phrase("BAUDRATE");
            lblRefreshTime.Content = Functions.Get_Translation_Phrase("REFRESHTIME");
            lblParity.Content = Functions.Get_Translation_Phrase("PARITY");
            lblEndNode.Content = Functions.Get_Translation_Phrase("NODE");
            lblNodeIndex.Content = Functions.Get_Translation_Phrase("NODEINDEX");
            lblValue2.Content = lblValue3.Content = Functions.Get_Translation_Phrase("VALUE");
            lblModbusAdd.Content = lblModbusAdd2.Content = Functions.Get_Translation_Phrase("ADDRESS");
            lblTemperatureUnit.Content = Functions.Get_Translation_Phrase("CENTIGRADE");
            lblIrradianceUnit3.Content = lblIrradianceUnit2.Content = lblIrradianceUnit.Content = Functions.Get_Translation_Phrase("IRRAD_UNIT");
            lbl_mV.Content = Functions.Get_Translation_Phrase("SECONDS");
            lblSensitivityUnit.Content = Functions.Get_Translation_Phrase("SENS_UNIT");
            lblSerialNumber.Content = Functions.Get_Translation_Phrase("SERIALNUMBER");
            lblSensorType.Content = Functions.Get_Translation_Phrase("TRANSINT");
            lblIrradianceMin.Content = Functions.Get_Translation_Phrase("IRRAD_MIN");
            lblIrradianceMax.Content = Functions.Get_Translation_Phrase("IRRAD_MAX");
            lblAquisitonMode.Content = Functions.Get_Translation_Phrase("AQUI_MODE");
            lblSensitivity.Content = Functions.Get_Translation_Phrase("SENSITIVITY");
            lblStatus.Content = Functions.Get_Translation_Phrase("STATUS");
            grpModbus.Header = Functions.Get_Translation_Phrase("MODBUS");
            btnRefreshPorts.Content = Functions.Get_Translation_Phrase("REFRESH");
            lblTempFormat.Content = Functions.Get_Translation_Phrase("TEMP_FORMAT");
            lbl_mV.Content = Functions.Get_Translation_Phrase("MILIVOLTS_UNIT");
            lblMilivolts.Content = Functions.Get_Translation_Phrase("MILIVOLTS");
            lblIrradiance.Content = Functions.Get_Translation_Phrase("IRRADIANCE");
            lblIrradianceUnit.Content = Functions.Get_Translation_Phrase("IRRADIANCE_UNIT");
            lblTemperature.Content = Functions.Get_Translation_Phrase("TEMPERATURE");
            lblTemperatureUnit.Content = Functions.Get_Translation_Phrase("TEMPERATURE_CELSIUS");

            lblPassword.Content = Functions.Get_Translation_Phrase("PASSWORD");

            lblTCa.Content = Functions.Get_Translation_Phrase("TC_a");
            lblTCb.Content = Functions.Get_Translation_Phrase("TC_b");
            lblTCc.Content = Functions.Get_Translation_Phrase("TC_c");
            lblTCd.Content = Functions.Get_Translation_Phrase("TC_d");
            lblTCe.Content = Functions.Get_Translation_Phrase("TC_e");
            lblTCf.Content = Functions.Get_Translation_Phrase("TC_f");
            lblTCg.Content = Functions.Get_Translation_Phrase("TC_g");

            lblNLk1.Content = Functions.Get_Translation_Phrase("NL_k1");
            lblNLk2.Content = Functions.Get_Translation_Phrase("NL_k2");
            lblNLk3.Content = Functions.Get_Translation_Phrase("NL_k3");
            lblNLk4.Content = Functions.Get_Translation_Phrase("NL_k4");

            lblVoltageRef.Content = Functions.Get_Translation_Phrase("VOLTAGE_REF");
            lblResRef_2F.Content = Functions.Get_Translation_Phrase("RESISTANCE_REF_2F");
            lblResRef_3F.Content = Functions.Get_Translation_Phrase("RESISTANCE_REF_3F");
            lblResistance.Content = Functions.Get_Translation_Phrase("RESISTANCE");

            lbl_mbID.Content = Functions.Get_Translation_Phrase("MB_ID");
            lbl_mbBaudrate.Content = Functions.Get_Translation_Phrase("MB_BDR");
            lbl_mbParity.Content = Functions.Get_Translation_Phrase("MB_PAR");

            this.chk_Config.Content = Functions.Get_Translation_Phrase("CONFIGURATION");
            this.btnLogData.Content = Functions.Get_Translation_Phrase("LOG_DATA");
            // The blink timer alternates this LOGGING phrase with blank text while a node is
            // logged.
            this.strBtnLogData_backup = Functions.Get_Translation_Phrase("LOGGING");
            this.btnWrite.Content = Functions.Get_Translation_Phrase("SEND_CONFIG");

            //TOOLTIPS
            Functions.Add_ToolTip(chk_Config, Functions.Get_Translation_Phrase("TTCONFIGURATION"));
            Functions.Add_ToolTip(upDownNodeIndex, Functions.Get_Translation_Phrase("TTNODEINDEX"));
            // The acquisition mode tooltip lists the input type phrases one per line under the
            // TTPROBETYPE heading.
            Functions.Add_ToolTip(txtAquisitionMode, Functions.Get_Translation_Phrase("TTPROBETYPE") + Environment.NewLine + Functions.Get_Translation_Phrase("mV_NTC") + Environment.NewLine + Functions.Get_Translation_Phrase("mV_PT100_2W") + Environment.NewLine + Functions.Get_Translation_Phrase("PT100_2W") + Environment.NewLine + Functions.Get_Translation_Phrase("PT100_3W") + Environment.NewLine + Functions.Get_Translation_Phrase("PT100_4W"));
            Functions.Add_ToolTip(cmb_mbBaudRate, Functions.Get_Translation_Phrase("TT_MB_BAUDRATE"));
            Functions.Add_ToolTip(txt_mbID, Functions.Get_Translation_Phrase("TT_MB_ID"));
            Functions.Add_ToolTip(cmb_mbParity, Functions.Get_Translation_Phrase("TT_MB_PARITY") + Environment.NewLine + Functions.Get_Translation_Phrase("TT_MB_NONE") + Environment.NewLine + Functions.Get_Translation_Phrase("TT_MB_EVEN") + Environment.NewLine + Functions.Get_Translation_Phrase("TT_MB_ODD"));
            Functions.Add_ToolTip(cmbPortName, Functions.Get_Translation_Phrase("TTPORTNAME"));
            Functions.Add_ToolTip(cmbParity, Functions.Get_Translation_Phrase("TTPARITY"));
            Functions.Add_ToolTip(cmbBaudRate, Functions.Get_Translation_Phrase("TTBAUDRATE"));
            Functions.Add_ToolTip(updownRefreshTime, Functions.Get_Translation_Phrase("TTREFRESHTIME"));
            Functions.Add_ToolTip(btnRefreshPorts, Functions.Get_Translation_Phrase("TTREFRESH"));
            Functions.Add_ToolTip(imgConnect, Functions.Get_Translation_Phrase("TTIMAGECONNECT"));
            Functions.Add_ToolTip(btnWrite, Functions.Get_Translation_Phrase("TTIMAGEWRITE"));
            Functions.Add_ToolTip(btnLogData, Functions.Get_Translation_Phrase("TTIMAGELOGG"));
            Functions.Add_ToolTip(txtTempFormat, Functions.Get_Translation_Phrase("TTTEMPFORMAT") + Environment.NewLine + Functions.Get_Translation_Phrase("TTCELSIUS") + Environment.NewLine + Functions.Get_Translation_Phrase("TTFAREN") + Environment.NewLine + Functions.Get_Translation_Phrase("TTKELVIN"));
            Functions.Add_ToolTip(txtSerialNumber, Functions.Get_Translation_Phrase("TTSERIALNUMBER"));
            Functions.Add_ToolTip(txtSensorModel, Functions.Get_Translation_Phrase("TTDEVICEMODEL"));
            Functions.Add_ToolTip(txtIrradMax, Functions.Get_Translation_Phrase("TTIRRADMAX"));
            Functions.Add_ToolTip(txtIrradMin, Functions.Get_Translation_Phrase("TTIRRADMIN"));
            Functions.Add_ToolTip(txtSensitivity, Functions.Get_Translation_Phrase("TTSENS"));

            Functions.Add_ToolTip(txtMilivolts, Functions.Get_Translation_Phrase("TTMILIVOLTS"));
            Functions.Add_ToolTip(txtIrradiance, Functions.Get_Translation_Phrase("TTIRRADIANCE"));
            Functions.Add_ToolTip(txtTemperature, Functions.Get_Translation_Phrase("TTTEMPERATURE"));
            Functions.Add_ToolTip(txtPassword, Functions.Get_Translation_Phrase("TTPASSWORD"));
            Functions.Add_ToolTip(txtTCa, Functions.Get_Translation_Phrase("TT_TC"));
            Functions.Add_ToolTip(txtTCb, Functions.Get_Translation_Phrase("TT_TC"));
            Functions.Add_ToolTip(txtTCc, Functions.Get_Translation_Phrase("TT_TC"));
            Functions.Add_ToolTip(txtTCd, Functions.Get_Translation_Phrase("TT_TC"));
            Functions.Add_ToolTip(txtNL_k1, Functions.Get_Translation_Phrase("TT_NL"));
            Functions.Add_ToolTip(txtNL_k2, Functions.Get_Translation_Phrase("TT_NL"));
            Functions.Add_ToolTip(txtNL_k3, Functions.Get_Translation_Phrase("TT_NL"));
            Functions.Add_ToolTip(txtNL_k4, Functions.Get_Translation_Phrase("TT_NL"));
        }
        #endregion

        #region Modbus Functions

        /// <summary>
        /// Sets up or reuses the shared port and RTU master, then writes the registers to SlaveAdd
        /// from startAdd in one request. The port and master are recreated only when missing or
        /// after Port_config_change; otherwise the settings are applied again to the existing port.
        /// Exceptions are rethrown unchanged for the caller to report.
        /// </summary>
        public void ModbusSerialRtuMasterWriteRegisters(string PortName, int Timeout, int BaudRate, Parity
 parity, byte SlaveAdd, ushort startAdd, ref ushort[] registers)
        {
            try
            {
                if (port_modbus == null || Port_config_change == true)
                {
                    // A new port takes PortName; an existing port keeps the name it was created
                    // with until the next rebuild.
                    port_modbus = new SerialPort(PortName);
                }
                port_modbus.BaudRate = BaudRate;
                port_modbus.DataBits = 8;
                port_modbus.Parity = parity;
                port_modbus.ReadTimeout = Timeout;
                // The write timeout comes from MODBUS_TIMEOUT_MS directly rather than from the
                // Timeout argument; all callers in this control pass that same value.
                port_modbus.WriteTimeout = MODBUS_TIMEOUT_MS;
                // With 8 data bits, no parity gets two stop bits and any parity gets one, so each
                // character stays 11 bits long as Modbus RTU framing expects.
                if (port_modbus.Parity != Parity.None)
                    port_modbus.StopBits = StopBits.One;
                else
                    port_modbus.StopBits = StopBits.Two;
                // Opened only once; later calls reuse the open port until a selection change
                // closes it.
                if (port_modbus.IsOpen == false)
                    port_modbus.Open();
                // Retries = 0 means a single attempt per request, so one timeout raises an
                // exception at once. Port_config_change is cleared only here, after both objects
                // have been rebuilt.
                if (master == null || Port_config_change == true)
                {
                    master = ModbusSerialMaster.CreateRtu(port_modbus);
                    master.Transport.ReadTimeout = port_modbus.ReadTimeout;
                    master.Transport.WaitToRetryMilliseconds = 300;
                    master.Transport.WriteTimeout = MODBUS_TIMEOUT_MS;
                    master.Transport.Retries = 0;
                    Port_config_change = false;
                }
                // WriteMultipleRegisters sends the whole array as one function 16 request.
                master.WriteMultipleRegisters(SlaveAdd, startAdd, registers);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same port handling as the write, except that both port timeouts use Timeout. The
        /// returned array replaces the caller's registers through ref, so its length equals
        /// numRegisters.
        /// </summary>
        public void ModbusSerialRtuMasterReadRegisters(string PortName, int Timeout, int BaudRate, Parity
 parity, byte SlaveAdd, ushort startAdd, ushort numRegisters, ref ushort[] registers)
        {
            try
            {
                if (port_modbus == null || Port_config_change == true)
                {
                    port_modbus = new SerialPort(PortName);
                }

                port_modbus.BaudRate = BaudRate;
                port_modbus.DataBits = 8;
                port_modbus.Parity = parity;
                port_modbus.ReadTimeout = Timeout;
                // Both timeouts here come from the argument, which read_Node_Modbus sets to
                // MODBUS_TIMEOUT_MS.
                port_modbus.WriteTimeout = Timeout;
                if (port_modbus.Parity != Parity.None)
                    port_modbus.StopBits = StopBits.One;
                else
                    port_modbus.StopBits = StopBits.Two;
                if (port_modbus.IsOpen == false)
                    port_modbus.Open();


                if (master == null || Port_config_change == true)
                {
                    master = ModbusSerialMaster.CreateRtu(port_modbus);

                    master.Transport.ReadTimeout = port_modbus.ReadTimeout;
                    master.Transport.WriteTimeout = MODBUS_TIMEOUT_MS;
                    master.Transport.WaitToRetryMilliseconds = 300;
                    master.Transport.Retries = 0;
                    Port_config_change = false;
                }
                // ReadHoldingRegisters issues one function 3 request for numRegisters words
                // starting at startAdd.
                registers = master.ReadHoldingRegisters(SlaveAdd, startAdd, numRegisters);

            }
            catch
            {
                throw;
            }
        }


        #endregion

        public void Set_Language(string Language)
        {
            this.Functions.Set_Language_Selected(Language);
        }

        private void SetRssiImage(ushort rssiValue)
        {
        }

        #region Data logging
        /// <summary>
        /// Starting logging asks for a CSV path. Stopping needs a Yes in the warning dialog, then
        /// clears the node's flag and ends the blinking. The stored path stays in
        /// strFileLoggingData but is not written again while the flag is false.
        /// </summary>
        private void btnLoggin_click()
        {
            if (bLoggingData[upDownNodeIndex.Value.Value] == false)
            {
                OpenFileDialogBox_LogData();
            }
            else
            {
                MessageBoxResult ActionResult = System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("WRNLOGGER"), Functions.Get_Translation_Phrase("WARNING"),
                                                            MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                if (ActionResult == MessageBoxResult.Yes)
                {
                    //Stop logging
                    bLoggingData[upDownNodeIndex.Value.Value] = false;
                    btnLogData.Content = Functions.Get_Translation_Phrase("LOG_DATA");
                    //Stop content change
                    tmrLogButtonContent.Stop();
                    tmrLogButtonContent.Enabled = false;

                }
            }
        }

        private void btnLog_Click(object sender, RoutedEventArgs e)
        {
            btnLoggin_click();
        }

        /// <summary>
        /// Only OK enables logging. An existing file is deleted so the first logged read recreates
        /// it with a header line; if deletion fails, new rows are appended to the old file without
        /// a new header.
        /// </summary>
        private void OpenFileDialogBox_LogData()
        {
            // Configure save file dialog box 
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();

            dlg.Filter = "csv file|*.csv"; // Filter files by extension 


            // Show save file dialog box
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                bLoggingData[upDownNodeIndex.Value.Value] = true;
                strFileLoggingData[upDownNodeIndex.Value.Value] = dlg.FileName;
                if (System.IO.File.Exists(dlg.FileName) == true)
                {
                    try
                    {
                        System.IO.File.Delete(dlg.FileName); //Delete logging file
                    }
                    catch { }

                }
            }

        }

        #endregion

        #region Format_Controls
        private void txt_GotFocus(object sender, RoutedEventArgs e)
        {
            setFont_GotFocus(sender);
        }

        private void txt_LostFocus(object sender, RoutedEventArgs e)
        {
            setFont_LostFocus(sender);
        }

        /// <summary>
        /// The cast throws for a sender that is not a TextBox, and the empty catch absorbs it, so
        /// such senders are ignored.
        /// </summary>
        private void setFont_GotFocus(Object obj)
        {
            try
            {
                TextBox txt = (TextBox)obj;
                if (txt != null)
                    txt.FontWeight = FontWeights.DemiBold;
            }
            catch { }
        }

        private void setFont_LostFocus(Object obj)
        {
            try
            {
                TextBox txt = (TextBox)obj;
                if (txt != null)
                    txt.FontWeight = FontWeights.Normal;
            }
            catch { }
        }

        #endregion

        #region Read/Write Files
        /// <summary>
        /// Loads a given XML file into Transmitter_conf and modbus_conf and fills the form. For an
        /// unsupported model or a corrupt file the user is told, and the current file state is left
        /// as it was.
        /// </summary>
        public Func_Return OpenConfiguration(string filePath, string fileName)
        {
            try
            {
                Func_Return Return = Functions.Open_Configuration(ref Transmitter_conf, ref modbus_conf, filePath, WorkingModel);

                if (Return == Func_Return.MODEL_NOT_SUPPORTED)
                {
                    Microsoft.Windows.Controls.MessageBox.Show(Functions.Get_Translation_Phrase("INVALID_CONFIG"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return Return;
                }
                else if (Return == Func_Return.EXCEPTION)
                {
                    Microsoft.Windows.Controls.MessageBox.Show(Functions.Get_Translation_Phrase("CORRUPT_FILE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return Return;
                }

                // FileOpen is set before the fields are filled, so any edit notifications raised
                // meanwhile mark the file unsaved; setting the name text and FileSaved afterwards
                // clears that mark.
                this.FileOpen = true;
                this.FilePath = filePath;
                this.FileName = fileName;

                Load_Sensor_Fields(Transmitter_conf, modbus_conf);

                this.txtFileName.Text = FileName;
                this.FileSaved = true;
                return Return;
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }


        }

        /// <summary>
        /// Restores factory settings on the node, in configuration mode only. It writes one fixed
        /// value to word 25, then another to word 55 after 300 ms, waits 500 ms and reads the node
        /// back into the form. When not connected, it first reads the node once to check that it
        /// answers. When connected, polling is not paused during this sequence.
        /// </summary>
        public void Load_DefaultSettings()
        {
            bool ack = false;
            Parity parity;

            if (cmbParity.Text == Parity.None.ToString()) parity = Parity.None;
            else if (cmbParity.Text == Parity.Odd.ToString()) parity = Parity.Odd;
            else parity = Parity.Even;

            byte nodeAddress = Convert.ToByte(upDownNodeIndex.Value);
            ushort stateRegister = 0;

            if (chk_Config.IsChecked == true)
            {
                if (bConnectionActive == false)
                {
                    this.lblStatus.Content = Functions.Get_Translation_Phrase("READSLAVE");
                    this.lblStatus.Foreground = Brushes.Green;
                    // This check read also refreshes Transmitter_conf_device; ack stays false if
                    // the node does not answer.
                    ack = read_Node_Modbus(upDownNodeIndex.Value.Value, ref Transmitter_conf_device, ref modbus_conf_device);
                }

                if (bConnectionActive == true || ack == true)
                {
                    if (System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("LOAD_DEF_CONFIRM"), "", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                    {
                        try
                        {
                            string portName = cmbPortName.Text;
                            int baudrate = Convert.ToInt32(cmbBaudRate.SelectedItem.ToString());
                            ushort[] registers = new ushort[1];

                            this.lblStatus.Content = Functions.Get_Translation_Phrase("STATUS") + Functions.Get_Translation_Phrase("WRITINGNODE");
                            this.lblStatus.Foreground = Brushes.Green;
                            registers[0] = PASSWORD_DALNELOR_DEF_SETTINGS_LEVEL_1;
                            // Using the offsets as start addresses writes a single word each time:
                            // OFFSET_PASSWORD is 25 and OFFSET_DALNELOR_PASSWORD is 55.
                            stateRegister = OFFSET_PASSWORD;
                            ModbusSerialRtuMasterWriteRegisters(portName, MODBUS_TIMEOUT_MS, baudrate, parity, nodeAddress, stateRegister, ref registers);

                            // The thread blocks for the whole pause, so the label change above is
                            // drawn only after the sequence ends.
                            System.Threading.Thread.Sleep(300);
                            this.lblStatus.Content = Functions.Get_Translation_Phrase("STATUS") + Functions.Get_Translation_Phrase("WRITINGNODE");
                            this.lblStatus.Foreground = Brushes.Green;
                            registers[0] = PASSWORD_DALNELOR_DEF_SETTINGS_LEVEL_2;
                            stateRegister = OFFSET_DALNELOR_PASSWORD;
                            ModbusSerialRtuMasterWriteRegisters(portName, MODBUS_TIMEOUT_MS, baudrate, parity, nodeAddress, stateRegister, ref registers);
                            System.Threading.Thread.Sleep(500);


                            Keyboard.Focus(cmbPortName); //FOCUS ON AN OTHER CONTROL THAN IXSAVIO-DALNELOR PASSWORD
                            this.UpdateLayout();

                            this.lblStatus.Content = Functions.Get_Translation_Phrase("READSLAVE");
                            this.lblStatus.Foreground = Brushes.Green;
                            // The read-back can update the password box only because focus was
                            // moved away from it first; read_Node_Modbus skips focused fields.
                            ack = read_Node_Modbus(upDownNodeIndex.Value.Value, ref Transmitter_conf_device, ref modbus_conf_device);
                        }
                        catch
                        {
                            this.lblStatus.Content = Functions.Get_Translation_Phrase("STATUS") + Functions.Get_Translation_Phrase("WRITINGERROR");
                            this.lblStatus.Foreground = Brushes.Red;
                        }


                    }
                }
                else
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("DEVICE_NOT_READY"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("CONFIG_NOK"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);

        }

        /// <summary>
        /// Interactive open. With unsaved edits, Yes saves first and aborts if the save fails,
        /// Cancel aborts, and No discards. The chosen file is then loaded in the same way as the
        /// other overload.
        /// </summary>
        public Func_Return OpenConfiguration()
        {
            try
            {
                Func_Return Return;
                Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
                DialogResultConverter Converter = new DialogResultConverter();
                openFileDialog.CheckPathExists = true;
                openFileDialog.DefaultExt = ".xml";
                openFileDialog.Filter = "XML files|*.xml";

                if (this.FileOpen == true && this.FileSaved == false)
                {
                    MessageBoxResult messageBoxResult = System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("UNSAVED_QUESTION") + " " + FileName + " ?", "IXSAVIO Sense Configurator", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

                    if (messageBoxResult == MessageBoxResult.Yes)
                    {
                        if (Save_Configuration() != Func_Return.FILE_SAVED)
                            return Func_Return.FILE_NOT_OPEN;
                    }
                    else if (messageBoxResult == MessageBoxResult.Cancel)
                    {
                        return Func_Return.FILE_NOT_OPEN;
                    }
                }

                // ShowDialog returns bool?, and Value is false when the dialog is cancelled.
                if (openFileDialog.ShowDialog().Value == false)
                    return Func_Return.FILE_NOT_OPEN;


                Return = Functions.Open_Configuration(ref Transmitter_conf, ref modbus_conf, openFileDialog.FileName, WorkingModel);

                if (Return == Func_Return.MODEL_NOT_SUPPORTED)
                {
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALID_CONFIG"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return Return;
                }
                else if (Return == Func_Return.EXCEPTION)
                {
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("CORRUPT_FILE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return Return;
                }

                this.FileOpen = true;
                this.FilePath = openFileDialog.FileName;
                // SafeFileName is the name without folders; it is what txtFileName shows.
                this.FileName = openFileDialog.SafeFileName;


                Load_Sensor_Fields(Transmitter_conf, modbus_conf);

                this.txtFileName.Text = FileName;
                this.FileSaved = true;
                return Return;
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
        }

        /// <summary>
        /// Copies a loaded configuration into the form, taking device fields from transmitter and
        /// port settings from mbus. Floats are shown with F3 or e3 in the current culture, the
        /// format Convert.ToSingle parses when writing. The first failing assignment stops the
        /// remaining ones, and its message is shown.
        /// </summary>
        void Load_Sensor_Fields(MBTRANSFunctions.Transmitter_struct transmitter, MBTRANSFunctions.Modbus_Serial_Conf mbus)
        {
            try
            {

                this.chk_Config.IsChecked = transmitter.Configuration;
                txtSerialNumber.Text = transmitter.String_ID;
                txtSensorModel.Text = transmitter.Sensor_Model;

                txtIrradMax.Text = transmitter.MaximumSensorVal.ToString();
                txtIrradMin.Text = transmitter.MinimumSensorVal.ToString();
                txtAquisitionMode.Text = transmitter.Aquisition_Mode.ToString();
                txtSensitivity.Text = transmitter.SensorSensivity.ToString("F3", CultureInfo.CurrentCulture);
                txtTempFormat.Text = transmitter.Temp_Format.ToString();


                txtTCa.Text = transmitter.TC_coef1.ToString("e3", CultureInfo.CurrentCulture);
                txtTCb.Text = transmitter.TC_coef2.ToString("e3", CultureInfo.CurrentCulture);
                txtTCc.Text = transmitter.TC_coef3.ToString("e3", CultureInfo.CurrentCulture);
                txtTCd.Text = transmitter.TC_coef4.ToString("e3", CultureInfo.CurrentCulture);
                txtTCe.Text = transmitter.TC_coef5.ToString("e3", CultureInfo.CurrentCulture);
                txtTCf.Text = transmitter.TC_coef6.ToString("e3", CultureInfo.CurrentCulture);
                txtTCg.Text = transmitter.TC_coef7.ToString("e3", CultureInfo.CurrentCulture);

                txtNL_k1.Text = transmitter.NonLinear_coef1.ToString("e3", CultureInfo.CurrentCulture);
                txtNL_k2.Text = transmitter.NonLinear_coef2.ToString("e3", CultureInfo.CurrentCulture);
                txtNL_k3.Text = transmitter.NonLinear_coef3.ToString("e3", CultureInfo.CurrentCulture);
                txtNL_k4.Text = transmitter.NonLinear_coef4.ToString("e3", CultureInfo.CurrentCulture);

                txt_mbID.Text = transmitter.Modbus_ID.ToString();
                // Modbus_Baudrate is a float; ToString gives text such as "9600", matching a list
                // entry.
                cmb_mbBaudRate.Text = transmitter.Modbus_Baudrate.ToString();
                Set_cmbParity(transmitter.Modbus_Parity);


                this.cmbPortName.Text = mbus.ComPort;
                this.cmbParity.Text = mbus.Parity;
                this.cmbBaudRate.Text = mbus.Baudrate;
                this.upDownNodeIndex.Value = mbus.NodeIndex;
                this.updownRefreshTime.Value = mbus.RefreshTime;
            }
            catch (Exception e)
            {
                Microsoft.Windows.Controls.MessageBox.Show(e.Message, "Loading sensor fields", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Maps the node parity number to combo text: 1 gives None, 2 Even, 3 Odd, and any other
        /// number shows None.
        /// </summary>
        void Set_cmbParity(ushort value)
        {
            if (value == 1)
                cmb_mbParity.Text = Parity.None.ToString();
            else if (value == 2)
                cmb_mbParity.Text = Parity.Even.ToString();
            else if (value == 3)
                cmb_mbParity.Text = Parity.Odd.ToString();
            else
                cmb_mbParity.Text = Parity.None.ToString();
        }

        /// <summary>
        /// Inverse of Set_cmbParity, compared case-insensitively. It returns 0 for text that
        /// matches no parity, which Compile_Transmitter_Info treats as invalid.
        /// </summary>
        ushort Get_cmbParity()
        {
            ushort value = 0;
            if (cmb_mbParity.Text.ToUpper() == Parity.None.ToString().ToUpper())
                value = 1;
            else if (cmb_mbParity.Text.ToUpper() == Parity.Even.ToString().ToUpper())
                value = 2;
            else if (cmb_mbParity.Text.ToUpper() == Parity.Odd.ToString().ToUpper())
                value = 3;

            return value;
        }

        public Func_Return Save_Configuration()
        {
            return SaveFunction();
        }

        /// <summary>
        /// Save-as: clearing FileOpen makes SaveFunction show the dialog. If the save fails and
        /// FilePath is unchanged, the previous open state returns. If a new path was chosen but
        /// saving failed, FileOpen stays false with FilePath already on the new file.
        /// </summary>
        public Func_Return SaveAs_Configuration()
        {

            bool fileOpen = this.FileOpen;
            string filePath = this.FilePath;
            this.FileOpen = false;
            Func_Return ret = SaveFunction();
            if (ret != Func_Return.FILE_SAVED && this.FilePath == filePath)
                this.FileOpen = fileOpen;   // dialog cancelled: the open file stays open
            return ret;
        }

        /// <summary>
        /// Asks for a path only when no file is bound, then collects the form into Transmitter_conf
        /// and modbus_conf and writes them. A form error returns FILE_NOT_SAVED before anything is
        /// written. From the helper's result, only EXCEPTION counts as a failed write.
        /// </summary>
        Func_Return SaveFunction()
        {

            Func_Return Return;
            try
            {
                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                DialogResultConverter Converter = new DialogResultConverter();
                saveFileDialog.CheckPathExists = true;
                saveFileDialog.DefaultExt = ".xml";
                saveFileDialog.Filter = "XML files|*.xml";

                if (this.FileOpen == false)
                {
                    if (saveFileDialog.ShowDialog().Value == false)
                        return Func_Return.FILE_NOT_SAVED;

                    this.FilePath = saveFileDialog.FileName;
                    // The path is stored before validation, so a later failure still leaves
                    // FilePath on the chosen file.
                    FileName = saveFileDialog.SafeFileName;
                }

                if (Compile_Transmitter_Info(ref Transmitter_conf, ref modbus_conf) == false)
                {
                    Return = Func_Return.FILE_NOT_SAVED;
                    return Return;
                }

                Return = Functions.Save_Configuration(Transmitter_conf, modbus_conf, this.FilePath, WorkingModel);


                if (Return == Func_Return.EXCEPTION)
                    return Func_Return.FILE_NOT_SAVED;

                this.FileSaved = true;
                this.FileOpen = true;
                this.txtFileName.Text = FileName;
                Return = Func_Return.FILE_SAVED;
                return Return;

            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
        }

        /// <summary>
        /// Copies every form field into the two structs. Each field is parsed on its own, so all
        /// invalid fields turn red in one pass, and one message is shown if any failed. Irradiance
        /// limits are parsed as Int16 here (-32768 to 32767), while writeModbusNode parses them as
        /// UInt16. Fields that parsed keep their new values even when the method returns false.
        /// </summary>
        bool Compile_Transmitter_Info(ref MBTRANSFunctions.Transmitter_struct Transmitter, ref MBTRANSFunctions.Modbus_Serial_Conf modbus)
        {
            bool saved = true;
            Transmitter.Transmitter_Model = WorkingModel.ToString();


            //  Serial Number
            try
            {
                Transmitter.String_ID = txtSerialNumber.Text;
                Set_Font_Normal_Black(lblSerialNumber);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblSerialNumber);
            }


            // Sensor Type
            try
            {
                Transmitter.Sensor_Model = txtSensorModel.Text;
                Set_Font_Normal_Black(lblSensorType);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblSensorType);

            }

            // Maximum irradiance at node
            try
            {
                Transmitter.MaximumSensorVal = Convert.ToInt16(txtIrradMax.Text);
                Set_Font_Normal_Black(lblIrradianceMax);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblIrradianceMax);
            }

            // Minimum Irradiance at node
            try
            {
                Transmitter.MinimumSensorVal = Convert.ToInt16(txtIrradMin.Text);
                Set_Font_Normal_Black(lblIrradianceMin);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblIrradianceMin);
            }

            // Acquisition mode
            try
            {
                Transmitter.Aquisition_Mode = Convert.ToUInt16(txtAquisitionMode.Text);
                Set_Font_Normal_Black(lblAquisitonMode);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblAquisitonMode);
            }

            // Sensitivity
            try
            {
                Transmitter.SensorSensivity = Convert.ToSingle(txtSensitivity.Text);
                Set_Font_Normal_Black(lblSensitivity);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblSensitivity);
            }

            // Temperature Format
            try
            {
                Transmitter.Temp_Format = Convert.ToUInt16(txtTempFormat.Text);
                Set_Font_Normal_Black(lblTempFormat);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblTempFormat);
            }

            // TC a
            try
            {
                Transmitter.TC_coef1 = Convert.ToSingle(txtTCa.Text);
                Set_Font_Normal_Black(lblTCa);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblTCa);
            }

            // TC b
            try
            {
                Transmitter.TC_coef2 = Convert.ToSingle(txtTCb.Text);
                Set_Font_Normal_Black(lblTCb);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblTCb);
            }

            // TC c
            try
            {
                Transmitter.TC_coef3 = Convert.ToSingle(txtTCc.Text);
                Set_Font_Normal_Black(lblTCc);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblTCc);
            }

            // TC d
            try
            {
                Transmitter.TC_coef4 = Convert.ToSingle(txtTCd.Text);
                Set_Font_Normal_Black(lblTCd);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblTCd);
            }

            // TC e
            try
            {
                Transmitter.TC_coef5 = Convert.ToSingle(txtTCe.Text);
                Set_Font_Normal_Black(lblTCe);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblTCe);
            }

            // TC f
            try
            {
                Transmitter.TC_coef6 = Convert.ToSingle(txtTCf.Text);
                Set_Font_Normal_Black(lblTCf);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblTCf);
            }

            // TC g
            try
            {
                Transmitter.TC_coef7 = Convert.ToSingle(txtTCg.Text);
                Set_Font_Normal_Black(lblTCg);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblTCg);
            }

            // k1
            try
            {
                Transmitter.NonLinear_coef1 = Convert.ToSingle(txtNL_k1.Text);
                Set_Font_Normal_Black(lblNLk1);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblNLk1);
            }


            // k2
            try
            {
                Transmitter.NonLinear_coef2 = Convert.ToSingle(txtNL_k2.Text);
                Set_Font_Normal_Black(lblNLk2);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblNLk2);
            }

            // k3
            try
            {
                Transmitter.NonLinear_coef3 = Convert.ToSingle(txtNL_k3.Text);
                Set_Font_Normal_Black(lblNLk3);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblNLk3);
            }

            // k4
            try
            {
                Transmitter.NonLinear_coef4 = Convert.ToSingle(txtNL_k4.Text);
                Set_Font_Normal_Black(lblNLk4);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lblNLk4);
            }

            // Modbus Id
            try
            {
                Transmitter.Modbus_ID = Convert.ToUInt16(txt_mbID.Text);
                Set_Font_Normal_Black(lbl_mbID);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lbl_mbID);
            }

            // Modbus baudrate
            try
            {
                Transmitter.Modbus_Baudrate = Convert.ToSingle(cmb_mbBaudRate.Text);
                Set_Font_Normal_Black(lbl_mbBaudrate);
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lbl_mbBaudrate);
            }

            // Modbus parity
            try
            {
                // Zero from Get_cmbParity means the text matched no parity, so it counts as
                // invalid.
                Transmitter.Modbus_Parity = Get_cmbParity();
                if (Transmitter.Modbus_Parity != 0)
                    Set_Font_Normal_Black(lbl_mbParity);
                else
                {
                    saved = false;
                    Set_Font_Bold_RED(lbl_mbParity);
                }
            }
            catch
            {
                saved = false;
                Set_Font_Bold_RED(lbl_mbParity);
            }

            // The port settings go into the file struct as text, exactly as the combos show them.
            try
            {
                modbus.ComPort = cmbPortName.Text;
                modbus.Baudrate = cmbBaudRate.Text;
                modbus.Parity = cmbParity.Text;
                modbus.RefreshTime = updownRefreshTime.Value.Value;
                modbus.NodeIndex = upDownNodeIndex.Value.Value;
            }
            catch
            {
                saved = false;
            }
            // The configuration flag is stored with the file, and Load_Sensor_Fields restores it
            // when the file is opened.
            Transmitter.Configuration = chk_Config.IsChecked.Value;
            if (!saved)
                System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("PARAMETER_ERROR"), "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            return saved;
        }

        /// <summary>
        /// Marks a label as invalid. Senders of other types make the cast throw and are ignored
        /// through the catch.
        /// </summary>
        private void Set_Font_Bold_RED(Object obj)
        {
            try
            {
                Label label = (Label)obj;
                if (label != null)
                {
                    label.FontWeight = FontWeights.Bold;
                    label.Foreground = Brushes.Red;
                }
            }
            catch { }
        }

        private void Set_Font_Normal_Black(Object obj)
        {
            try
            {
                Label label = (Label)obj;
                if (label != null)
                {
                    label.FontWeight = FontWeights.Normal;
                    label.Foreground = Brushes.Black;

                }
            }
            catch { }
        }

        /// <summary>
        /// Three overloads handle text, selection and spinner changes. All of them raise
        /// ConfigChanged, and only the selection overload also forces the port to be rebuilt.
        /// </summary>
        private void Value_Changed(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (ConfigChanged != null)
                    ConfigChanged();
            }
            catch
            {
            }
        }

        private void Value_Changed(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (ConfigChanged != null)
                    ConfigChanged();
                // Any selection change handled here closes the port and flags a rebuild, so the
                // next read or write reopens it with the settings then shown.
                Port_config_change = true;
                if (port_modbus != null && port_modbus.IsOpen == true)
                    port_modbus.Close();
            }
            catch
            {
            }
        }

        private void Value_Changed(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                if (ConfigChanged != null)
                    ConfigChanged();
            }
            catch
            {
            }

        }
        #endregion

        #region Modes
        /// <summary>
        /// Entering configuration mode saves the current port settings, then forces 9600 baud, no
        /// parity, a 500 ms refresh and node 101, and locks those controls.
        /// </summary>
        private void chk_Config_Checked(object sender, RoutedEventArgs e)
        {
            address_backup = upDownNodeIndex.Value.Value;
            refresh_time_backup = updownRefreshTime.Value.Value;
            baudrate_backup = cmbBaudRate.Text;
            parity_backup = cmbParity.Text;
            cmbBaudRate.Text = BAUDRATE_CONFIG;
            cmbBaudRate.IsEnabled = false;
            cmbParity.Text = PARITY_CONFIG;
            cmbParity.IsEnabled = false;
            updownRefreshTime.Value = REFRESH_TIME_CONFIG;
            updownRefreshTime.IsEnabled = false;
            // The maximum is raised before the value is set, so that 101 lies within the spinner's
            // range.
            upDownNodeIndex.Maximum = ADDRESS_NODE_CONFIG;
            upDownNodeIndex.Value = ADDRESS_NODE_CONFIG;
            upDownNodeIndex.IsEnabled = false;
        }

        /// <summary>
        /// Leaving configuration mode restores the saved settings and unlocks them.
        /// </summary>
        private void chk_Config_Unchecked(object sender, RoutedEventArgs e)
        {
            cmbBaudRate.Text = baudrate_backup;
            cmbBaudRate.IsEnabled = true;
            cmbParity.Text = parity_backup;
            cmbParity.IsEnabled = true;
            updownRefreshTime.Value = refresh_time_backup;
            updownRefreshTime.IsEnabled = true;
            // The maximum is lowered to 100 before the saved address is set back.
            upDownNodeIndex.Maximum = NUM_MAX_NODES;
            upDownNodeIndex.Value = address_backup;
            upDownNodeIndex.IsEnabled = true;

            // The password box stays disabled until a read reports a state other than normal
            // operation.
            txtPassword.IsEnabled = false;
        }

        //Funcao leitura Modbus para todos as infos do controlador.
        private bool read_Node_Modbus(int nodeAddress, ref MBTRANSFunctions.Transmitter_struct transConf, ref MBTRANSFunctions.Modbus_Serial_Conf modbusConf)
        {
            // Reads Num_words_PerNode words from register 0 of one node and decodes them into
            // transConf and modbusConf. For the selected node or address 101, it also fills every
            // unfocused form field. It then appends a CSV row if the node is logged. It returns
            // false only after a failed read; a node that is neither logged nor selected is
            // skipped and returns true.
            Parity _parity;
            bool TIMEOUT_ERROR = false;
            bool SUCCESS = false;
            ushort startAdd = 0;
            string portName = "COM1";
            int baudrate = 9600;
            string mydata = "";
            // Addresses outside the logged or selected set are not read at all.
            if (bLoggingData[nodeAddress] == true || nodeAddress == upDownNodeIndex.Value.Value)
            {
                // COM1 and 9600 are used only when the combos have no selection.
                if (cmbPortName.SelectedItem != null)
                    portName = cmbPortName.SelectedItem.ToString();
                if (cmbBaudRate.SelectedItem != null)
                    baudrate = Convert.ToInt32(cmbBaudRate.SelectedItem.ToString());

                if (cmbParity.Text == Parity.None.ToString()) _parity = Parity.None;
                else if (cmbParity.Text == Parity.Odd.ToString()) _parity = Parity.Odd;
                else _parity = Parity.Even;
                try
                {
                    // Waits for any write to finish before claiming the read flag.
                    while (bWritingRegisters == true)
                        ;
                    // The first date and time are taken before the request. A second pair is added
                    // after the reply or the failure, giving request and receive times in the CSV.
                    mydata = DateTime.Now.ToString("dd-MM-yyyy;HH:mm:ss.fff") + ";";
                    bReadingRegisters = true;
                    ModbusSerialRtuMasterReadRegisters(portName, MODBUS_TIMEOUT_MS, baudrate, _parity, (byte)nodeAddress, startAdd, Num_words_PerNode, ref registers);


                }
                catch (Exception e)
                {
                    // Every failure is reported in the status label. Only an unclassified
                    // exception also resets the block length to 60, so the next read uses the base
                    // layout.
                    TIMEOUT_ERROR = true;
                    if (e is TimeoutException)
                        this.lblStatus.Content = Functions.Get_Translation_Phrase("TIMEOUT");
                    else if (e is NotImplementedException)
                        this.lblStatus.Content = Functions.Get_Translation_Phrase("TIMEOUT");
                    else if (e is IOException)
                        this.lblStatus.Content = Functions.Get_Translation_Phrase("IOERROR");
                    else if (e is FormatException)
                        this.lblStatus.Content = Functions.Get_Translation_Phrase("EXCEPTION");
                    else if (e is UnauthorizedAccessException)
                        this.lblStatus.Content = Functions.Get_Translation_Phrase("PORTNOTAVAILABLE");
                    else
                    {
                        this.lblStatus.Content = Functions.Get_Translation_Phrase("EXCEPTION");
                        this.Num_words_PerNode = NUM_WORDS_PER_NODE_v100;
                    }
                    this.lblStatus.Foreground = Brushes.Red;
                    // Applies the UI for the state last stored in transConf, so the form keeps a
                    // consistent mode after a failed read.
                    UserInterfaceAccordingState(transConf.State);
                    mydata += DateTime.Now.ToString("dd-MM-yyyy;HH:mm:ss.fff") + ";";
                    // Replace runs while mydata holds only timestamps, so only the millisecond
                    // dots change. Example: "12:30:05.123" becomes "12:30:05,123" under a culture
                    // that uses a comma.
                    mydata = mydata.Replace(".", decimalSeparator);
                }
                if (TIMEOUT_ERROR == false)
                {

                    mydata += DateTime.Now.ToString("dd-MM-yyyy;HH:mm:ss.fff") + ";";
                    mydata = mydata.Replace(".", decimalSeparator);
                    this.lblStatus.Content = Functions.Get_Translation_Phrase("READINGSUCCESS");
                    // Appends intPointsCounter dots, cycling through 0, 1, 2, 3 and 4 before
                    // starting again at 0.
                    for (uint i = 0; i < intPointsCounter; i++)
                        this.lblStatus.Content += ".";
                    intPointsCounter++;
                    if (intPointsCounter > 4)
                    {
                        intPointsCounter = 0;
                    }
                    this.lblStatus.Foreground = Brushes.Green;


                    //READ SERIAL ID
                    string strValue = "";
                    // Unpacks two characters per word, high byte first, and stops at the first
                    // 0xFF byte; space padding from writes is kept. Example: 0x4142 followed by a
                    // word with high byte 0xFF gives "AB".
                    for (uint i = 0; i < NUM_WORDS_SERIAL_NUMBER; i++)
                    {
                        if (Convert.ToChar(registers[i] >> 8) == 255)
                        {
                            break;
                        }
                        else
                            strValue += Convert.ToChar(registers[i] >> 8);

                        if (Convert.ToChar(registers[i] & 0x0FF) == 255)
                        {
                            break;
                        }
                        else
                            strValue += Convert.ToChar(registers[i] & 0x0FF);
                    }
                    transConf.String_ID = strValue;
                    // Focused fields are skipped so the poll does not overwrite text the user is
                    // typing.
                    if (this.txtSerialNumber.IsFocused == false)
                    {
                        Set_Font_Normal_Black(lblSerialNumber);
                        if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                        {
                            if (strValue != txtSerialNumber.Text)
                                txtSerialNumber.Text = strValue;
                        }
                    }

                    //READ SENSOR MODEL
                    strValue = "";
                    for (uint i = 0; i < NUM_WORDS_SENSOR_TYPE; i++)
                    {
                        if (Convert.ToChar(registers[i + OFFSET_SENSOR_TYPE] >> 8) == 255) break;
                        else
                            strValue += Convert.ToChar(registers[i + OFFSET_SENSOR_TYPE] >> 8);
                        if (Convert.ToChar(registers[i + OFFSET_SENSOR_TYPE] & 0x0FF) == 255) break;
                        else
                            strValue += Convert.ToChar(registers[i + OFFSET_SENSOR_TYPE] & 0x0FF);
                    }
                    transConf.Sensor_Model = strValue;
                    if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                    {
                        if (txtSensorModel.IsFocused == false)
                        {
                            Set_Font_Normal_Black(lblSensorType);
                            if (strValue != txtSensorModel.Text)
                                txtSensorModel.Text = strValue;
                        }
                    }

                    //READ minimum Irradiance
                    transConf.MinimumSensorVal = (short)registers[OFFSET_MIN_IRRADIANCE];
                    if (txtIrradMin.IsFocused == false)
                    {
                        if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                        {
                            txtIrradMin.Text = registers[OFFSET_MIN_IRRADIANCE].ToString();
                            Set_Font_Normal_Black(lblIrradianceMin);
                        }
                    }
                    mydata += registers[OFFSET_MIN_IRRADIANCE].ToString() + ";";

                    //READ maximum irradiance
                    transConf.MaximumSensorVal = (short)registers[OFFSET_MAX_IRRADIANCE];
                    if (txtIrradMax.IsFocused == false)
                    {
                        if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                        {
                            txtIrradMax.Text = registers[OFFSET_MAX_IRRADIANCE].ToString();
                            Set_Font_Normal_Black(lblIrradianceMax);
                        }
                    }
                    mydata += registers[OFFSET_MAX_IRRADIANCE].ToString() + ";";


                    //READ acquisition mode
                    transConf.Aquisition_Mode = registers[OFFSET_AQUISITION_MODE];
                    if (txtAquisitionMode.IsFocused == false)
                    {
                        if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                        {
                            txtAquisitionMode.Text = registers[OFFSET_AQUISITION_MODE].ToString();
                            Set_Font_Normal_Black(lblAquisitonMode);
                            // Tracks the selected node's mode, the baseline for the mode-2 prompt
                            // in writeModbusNode.
                            actualAquisitionMode = registers[OFFSET_AQUISITION_MODE];
                        }
                    }


                    //READ sensitivity
                    float sensitivity;
                    // Rebuilds a float from two words, the first word going into the low half in
                    // memory order, mirroring writeModbusNode. The variable sensitivity is then
                    // reused as scratch space for every later float.
                    unsafe
                    {
                        ushort* bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_SENSITIVITY];
                        bytes++;
                        *bytes = registers[OFFSET_SENSITIVITY + 1];
                    }
                    transConf.SensorSensivity = sensitivity;
                    if (txtSensitivity.IsFocused == false)
                    {
                        if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                        {
                            txtSensitivity.Text = sensitivity.ToString("F3", CultureInfo.CurrentCulture);
                            Set_Font_Normal_Black(lblSensitivity);
                        }
                    }
                    mydata += sensitivity.ToString("F3", CultureInfo.CurrentCulture) + ";";

                    //READ Temperature Format
                    transConf.Temp_Format = registers[OFFSET_TEMP_FORMAT];
                    if (txtTempFormat.IsFocused == false)
                    {
                        if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                        {
                            txtTempFormat.Text = registers[OFFSET_TEMP_FORMAT].ToString();
                            Set_Font_Normal_Black(lblTempFormat);
                        }
                    }
                    // The unit label is rewritten only when the format differs from the one stored
                    // in txtTemp. Values other than 1, 2 and 3 leave the label unchanged.
                    if (txtTemp != registers[OFFSET_TEMP_FORMAT].ToString())
                    {
                        if (registers[OFFSET_TEMP_FORMAT] == TEMP_CELSIUS)
                        {
                            lblTemperatureUnit.Content = Functions.Get_Translation_Phrase("TEMPERATURE_CELSIUS");
                        }
                        else if (registers[OFFSET_TEMP_FORMAT] == TEMP_KELVIN)
                        {
                            lblTemperatureUnit.Content = Functions.Get_Translation_Phrase("TEMPERATURE_KELVIN");
                        }
                        else if (registers[OFFSET_TEMP_FORMAT] == TEMP_FAHRENTHEIT)
                        {
                            lblTemperatureUnit.Content = Functions.Get_Translation_Phrase("TEMPERATURE_FAHRENHEIT");
                        }


                    }
                    // txtTemp records the format only for the displayed node, so readings from
                    // other logged nodes do not change the label's reference value.
                    if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                    {
                        txtTemp = registers[OFFSET_TEMP_FORMAT].ToString();
                    }

                    //READ Milivolts
                    unsafe
                    {
                        // Live readings (millivolts, irradiance, external temperature) are shown
                        // for the displayed node whether or not their boxes have focus, and are
                        // added to the CSV row.
                        ushort* bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_MILIVOLTS];
                        bytes++;
                        *bytes = registers[OFFSET_MILIVOLTS + 1];
                    }
                    if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                        txtMilivolts.Text = sensitivity.ToString("F3", CultureInfo.CurrentCulture);
                    mydata += sensitivity.ToString("F3", CultureInfo.CurrentCulture) + ";";

                    //READ Irradiance
                    unsafe
                    {
                        ushort* bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_IRRADIANCE];
                        bytes++;
                        *bytes = registers[OFFSET_IRRADIANCE + 1];
                    }
                    if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                        txtIrradiance.Text = sensitivity.ToString("F3", CultureInfo.CurrentCulture);
                    mydata += sensitivity.ToString("F3", CultureInfo.CurrentCulture) + ";";

                    //READ External Temperature
                    unsafe
                    {
                        ushort* bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_EXTERNAL_TEMP];
                        bytes++;
                        *bytes = registers[OFFSET_EXTERNAL_TEMP + 1];
                    }
                    // Temperature shows two decimals in the form but three in the CSV.
                    if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                        txtTemperature.Text = sensitivity.ToString("F2", CultureInfo.CurrentCulture);
                    mydata += sensitivity.ToString("F3", CultureInfo.CurrentCulture) + ";";


                    // READ Password
                    if (txtPassword.IsFocused == false)
                    {
                        if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                        {
                            // The password word is shown as its decimal value.
                            txtPassword.Password = registers[OFFSET_PASSWORD].ToString();
                            Set_Font_Normal_Black(lblPassword);
                        }
                    }


                    //READ TC's
                    unsafe
                    {
                        ushort* bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_TCa];
                        bytes++;
                        *bytes = registers[OFFSET_TCa + 1];
                        transConf.TC_coef1 = sensitivity;
                        if (txtTCa.IsFocused == false)
                        {
                            if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                            {
                                txtTCa.Text = sensitivity.ToString("e3", CultureInfo.CurrentCulture);
                                Set_Font_Normal_Black(lblTCa);
                            }
                        }


                        bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_TCb];
                        bytes++;
                        *bytes = registers[OFFSET_TCb + 1];
                        transConf.TC_coef2 = sensitivity;
                        if (txtTCb.IsFocused == false)
                        {
                            if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                            {
                                txtTCb.Text = sensitivity.ToString("e3", CultureInfo.CurrentCulture);
                                Set_Font_Normal_Black(lblTCb);
                            }
                        }

                        bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_TCc];
                        bytes++;
                        *bytes = registers[OFFSET_TCc + 1];
                        transConf.TC_coef3 = sensitivity;
                        if (txtTCc.IsFocused == false)
                        {
                            if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                            {
                                txtTCc.Text = sensitivity.ToString("e3", CultureInfo.CurrentCulture);
                                Set_Font_Normal_Black(lblTCc);
                            }
                        }

                        bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_TCd];
                        bytes++;
                        *bytes = registers[OFFSET_TCd + 1];
                        transConf.TC_coef4 = sensitivity;
                        if (txtTCd.IsFocused == false)
                        {
                            if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                            {
                                txtTCd.Text = sensitivity.ToString("e3", CultureInfo.CurrentCulture);
                                Set_Font_Normal_Black(lblTCd);
                            }
                        }


                        //NL's
                        bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_NL_k1];
                        bytes++;
                        *bytes = registers[OFFSET_NL_k1 + 1];
                        transConf.NonLinear_coef1 = sensitivity;
                        if (txtNL_k1.IsFocused == false)
                        {
                            if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                            {
                                txtNL_k1.Text = sensitivity.ToString("e3", CultureInfo.CurrentCulture);
                                Set_Font_Normal_Black(lblNLk1);
                            }
                        }
                        bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_NL_k2];
                        bytes++;
                        *bytes = registers[OFFSET_NL_k2 + 1];
                        transConf.NonLinear_coef2 = sensitivity;
                        if (txtNL_k2.IsFocused == false)
                        {
                            if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                            {
                                txtNL_k2.Text = sensitivity.ToString("e3", CultureInfo.CurrentCulture);
                                Set_Font_Normal_Black(lblNLk2);
                            }
                        }
                        bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_NL_k3];
                        bytes++;
                        *bytes = registers[OFFSET_NL_k3 + 1];
                        transConf.NonLinear_coef3 = sensitivity;
                        if (txtNL_k3.IsFocused == false)
                        {
                            if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                            {
                                txtNL_k3.Text = sensitivity.ToString("e3", CultureInfo.CurrentCulture);
                                Set_Font_Normal_Black(lblNLk3);
                            }
                        }
                        bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_NL_k4];
                        bytes++;
                        *bytes = registers[OFFSET_NL_k4 + 1];
                        transConf.NonLinear_coef4 = sensitivity;
                        if (txtNL_k4.IsFocused == false)
                        {
                            if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                            {
                                txtNL_k4.Text = sensitivity.ToString("e3", CultureInfo.CurrentCulture);
                                Set_Font_Normal_Black(lblNLk4);
                            }
                        }



                        // The node's own Modbus ID, baud rate (a float shown without decimals) and
                        // parity number go to modbusConf, which createPDF reports.
                        modbusConf.NodeIndex = registers[OFFSET_MB_ID];
                        if (txt_mbID.IsFocused == false)
                        {
                            if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                            {
                                txt_mbID.Text = registers[OFFSET_MB_ID].ToString();
                                Set_Font_Normal_Black(lbl_mbID);
                            }
                        }

                        bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_MB_BAUDRATE];
                        bytes++;
                        *bytes = registers[OFFSET_MB_BAUDRATE + 1];
                        modbusConf.Baudrate = sensitivity.ToString("F0", CultureInfo.CurrentCulture);
                        if (cmb_mbBaudRate.IsFocused == false)
                        {
                            if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                            {
                                cmb_mbBaudRate.Text = sensitivity.ToString("F0", CultureInfo.CurrentCulture);
                                Set_Font_Normal_Black(lbl_mbBaudrate);
                            }
                        }


                        
                        modbusConf.Parity = registers[OFFSET_MB_PARITY].ToString();
                        if (cmb_mbParity.IsFocused == false)
                        {
                            if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                            {
                                Set_cmbParity(registers[OFFSET_MB_PARITY]);
                                Set_Font_Normal_Black(lbl_mbParity);
                            }
                        }


                        // Reference and resistance values are shown in the form only; they are not
                        // kept in transConf.
                        bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_VOLT_REF];
                        bytes++;
                        *bytes = registers[OFFSET_VOLT_REF + 1];

                        if (txtVoltageReference.IsFocused == false)
                        {
                            if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                            {
                                txtVoltageReference.Text = sensitivity.ToString("F3", CultureInfo.CurrentCulture);
                            }
                        }


                        bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_RES_REF_1];
                        bytes++;
                        *bytes = registers[OFFSET_RES_REF_1 + 1];

                        if (txtResistanceRef2F.IsFocused == false)
                        {
                            if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                            {
                                txtResistanceRef2F.Text = sensitivity.ToString("F3", CultureInfo.CurrentCulture);
                            }
                        }


                        bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_RES_REF_2];
                        bytes++;
                        *bytes = registers[OFFSET_RES_REF_2 + 1];
                        if (txtResistanceRef_3F.IsFocused == false)
                        {
                            if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                            {
                                txtResistanceRef_3F.Text = sensitivity.ToString("F3", CultureInfo.CurrentCulture);
                            }
                        }


                        bytes = (ushort*)&sensitivity;
                        *bytes = registers[OFFSET_RESISTANCE];
                        bytes++;
                        *bytes = registers[OFFSET_RESISTANCE + 1];

                        if (txtResistance.IsFocused == false)
                        {
                            if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                            {
                                txtResistance.Text = sensitivity.ToString("F3", CultureInfo.CurrentCulture);
                            }
                        }


                        // Version words: word 56 holds firmware major (high byte) and middle (low
                        // byte), word 57 firmware minor and hardware major, and word 58 hardware
                        // middle and minor. Example: 0x0201, 0x0003 and 0x0100 give firmware 2.1.0
                        // and hardware 3.1.0.
                        transConf.Firmware_Version.Major = (byte)(registers[OFFSET_FW_HW_VERSION] >> 8);
                        transConf.Firmware_Version.Midle = (byte)(registers[OFFSET_FW_HW_VERSION]);
                        transConf.Firmware_Version.Minor = (byte)(registers[OFFSET_FW_HW_VERSION + 1] >> 8);

                        transConf.Hardware_Version.Major = (byte)(registers[OFFSET_FW_HW_VERSION + 1]);
                        transConf.Hardware_Version.Midle = (byte)(registers[OFFSET_FW_HW_VERSION + 2] >> 8);
                        transConf.Hardware_Version.Minor = (byte)(registers[OFFSET_FW_HW_VERSION + 2]);

                        transConf.State = registers[OFFSET_STATE];

                        // Firmware 1.0.0 has no TCe to TCg, so those boxes show zero.
                        if (transConf.Firmware_Version.Major == 1 && transConf.Firmware_Version.Midle == 0 && transConf.Firmware_Version.Minor == 0)
                        {
                            sensitivity = 0;
                            txtTCe.Text = txtTCf.Text = txtTCg.Text = sensitivity.ToString("e3", CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            if (transConf.Firmware_Version.Major == 1)
                            {
                                if (transConf.Firmware_Version.Midle == 1 || transConf.Firmware_Version.Midle == 2)
                                {
                                    // For firmware 1.1 and 1.2, the first read after detection
                                    // only raises the block length to 64; ADC values are decoded
                                    // from the next, longer read onwards. Other 1.x versions leave
                                    // the length unchanged.
                                    if (this.Num_words_PerNode != NUM_WORDS_PER_NODE_v110)
                                    {
                                        Num_words_PerNode = NUM_WORDS_PER_NODE_v110;
                                    }
                                    else
                                    {
                                        // Each 32-bit ADC value takes its first word as the high
                                        // half, the opposite of the float word order. Example:
                                        // 0x0001 and 0x86A0 give 100000.
                                        ADC_milvolts = registers[OFFSET_ADC_MILIVOLTS];
                                        ADC_milvolts <<= 16;
                                        ADC_milvolts |= registers[OFFSET_ADC_MILIVOLTS + 1];

                                        ADC_Resistance = registers[OFFSET_ADC_RESISTANCE];
                                        ADC_Resistance <<= 16;
                                        ADC_Resistance |= registers[OFFSET_ADC_RESISTANCE + 1];
                                    }
                                    sensitivity = 0;
                                    txtTCe.Text = txtTCf.Text = txtTCg.Text = sensitivity.ToString("e3", CultureInfo.CurrentCulture);
                                }
                            }
                            else if (transConf.Firmware_Version.Major == 2)
                            {
                                // Firmware 2.x switches to 70 words. TCe to TCg are decoded only
                                // once a 70-word block has arrived, one poll after detection.
                                if (this.Num_words_PerNode != NUM_WORDS_PER_NODE_v200)
                                {
                                    Num_words_PerNode = NUM_WORDS_PER_NODE_v200;
                                    registers = new ushort[Num_words_PerNode];
                                }
                                else
                                {
                                    ADC_milvolts = registers[OFFSET_ADC_MILIVOLTS];
                                    ADC_milvolts <<= 16;
                                    ADC_milvolts |= registers[OFFSET_ADC_MILIVOLTS + 1];

                                    ADC_Resistance = registers[OFFSET_ADC_RESISTANCE];
                                    ADC_Resistance <<= 16;
                                    ADC_Resistance |= registers[OFFSET_ADC_RESISTANCE + 1];


                                    bytes = (ushort*)&sensitivity;
                                    *bytes = registers[OFFSET_TCe];
                                    bytes++;
                                    *bytes = registers[OFFSET_TCe + 1];
                                    transConf.TC_coef5 = sensitivity;
                                    if (txtTCe.IsFocused == false)
                                    {
                                        if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                                        {
                                            txtTCe.Text = sensitivity.ToString("e3", CultureInfo.CurrentCulture);
                                            Set_Font_Normal_Black(lblTCe);
                                        }
                                    }




                                    bytes = (ushort*)&sensitivity;
                                    *bytes = registers[OFFSET_TCf];
                                    bytes++;
                                    *bytes = registers[OFFSET_TCf + 1];
                                    transConf.TC_coef6 = sensitivity;
                                    if (txtTCf.IsFocused == false)
                                    {
                                        if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                                        {
                                            txtTCf.Text = sensitivity.ToString("e3", CultureInfo.CurrentCulture);
                                            Set_Font_Normal_Black(lblTCf);
                                        }
                                    }


                                    bytes = (ushort*)&sensitivity;
                                    *bytes = registers[OFFSET_TCg];
                                    bytes++;
                                    *bytes = registers[OFFSET_TCg + 1];
                                    transConf.TC_coef7 = sensitivity;
                                    if (txtTCg.IsFocused == false)
                                    {
                                        if (nodeAddress == upDownNodeIndex.Value.Value || nodeAddress == ADDRESS_NODE_CONFIG)
                                        {
                                            txtTCg.Text = sensitivity.ToString("e3", CultureInfo.CurrentCulture);
                                            Set_Font_Normal_Black(lblTCg);
                                        }
                                    }
                                }
                            }
                        }
                        // The UI mode follows the state word of whichever node was just read, not
                        // only the displayed one.
                        UserInterfaceAccordingState(transConf.State);
                    }
                }
                // Cleared whether or not the read succeeded, so a waiting write can proceed.
                bReadingRegisters = false;
                //Logging data
                if (bLoggingData[nodeAddress] == true)
                {
                    try
                    {
                        // The header is written only when the file did not exist before this
                        // append, so a new file starts with a single header row.
                        bool ExistingFile = System.IO.File.Exists(strFileLoggingData[nodeAddress]);
                        using (System.IO.StreamWriter LogFile = new System.IO.StreamWriter(strFileLoggingData[nodeAddress], true))
                        {
                            if (ExistingFile == false)
                                LogFile.WriteLine("Date_ASK;Time_ASK;Date_RCV;Time_RCV;Minimum Irradiance;Maximum Irradiance;Sensitivity;Milivolts;Irradiance;Temperature");

                            // A failed read still logs its timestamps followed by six zeros, so
                            // each row matches the header's ten columns.
                            if (TIMEOUT_ERROR == true)
                                mydata += "0;0;0;0;0;0";

                            LogFile.WriteLine(mydata);
                        }
                    }
                    catch
                    { }

                    // Blinking starts the first time a logged node is read while it is the
                    // selected node, and runs until something stops it.
                    if (nodeAddress == upDownNodeIndex.Value.Value)
                    {
                        if (bLoggingData[nodeAddress] == true && tmrLogButtonContent.Enabled == false)
                        {
                            tmrLogButtonContent.Enabled = true;
                            tmrLogButtonContent.Start();
                            this.btnLogData.Content = strBtnLogData_backup;
                        }
                    }
                }
                else
                {
                    // Reading a node that is not logged stops the blinking and restores the button
                    // text, even if another node is still logging.
                    this.tmrLogButtonContent.Stop();
                    this.tmrLogButtonContent.Enabled = false;
                    if ((string)btnLogData.Content != Functions.Get_Translation_Phrase("LOG_DATA"))
                    {
                        this.btnLogData.Content = Functions.Get_Translation_Phrase("LOG_DATA");
                    }

                }
            }
            if (TIMEOUT_ERROR == true)
                SUCCESS = false;
            else
                SUCCESS = true;

            return SUCCESS;
        }

        /// <summary>
        /// Maps the node's state word to the form. The password box is editable in every state
        /// except 1. States 3, 4, 6, 7 and 8 unlock the coefficients and node Modbus settings, with
        /// TCe to TCg unlocked only for firmware 2.x. States 4, 6, 7 and 8 also show the reference
        /// fields, hide the node Modbus settings and switch to compact buttons. Other states,
        /// including 1 and 2, lock these fields and restore the default layout.
        /// </summary>
        void UserInterfaceAccordingState(UInt16 State)
        {
            if (State != STATE_NORMAL_OPERATION)
            {
                txtPassword.IsEnabled = true;
            }
            else
            {
                txtPassword.IsEnabled = false;
            }
            if (State == STATE_CONFIGURATION_IXSAVIO || State == STATE_CONFIGURATION_DALNELOR || State == STATE_CALIB_VREF_FINISH || State == STATE_CALIBRATING_VREF || State == STATE_INIT_CALIB_VREF)
            {
                this.txtTCa.IsEnabled = this.txtTCb.IsEnabled = this.txtTCc.IsEnabled = this.txtTCd.IsEnabled = this.txtNL_k1.IsEnabled = this.txtNL_k2.IsEnabled = this.txtNL_k3.IsEnabled = this.txtNL_k4.IsEnabled = this.cmb_mbBaudRate.IsEnabled = this.txt_mbID.IsEnabled = this.cmb_mbParity.IsEnabled = true;
                // The firmware check reads Transmitter_conf_device, the struct that
                // read_Node_Modbus fills.
                if (Transmitter_conf_device.Firmware_Version.Major == 2)
                    this.txtTCe.IsEnabled = this.txtTCf.IsEnabled = this.txtTCg.IsEnabled = true;
                else
                    this.txtTCe.IsEnabled = this.txtTCf.IsEnabled = this.txtTCg.IsEnabled = false;

                if (State == STATE_CONFIGURATION_DALNELOR || State == STATE_CALIB_VREF_FINISH || State == STATE_CALIBRATING_VREF || State == STATE_INIT_CALIB_VREF)
                {
                    //visibility
                    this.txtResistance.Visibility = this.txtResistanceRef2F.Visibility = this.txtResistanceRef_3F.Visibility = this.txtVoltageReference.Visibility = txtModbusAdd20.Visibility = txtModbusAdd21.Visibility = txtModbusAdd22.Visibility = txtModbusAdd26.Visibility = this.lblResistance.Visibility = this.lblResRef_2F.Visibility = this.lblResRef_3F.Visibility = this.lblVoltageRef.Visibility
 = System.Windows.Visibility.Visible;
                    this.vBoxResRef2F.Visibility = this.vBoxResRef3F.Visibility = this.vBoxVoltageReference.Visibility = System.Windows.Visibility.Visible;

                    this.txtResistance.IsEnabled = this.txtResistanceRef2F.IsEnabled = this.txtResistanceRef_3F.IsEnabled = this.txtVoltageReference.IsEnabled = true;


                    this.vboxParity.Visibility = this.vBoxBaudrate.Visibility = this.vBoxMbID.Visibility = this.txt_mbID.Visibility = this.cmb_mbBaudRate.Visibility = this.cmb_mbParity.Visibility =
                        this.txtModbusAdd23.Visibility = this.txtModbusAdd24.Visibility = this.txtModbusAdd25.Visibility = System.Windows.Visibility.Hidden;

                    this.btnLogData.Margin = this.btnLogData_Margin_DALNELOR;
                    this.btnLogData.Height = this.btnLogData_DALNELOR_Height;
                    this.btnLogData.Width = this.btnLogData_DALNELOR_Width;
                    this.btnWrite.Margin = this.btnWriteModbus_Margin_DALNELOR;
                    this.btnWrite.Height = this.btnWriteModbus_DALNELOR_Height;
                    this.btnWrite.Width = this.btnWriteModbus_DALNELOR_Width;
                    this.btnWrite.Visibility = btnLogData.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.txtResistance.Visibility = this.txtResistanceRef2F.Visibility = this.txtResistanceRef_3F.Visibility = this.txtVoltageReference.Visibility = txtModbusAdd20.Visibility = txtModbusAdd21.Visibility = txtModbusAdd22.Visibility = txtModbusAdd26.Visibility = this.lblResistance.Visibility = this.lblResRef_2F.Visibility = this.lblResRef_3F.Visibility = this.lblVoltageRef.Visibility
                        = System.Windows.Visibility.Hidden;

                    this.txtResistance.IsEnabled = this.txtResistanceRef2F.IsEnabled = this.txtResistanceRef_3F.IsEnabled = this.txtVoltageReference.IsEnabled = false;

                    this.vboxParity.Visibility = this.vBoxBaudrate.Visibility = this.vBoxMbID.Visibility = this.txt_mbID.Visibility = this.cmb_mbBaudRate.Visibility = this.cmb_mbParity.Visibility =
                        this.txtModbusAdd23.Visibility = this.txtModbusAdd24.Visibility = this.txtModbusAdd25.Visibility = System.Windows.Visibility.Visible;
                    this.btnLogData.Margin = this.btnLogData_Margin_IXSAVIO;
                    this.btnLogData.Height = this.btnLogData_IXSAVIO_Height;
                    this.btnLogData.Width = this.btnLogData_IXSAVIO_Width;
                    this.btnWrite.Margin = this.btnWriteModbus_Margin_IXSAVIO;
                    this.btnWrite.Height = this.btnWriteModbus_IXSAVIO_Height;
                    this.btnWrite.Width = this.btnWriteModbus_IXSAVIO_Width;


                    this.vBoxResRef2F.Visibility = this.vBoxResRef3F.Visibility = this.vBoxVoltageReference.Visibility = System.Windows.Visibility.Hidden;


                }

            }
            else
            {
                this.txtTCa.IsEnabled = this.txtTCb.IsEnabled = this.txtTCc.IsEnabled = this.txtTCd.IsEnabled = this.txtNL_k1.IsEnabled = this.txtNL_k2.IsEnabled = this.txtNL_k3.IsEnabled = this.txtNL_k4.IsEnabled = this.cmb_mbBaudRate.IsEnabled = this.txt_mbID.IsEnabled = this.cmb_mbParity.IsEnabled = this.txtTCe.IsEnabled = this.txtTCf.IsEnabled = this.txtTCg.IsEnabled = false;

                this.txtResistance.IsEnabled = this.txtResistanceRef2F.IsEnabled = this.txtResistanceRef_3F.IsEnabled = this.txtVoltageReference.IsEnabled = false;
                this.txtResistance.Visibility = this.txtResistanceRef2F.Visibility = this.txtResistanceRef_3F.Visibility = this.txtVoltageReference.Visibility = txtModbusAdd20.Visibility = txtModbusAdd21.Visibility = txtModbusAdd22.Visibility = txtModbusAdd26.Visibility = this.lblResistance.Visibility = this.lblResRef_2F.Visibility = this.lblResRef_3F.Visibility = this.lblVoltageRef.Visibility
                    = System.Windows.Visibility.Hidden;

                this.vboxParity.Visibility = this.vBoxBaudrate.Visibility = this.vBoxMbID.Visibility = this.txt_mbID.Visibility = this.cmb_mbBaudRate.Visibility = this.cmb_mbParity.Visibility =
    this.txtModbusAdd23.Visibility = this.txtModbusAdd24.Visibility = this.txtModbusAdd25.Visibility = System.Windows.Visibility.Visible;

                this.btnLogData.Margin = this.btnLogData_Margin_IXSAVIO;
                this.btnLogData.Height = this.btnLogData_IXSAVIO_Height;
                this.btnLogData.Width = this.btnLogData_IXSAVIO_Width;
                this.btnWrite.Margin = this.btnWriteModbus_Margin_IXSAVIO;
                this.btnWrite.Height = this.btnWriteModbus_IXSAVIO_Height;
                this.btnWrite.Width = this.btnWriteModbus_IXSAVIO_Width;
            }
        }
        #endregion
        #region Report
        /// <summary>
        /// Reads the selected node again first; only a successful read leads to the save dialog.
        /// The report is built from the device copy just read, not from the form.
        /// </summary>
        public void createPDF()
        {
            if (Read_Configuration() == true)
            {

                System.Drawing.Image Connections_img = null;
                ReportPDF.ReportPDF report_pdf = new ReportPDF.ReportPDF();
                ReportPDF.ReportPDF.TransmitterMB_Report_Struct Transmitter_Report_Conf = new ReportPDF.ReportPDF.TransmitterMB_Report_Struct();



                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                DialogResultConverter Converter = new DialogResultConverter();
                saveFileDialog.CheckPathExists = true;
                saveFileDialog.DefaultExt = ".pdf";
                saveFileDialog.Filter = "PDF files|*.pdf";
                // The serial number read from the device is the suggested file name.
                saveFileDialog.FileName = Transmitter_conf_device.String_ID;

                if (saveFileDialog.ShowDialog().Value == true)
                {
                    Transmitter_Report_Conf.FilePath2Save = saveFileDialog.FileName;
                    Transmitter_Report_Conf.Transmitter_Model = this.Functions.Get_Translation_Phrase("REPORT_TITLE");
                    Transmitter_Report_Conf.String_ID = Transmitter_conf_device.String_ID;
                    Transmitter_Report_Conf.Sensor_Model = Transmitter_conf_device.Sensor_Model;
                    // Mode and parity become translation keys by appending their numbers. Example:
                    // mode 2 looks up AQUISITION_MODE_2 and parity 1 looks up MODBUS_PARITY_1.
                    Transmitter_Report_Conf.Aquisition_Mode = Functions.Get_Translation_Phrase("AQUISITION_MODE_" + Transmitter_conf_device.Aquisition_Mode.ToString());
                    Transmitter_Report_Conf.SensorSensivity = Transmitter_conf_device.SensorSensivity.ToString("F3", CultureInfo.CurrentCulture);

                    // Temperature formats other than 1, 2 and 3 leave Temp_Format unset in the
                    // report.
                    if (Transmitter_conf_device.Temp_Format == TEMP_CELSIUS)
                    {
                        Transmitter_Report_Conf.Temp_Format = Functions.Get_Translation_Phrase("TEMPERATURE_CELSIUS");

                    }
                    else if (Transmitter_conf_device.Temp_Format == TEMP_FAHRENTHEIT)
                    {
                        Transmitter_Report_Conf.Temp_Format = Functions.Get_Translation_Phrase("TEMPERATURE_FAHRENHEIT");
                    }
                    else if (Transmitter_conf_device.Temp_Format == TEMP_KELVIN)
                    {
                        Transmitter_Report_Conf.Temp_Format = Functions.Get_Translation_Phrase("TEMPERATURE_KELVIN");
                    }


                    Transmitter_Report_Conf.MaximumSensorVal = Transmitter_conf_device.MaximumSensorVal.ToString();
                    Transmitter_Report_Conf.MinimumSensorVal = Transmitter_conf_device.MinimumSensorVal.ToString();

                    Transmitter_Report_Conf.TC_coef1 = Transmitter_conf_device.TC_coef1.ToString("e3", CultureInfo.CurrentCulture);
                    Transmitter_Report_Conf.TC_coef2 = Transmitter_conf_device.TC_coef2.ToString("e3", CultureInfo.CurrentCulture);
                    Transmitter_Report_Conf.TC_coef3 = Transmitter_conf_device.TC_coef3.ToString("e3", CultureInfo.CurrentCulture);
                    Transmitter_Report_Conf.TC_coef4 = Transmitter_conf_device.TC_coef4.ToString("e3", CultureInfo.CurrentCulture);
                    Transmitter_Report_Conf.TC_coef5 = Transmitter_conf_device.TC_coef5.ToString("e3", CultureInfo.CurrentCulture);
                    Transmitter_Report_Conf.TC_coef6 = Transmitter_conf_device.TC_coef6.ToString("e3", CultureInfo.CurrentCulture);
                    Transmitter_Report_Conf.TC_coef7 = Transmitter_conf_device.TC_coef7.ToString("e3", CultureInfo.CurrentCulture);

                    Transmitter_Report_Conf.NonLinear_coef1 = Transmitter_conf_device.NonLinear_coef1.ToString("e3", CultureInfo.CurrentCulture);
                    Transmitter_Report_Conf.NonLinear_coef2 = Transmitter_conf_device.NonLinear_coef2.ToString("e3", CultureInfo.CurrentCulture);
                    Transmitter_Report_Conf.NonLinear_coef3 = Transmitter_conf_device.NonLinear_coef3.ToString("e3", CultureInfo.CurrentCulture);
                    Transmitter_Report_Conf.NonLinear_coef4 = Transmitter_conf_device.NonLinear_coef4.ToString("e3", CultureInfo.CurrentCulture);

                    Transmitter_Report_Conf.Modbus_ID = modbus_conf_device.NodeIndex.ToString();
                    Transmitter_Report_Conf.Modbus_Baudrate = modbus_conf_device.Baudrate.ToString();
                    Transmitter_Report_Conf.Modbus_Parity = Functions.Get_Translation_Phrase("MODBUS_PARITY_" + modbus_conf_device.Parity.ToString());

                    Transmitter_Report_Conf.FW_Version = Transmitter_conf_device.Firmware_Version.Major.ToString() + "." + Transmitter_conf_device.Firmware_Version.Midle.ToString() + "." + Transmitter_conf_device.Firmware_Version.Minor.ToString();
                    Transmitter_Report_Conf.HW_Version = Transmitter_conf_device.Hardware_Version.Major.ToString() + "." + Transmitter_conf_device.Hardware_Version.Midle.ToString() + "." + Transmitter_conf_device.Hardware_Version.Minor.ToString();


                    DateTime today = DateTime.Now;
                    Transmitter_Report_Conf.ConfigurationDate = today.ToString("dd-MM-yyyy");

                    // Image paths join appPath, the report folders and WorkingModel, such as
                    // Layout_MBTRANS.jpg under /images/PDF/Layouts/. A missing file makes FromFile
                    // throw.
                    System.Drawing.Image layout_img = System.Drawing.Image.FromFile(appPath + ReportLayoutPath + LayoutName + WorkingModel + ".jpg");

                    System.Drawing.Image Serie_img = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + WorkingModel + ".png");
                    Connections_img = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + WorkingModel + "_CONNECTIONS.png");
                    string response = report_pdf.TransmitterModbusReport(Transmitter_Report_Conf, layout_img, Serie_img, Connections_img, this.Functions.Get_Language_Selected());
                    // The images are disposed after the report call has used them.
                    layout_img.Dispose();
                    Serie_img.Dispose();
                    Connections_img.Dispose();
                    // A non-null response is shown to the user as a message.
                    if (response != null)
                        Microsoft.Windows.Controls.MessageBox.Show(response, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
            else
            {
                Microsoft.Windows.Controls.MessageBox.Show(Functions.Get_Translation_Phrase("READING_FAIL"), "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

        }

        /// <summary>
        /// Stops polling if a transfer flag is set, then reads the selected node into
        /// Transmitter_conf_device and returns whether it answered.
        /// </summary>
        private bool Read_Configuration()
        {
            bool ack = false;
            if (this.bReadingRegisters == true || this.bWritingRegisters == true)
                StopCommunication();
            ack = read_Node_Modbus(upDownNodeIndex.Value.Value, ref Transmitter_conf_device, ref modbus_conf_device);

            return ack;


        }
        #endregion

        private void txtPassword_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// chk_dalnelor forces configuration mode on and locks chk_Config until chk_dalnelor is
        /// cleared. Clearing it unlocks chk_Config but leaves it checked.
        /// </summary>
        private void chk_dalnelor_Checked(object sender, RoutedEventArgs e)
        {
            chk_Config.IsChecked = true;
            chk_Config.IsEnabled = false;
        }

        private void chk_dalnelor_Unchecked(object sender, RoutedEventArgs e)
        {
            chk_Config.IsEnabled = true;
        }

        private void btnWrite_Click(object sender, RoutedEventArgs e)
        {
            writeModbusNode();
        }

        private void btnLogData_Click(object sender, RoutedEventArgs e)
        {
            btnLoggingMouseDown = false;
            btnLoggin_click();
        }

        /// <summary>
        /// Fills the voltage reference as 1.34217728E10 / ADC_milvolts, but only with acquisition
        /// mode 1 and a sensitivity of exactly 62.5. Example: ADC_milvolts = 1,000,000 gives
        /// 13421.773. ADC_milvolts stays 0 until a 64- or 70-word read has decoded it, and dividing
        /// by 0 gives infinity.
        /// </summary>
        private void lblVoltageRef_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Keyboard.Focus(txtVoltageReference);
            Int16 aqmode;
            Int16.TryParse(txtAquisitionMode.Text, out aqmode);   // not a number: no mode, the user is told which to set
            float sensitivity;
            // 62.5 is exactly representable as a float, so the equality holds whenever the box
            // parses to 62.5 in the current culture.
            if ((aqmode == 1) && float.TryParse(txtSensitivity.Text, out sensitivity) && (sensitivity == 62.5))
            {

                double value = 1.34217728E10;
                value = value / ADC_milvolts;
                txtVoltageReference.Text = value.ToString("F3", CultureInfo.CurrentCulture);
            }
            else
            {
                System.Windows.MessageBox.Show("Configurar primeiro: \r Aquisition Mode = 1 \r Sensibilidade = 62,5 ", "", MessageBoxButton.OK, MessageBoxImage.Hand);

            }

        }

        /// <summary>
        /// Mode 5 only: the result is 4.039953613E10 / (2 * ADC_Resistance). The product is
        /// computed as long (int times uint), so it cannot wrap. Example: ADC_Resistance =
        /// 1,000,000 gives 20199.768.
        /// </summary>
        private void lblResRef_2F_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Keyboard.Focus(txtResistanceRef2F);
            Int16 aqmode;
            Int16.TryParse(txtAquisitionMode.Text, out aqmode);   // not a number: no mode, the user is told which to set
            if ((aqmode == 5))
            {
                double value = 4.039953613E10;
                value = value / (2 * ADC_Resistance);

                txtResistanceRef2F.Text = value.ToString("F3", CultureInfo.CurrentCulture);
            }
            else
            {
                System.Windows.MessageBox.Show("Configurar primeiro: \r Aquisition Mode = 5 \r ", "", MessageBoxButton.OK, MessageBoxImage.Hand);

            }

        }

        /// <summary>
        /// Mode 4 only: the result is 8.079907226E10 / (4 * ADC_Resistance). With ADC_Resistance =
        /// 1,000,000 this also gives 20199.768, the same as the mode-5 formula for an equal
        /// reading.
        /// </summary>
        private void lblResRef_3F_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Keyboard.Focus(txtResistanceRef_3F);
            Int16 aqmode;
            Int16.TryParse(txtAquisitionMode.Text, out aqmode);   // not a number: no mode, the user is told which to set
            if ((aqmode == 4))
            {
                double value = 8.079907226E10;
                value = value / (4 * ADC_Resistance);

                txtResistanceRef_3F.Text = value.ToString("F3", CultureInfo.CurrentCulture);
            }
            else
            {
                System.Windows.MessageBox.Show("Configurar primeiro: \r Aquisition Mode = 4 \r ", "", MessageBoxButton.OK, MessageBoxImage.Hand);

            }
        }
    }
}
