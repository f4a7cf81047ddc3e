/*
 * Hosts the configuration tab for one transmitter model. It reads a device's settings into the
 * form, writes edited form values back to the device, saves and opens them as XML files, shows
 * live mV, irradiance and temperature readings, and builds a PDF report. Device I/O, file I/O and
 * translations all go through the MSTRANS_Functions instance. A Transmitter_struct or
 * Transmitter_struct_v2 flows into the controls through Load_Sensor_Fields and back through
 * Load_Sensor_Config; firmware major 2 selects the v2 layout for device work, while file work
 * always uses the v2 struct. Change handlers raise ConfigChanged, which marks an open file
 * unsaved, while reading and writing flags keep the status label fixed until each device operation
 * posts its final status.
 */
namespace MSTRANS
{
    using System;
    using System.IO;
    using System.Linq;
    using Microsoft.Win32;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;

    /// <summary>
    /// Interaction logic for MSTRANS.xaml
    /// </summary>
    public partial class MSTRANS : System.Windows.Controls.UserControl
    {

        #region private vars
        /// <summary>
        /// Fixed bounds copied into Sensor_limits by Load_grid. Both sensor spin boxes get 0..2000
        /// as their outer range, and then narrow against each other as values change.
        /// </summary>
        private const int MAXIMUM_RADIANCE = 2000;
        private const int MINIMUM_RADIANCE = 0;
        /// <summary>
        /// True once a file has been opened or saved. While it is false, SaveFunction asks for a
        /// path and MSTRANS_ConfigChanged marks nothing unsaved.
        /// </summary>
        private bool FileOpen = false;
        /// <summary>
        /// Full path written by SaveFunction and OpenConfiguration; FileName holds only the bare
        /// name shown to the user.
        /// </summary>
        private string FilePath = null;
        /// <summary>
        /// True if the advenced options are enable 
        /// </summary>
        public bool AdvancedOptions = false;
        /// <summary>
        /// Directory of the running executable, set in the constructor. Report image paths are
        /// built by appending the relative paths below to it.
        /// </summary>
        private string appPath;
        /// <summary>
        /// Set for the duration of a device read or write. While either flag is true, updateLabel
        /// ignores every request, so the status posted at the start of the operation stays until
        /// the flag is cleared and the final status is posted.
        /// </summary>
        private bool IsReading_device = false;
        private bool IsWritting_device = false;
        #endregion


        #region events area
        /// <summary>
        /// Parameterless signature for ConfigChanged; the only subscriber added in this class is
        /// MSTRANS_ConfigChanged.
        /// </summary>
        private delegate void ConfigChangedHandler();
        /// <summary>
        /// Event rised when a file is opened
        /// </summary>     
        public event FileOpened_Handler FileNameChanged;
        /// <summary>
        /// Delegate for the event FileNameChanged
        /// </summary>
        /// <param name="FileName">
        /// Name of the file opened
        /// </param>
        public delegate void FileOpened_Handler(string FileName);
        /// <summary>
        /// Raised by the control change handlers through Invoke. It is subscribed in the
        /// constructor after InitializeComponent, so a handler that runs earlier finds it null,
        /// throws, and falls into its own empty catch.
        /// </summary>
        private event ConfigChangedHandler ConfigChanged;
        #endregion
        /// <summary>
        /// Gateway for device I/O, file I/O, translations and tooltips; public, so the host window
        /// reaches the same instance.
        /// </summary>
        public MSTRANS_Functions Functions = new MSTRANS_Functions();

        /// <summary>
        /// Limit sets refreshed by Load_grid. Sensor_limits takes the radiance constants and bounds
        /// both sensor spin boxes, and Offset_Current_Limits bounds the current offset spin box.
        /// </summary>
        private MSTRANS_Functions.Sensor_limits_struct Sensor_limits = new MSTRANS_Functions.Sensor_limits_struct();
        private MSTRANS_Functions.NAMUR_Limits_struct Namur_limits = new MSTRANS_Functions.NAMUR_Limits_struct();
        private MSTRANS_Functions.Error_Limits_struct Error_limits = new MSTRANS_Functions.Error_Limits_struct();
        private MSTRANS_Functions.Current_Limits_struct Current_limits = new MSTRANS_Functions.Current_Limits_struct();
        private MSTRANS_Functions.Refresh_Time_Struct Time_Refresh_limits = new MSTRANS_Functions.Refresh_Time_Struct();
        private MSTRANS_Functions.Offset_Current_struct Offset_Current_Limits = new MSTRANS_Functions.Offset_Current_struct();

        /// <summary>
        /// Configuration in the first struct layout. Device reads and writes fill it on firmware
        /// other than major 2, and createPDF_v1 reports from it.
        /// </summary>
        private MSTRANS_Functions.Transmitter_struct Transmitter_conf = new MSTRANS_Functions.Transmitter_struct();
        /// <summary>
        /// Configuration in the second layout. Device work on firmware major 2 fills it, as does
        /// OpenConfiguration, and it is the only struct SaveFunction writes to a file.
        /// </summary>
        private MSTRANS_Functions.Transmitter_struct_v2 Transmitter_conf_v2 = new MSTRANS_Functions.Transmitter_struct_v2();

        /// <summary>
        /// Most recent device identity, overwritten by each device action.
        /// chk_temp_Correction_Checked reads its firmware major to decide whether the three extra
        /// temperature boxes are enabled.
        /// </summary>
        private MSTRANS_Functions.Device_Info_struct Device_Info = new MSTRANS_Functions.Device_Info_struct();
        /// <summary>
        /// Becomes false only when a change happens while a file is open; allConfigsSaved and
        /// OpenConfiguration check it together with FileOpen.
        /// </summary>
        private bool FileSaved = true;
        private string FileName = "";
        /// <summary>
        /// Model this tab serves. Validate_Model rejects a device reporting any other model, its
        /// name is passed to the configuration readers, and it is built into report image file
        /// names.
        /// </summary>
        private Device_Models WorkingModel;
        /// <summary>
        /// Relative paths appended to appPath. For model X, the layout resolves to appPath +
        /// /images/PDF/Layouts/Layout_X.jpg and the product images to /images/PDF/Products/X.png
        /// and X_CONNECTIONS.png.
        /// </summary>
        private String ReportLayoutPath = "/images/PDF/Layouts/";
        private String ReportProdutcsPath = "/images/PDF/Products/";
        private String ProdutcsPath = "/images/Products/";
        private String LayoutName = "Layout_";

        #region private fields
        #endregion

        #region standard inits and default events

        /// <summary>
        /// Initialization of the main TAB
        /// </summary>
        /// <param name="workingModel">
        /// Model of the device handled by this tab
        /// </param>
        public MSTRANS(Device_Models workingModel)
        {
            // WorkingModel must be set before anything reads it. The constructor does no device
            // I/O, so the form stays at its defaults until Loaded runs or the host calls a read or
            // open.
            WorkingModel = workingModel;
            // MainModule.FileName is the executable's full path. GetDirectoryName strips the file
            // name, so image paths resolve next to the executable whatever the working directory
            // is.
            appPath = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            // Applies themed styles to any Windows Forms controls or dialogs used from this WPF
            // tab.
            System.Windows.Forms.Application.EnableVisualStyles();
            InitializeComponent();
            // From here on, every ConfigChanged.Invoke in the change handlers reaches
            // MSTRANS_ConfigChanged.
            ConfigChanged += new ConfigChangedHandler(MSTRANS_ConfigChanged);
        }

         /// <summary>
        /// Event rised when grid control is loaded 
        /// </summary>
        private void grpBox_configuration_Loaded(object sender, RoutedEventArgs e)
        {
            // Order matters here. Captions come first, then the advanced-options toggle (which
            // itself calls Load_grid), then Load_grid again, and only then the spin values, so the
            // values land inside ranges that are already set. Any exception is swallowed and
            // leaves the controls at their defaults.
            try
            {
                Set_Strings2User();
                HideShowAdvancedOptions();
                Load_grid();

                // Starts the sensor range at the full 0..2000 span held in Sensor_limits.
                UpDown_Min_Sensor.Value = Sensor_limits.Minimum;
                UpDown_Max_Sensor.Value = Sensor_limits.Maximum;

                // The file name box stays hidden; its TextChanged forwards the name to the host
                // through FileNameChanged.
                txtFileName.Visibility = Visibility.Hidden;

                // Subscribed after the initial setup, so the text written later by save, open and
                // the dirty mark raises FileNameChanged.
                txtFileName.TextChanged += new System.Windows.Controls.TextChangedEventHandler(txtFileName_TextChanged);
            }
            catch { }
        }
        /// <summary>
        /// Resets the spin box ranges to the limits from Functions and the radiance constants. It
        /// also forces the current offset to 0 and reopens the full 0..2000 range on both sensor
        /// boxes, which undoes the cross-limits set by the min/max handlers. Callers that load
        /// stored values must therefore call it first and write the values afterwards.
        /// </summary>
        private void Load_grid()
        {
            try
            {
                Time_Refresh_limits = Functions.Get_Time_Refresh_Values();
                Sensor_limits.Maximum = MAXIMUM_RADIANCE;
                Sensor_limits.Minimum = MINIMUM_RADIANCE;

                // Offset limits from Functions become the current offset spin range below.
                Offset_Current_Limits = Functions.Get_Offset_Limits();
                Namur_limits = Functions.Get_Namur_Limits();
                Error_limits = Functions.Get_Error_Limits();

                // The chained assignment gives both sensor boxes the same Minimum and Maximum. For
                // example, a Max.Minimum of 100 left by the min handler returns to 0.
                UpDown_Max_Sensor.Minimum = UpDown_Min_Sensor.Minimum = Sensor_limits.Minimum;
                UpDown_Max_Sensor.Maximum = UpDown_Min_Sensor.Maximum = Sensor_limits.Maximum;

                // The offset is set to 0 before its range is applied; Load_Sensor_Fields writes
                // the stored offset afterwards.
                UpDown_CurrOffset.Value = 0;
                UpDown_CurrOffset.Maximum = Offset_Current_Limits.offset_max;
                UpDown_CurrOffset.Minimum = Offset_Current_Limits.offset_min;


                // Pulls the values back inside the new range. With 0..2000, a minimum of -5 would
                // become 0 and a maximum of 2500 would become 2000.
                if (UpDown_Min_Sensor.Value < Sensor_limits.Minimum)
                {
                    UpDown_Min_Sensor.Value = Sensor_limits.Minimum;
                }

                if (UpDown_Max_Sensor.Value > Sensor_limits.Maximum)
                {
                    UpDown_Max_Sensor.Value = Sensor_limits.Maximum;
                }

                UpDown_Max_Sensor.IsEnabled = UpDown_Min_Sensor.IsEnabled = true;
            }
            catch { }
        }
        /// <summary>
        /// Marks the open file as unsaved. With no file open nothing is tracked, so allConfigsSaved
        /// reports true however much the form changed.
        /// </summary>
        private void MSTRANS_ConfigChanged()
        {
            if (FileOpen == true)
            {
                FileSaved = false;
                // Writing the name plus an asterisk raises FileNameChanged, so the host receives,
                // for example, config.xml*. SaveFunction and the open methods later rewrite the
                // plain name.
                txtFileName.Text = this.FileName + "*";
            }
        }

        ///<summary>
        ///Verify if all changes done was stored or not 
        /// <returnvalue>
        ///Return true if the file is already stored or false if it's not
        ///</returnvalue> 
        ///</summary>
        public bool allConfigsSaved()
        {
            // Only the pair "file open" and "not saved" counts as unsaved; every other combination
            // returns true.
            if ((FileOpen == true) && (FileSaved == false))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        ///<summary>
        /// Gets the opened file name 
        /// <returnvalue>
        ///Return a string with the file name or null if no file is opened
        ///</returnvalue> 
        ///</summary>
        public string GetFileName()
        {
            // Returns the bare name, not the path, and null whenever FileOpen is false, even if
            // FileName still holds an earlier value.
            if (FileOpen == true)
            {
                return FileName;
            }
            return null;
        }
        /// <summary>
        /// Event rised when settings are changed
        /// </summary>
        private void txtBox_Trans_Descritpion_Univ_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Marks the file unsaved and shows the not-synchronised status. For that phrase,
                // updateLabel also resets the progress bar to 0 in green.
                this.ConfigChanged.Invoke();
                updateLabel(lblStatus, Functions.Get_Translation_Phrase("NOT_SYNCHRO"), System.Windows.Media.Brushes.Red);
            }
            catch { }
        }
        /// <summary>
        /// Event rised when settings are changed
        /// </summary>
        private void UpDown_CurrOffset_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Only marks the open file unsaved. Unlike the later sensitivity and offset
                // handlers, it leaves the status label as it is.
                this.ConfigChanged.Invoke();

            }
            catch { }
        }
        private void cmbBox_Sensor_Type_Univ_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Same pattern for the sensor type combo: dirty mark first, then the red
                // not-synchronised status.
                this.ConfigChanged.Invoke();
                updateLabel(lblStatus, Functions.Get_Translation_Phrase("NOT_SYNCHRO"), System.Windows.Media.Brushes.Red);
            }
            catch { }
        }
        /// <summary>
        /// Event rised when settings are changed
        /// </summary>
        private void UpDown_TimeRefresh_Univ_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                this.ConfigChanged.Invoke();
            }
            catch { }
        }
        /// <summary>
        /// Event rised when settings are changed
        /// </summary>
        private void UpDown_Temp_Min_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Keeps max at or above min. With min set to 300, the max box can no longer go
                // below 300.
                UpDown_Max_Sensor.Minimum = UpDown_Min_Sensor.Value;
                this.ConfigChanged.Invoke();
            }
            catch { }
        }
        /// <summary>
        /// Event rised when settings are changed
        /// </summary>
        private void UpDown_Temp_Max_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Mirror of the min handler: with max at 1500, the min box can no longer exceed
                // 1500.
                UpDown_Min_Sensor.Maximum = UpDown_Max_Sensor.Value;
                this.ConfigChanged.Invoke();
            }
            catch { }
        }
        /// <summary>
        /// Event rised when settings are changed
        /// </summary>
        private void cmbBOx_WiresNumber_PT100_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                this.ConfigChanged.Invoke();
                Wires_Number_Selection();
            }
            catch { }
        }

        private void Wires_Number_Selection()
        {
        }
        /// <summary>
        /// Checks the connected device against WorkingModel and marks the open file unsaved only on
        /// a match; no measurement is read here. The cursor is restored after the try block, so it
        /// is reset even when the lookup throws.
        /// </summary>
        private void btn_Measure_Res_PT100_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetControlInactive();
                Device_Info = Functions.Get_Device_Info();
                if (Validate_Model(Device_Info.Model_String) == Func_Return.DEVICE_FOUND)
                {
                    this.ConfigChanged.Invoke();
                }
            }
            catch { }
            SetControlActive();
        }
        /// <summary>
        /// Event rised when settings are changed
        /// </summary>
        private void chkBox_Invert_Output_PT100_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                this.ConfigChanged.Invoke();
            }
            catch { }
        }
        /// <summary>
        /// Event rised when settings are changed
        /// </summary>
        private void chkBox_Invert_Output_PT100_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                this.ConfigChanged.Invoke();
            }
            catch { }
        }
        /// <summary>
        /// Event rised when settings are changed
        /// </summary>
        private void UpDown_Down_Limit_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                this.ConfigChanged.Invoke();
            }
            catch { }
        }
        /// <summary>
        /// Event rised when settings are changed
        /// </summary>
        private void UpDown_UP_Limit_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                this.ConfigChanged.Invoke();
            }
            catch { }
        }
        /// <summary>
        /// Event rised when settings are changed
        /// </summary>
        private void UpDown_DownScale_Error_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                this.ConfigChanged.Invoke();
            }
            catch { }
        }
        /// <summary>
        /// Event rised when settings are changed
        /// </summary>
        private void UpDown_UPScale_Error_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                this.ConfigChanged.Invoke();
            }
            catch { }
        }
        /// <summary>
        /// Event rised when settings are changed
        /// </summary>
        private void txt_Res_Comp_PT100_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                this.ConfigChanged.Invoke();
            }
            catch { }
        }

        /// <summary>
        /// Event rised when changes FileName
        /// </summary>   
        private void txtFileName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Forwards every text change, including the asterisk added by MSTRANS_ConfigChanged,
            // to the host's FileNameChanged subscriber.
            this.FileNameChanged(txtFileName.Text);
        }
      
        #endregion
        /// <summary>
        /// Function to be used by the mainWindow
        /// </summary>
        /// <returns>
        /// FUNC_RETURN return code
        /// </returns>        
        public Func_Return Search_Connect()
        {
            // Returns DEVICE_FOUND whenever a device of any model answers, whatever
            // Read_Configuration then reports. A model mismatch reaches the user inside
            // Read_Configuration through Validate_Model, not through this return code. A device
            // reporting NONE gives DEVICE_NOT_FOUND, and any exception gives EXCEPTION.
            try
            {
                Device_Info = Functions.Get_Device_Info();
                if (Device_Info.Model_String != Device_Models.NONE)
                {
                    Read_Configuration(Device_Info);
                }                
                else
                {
                    return Func_Return.DEVICE_NOT_FOUND;
                }
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
            return Func_Return.DEVICE_FOUND;
        }
        /// <summary>
        /// Function to update the main label
        /// </summary>
        private void updateLabel(System.Windows.Controls.Label lbl, string strContent, System.Windows.Media.Brush brush)
        {
            try
            {
                // The gate keeps intermediate text from replacing the status set at the start of a
                // read or write. Both operations clear their flag before posting the final status,
                // so that call gets through.
                if ((IsReading_device == false) && (IsWritting_device == false)) //Só atualiza se não estiver a ler/gravar do device
                {
                    lbl.Foreground = brush;
                    lbl.Content = strContent;

                    // Invoking an empty delegate at SystemIdle priority blocks until every pending
                    // higher-priority dispatcher item, including layout and render, has run. This
                    // paints the new text even though the UI thread stays busy with device calls
                    // afterwards.
                    this.Dispatcher.Invoke(new Action(delegate { }), System.Windows.Threading.DispatcherPriority.SystemIdle, null);     //Refresh to the software                    

                    // The text is compared with the translated phrase, so any caller posting the
                    // not-synchronised status also resets the progress bar to 0 in green.
                    if (strContent == Functions.Get_Translation_Phrase("NOT_SYNCHRO"))
                    {
                        updatePgBar(pgBarStatus, 0, Visibility.Visible, System.Windows.Media.Brushes.Green);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Function to update the progress bar
        /// </summary>
        private void updatePgBar(System.Windows.Controls.ProgressBar pgBar, int percentage, System.Windows.Visibility visibility, System.Windows.Media.Brush color)
        {
            // Writes only the properties that differ, and pumps the dispatcher only if something
            // changed, so a repeated call with the same state does nothing. Brushes members return
            // shared instances, so passing the same named brush again compares equal here.
            bool changed = false;
            try
            {

                if (pgBar.Value != percentage)
                {
                    pgBar.Value = percentage;
                    changed = true;
                }
                if (pgBar.Visibility != visibility)
                {
                    pgBar.Visibility = visibility;
                    changed = true;
                }
                if (pgBar.Foreground != color)
                {
                    pgBar.Foreground = color;
                    changed = true;
                }
                if (changed == true)
                {
                    // Repeats the idle-priority pump 300 times, so queued rendering gets many
                    // chances to run before the caller's next blocking device step.
                    for (UInt32 i = 0; i < 300; i++)
                        this.Dispatcher.Invoke(new Action(delegate { }), System.Windows.Threading.DispatcherPriority.SystemIdle, null);     //Refresh to the software                                          
                }
            }
            catch { }
        }
        /// <summary>
        /// Function to be used by the mainWindow
        /// </summary>
        /// <returns>
        /// FUNC_RETURN return code
        /// </returns>
        public Func_Return Read_Configuration(MSTRANS_Functions.Device_Info_struct deviceInfoStruct)
        {
            // ret starts as EXCEPTION, so only the paths that set it explicitly report anything
            // else.
            Func_Return ret = Func_Return.EXCEPTION;
            // Moves keyboard focus to the read button, away from any box the user was editing,
            // before the fields are rewritten.
            Keyboard.Focus(btn_read_temp);
            updatePgBar(pgBarStatus, 0, Visibility.Visible, System.Windows.Media.Brushes.Blue);
            // The status is posted before IsReading_device is set; if it were posted afterwards,
            // updateLabel would drop it.
            updateLabel(lblStatus, Functions.Get_Translation_Phrase("READING_DEVICE"), Brushes.Black);
            updatePgBar(pgBarStatus, 25, Visibility.Visible, System.Windows.Media.Brushes.Blue);
            IsReading_device = true;
            SetControlInactive();
            // Device info is fetched again here. The argument only decides which struct layout is
            // read below, while validation and the display branch use this fresh copy.
            Device_Info = Functions.Get_Device_Info();
            Func_Return validate_ret = Validate_Model(Device_Info.Model_String);
            // On a missing or mismatched device, the flag is cleared before the red status so the
            // message shows, and the cursor is restored before Validate_Model's code is returned.
            if (validate_ret != Func_Return.DEVICE_FOUND)
            {
                IsReading_device = false;
                updateLabel(lblStatus, Functions.Get_Translation_Phrase("DEVICE_NOT_FOUND"), Brushes.Red);
                updatePgBar(pgBarStatus, 100, Visibility.Visible, System.Windows.Media.Brushes.Red);
                SetControlActive();
                return validate_ret;
            }
            
            try
            {               
                updatePgBar(pgBarStatus, 75, Visibility.Visible, System.Windows.Media.Brushes.Blue);

                // Firmware major 2 selects the v2 layout and reader; any other major, such as 1 or
                // 3, uses the first layout.
                if (deviceInfoStruct.Firmware_Version.Major == 2)
                {
                    this.Transmitter_conf_v2 = Functions.Get_Configurations_From_Device_v2(this.WorkingModel.ToString());
                    this.Transmitter_conf.Transmitter_Type = this.Transmitter_conf_v2.Transmitter_Type; //When reading V2, Transmitter_conf is not filled, so the type is copied for the check below
                }
                else
                {
                    this.Transmitter_conf = Functions.Get_Configurations_From_Device(this.WorkingModel.ToString());
                }

                // A type equal to NONE is taken as a failed read. Otherwise the struct is shown in
                // the form and then compiled straight back from the controls.
                if (Transmitter_conf.Transmitter_Type != (ushort)Device_Models.NONE)
                {

                    if(Device_Info.Firmware_Version.Major == 2)
                    { 
                        // Load_Sensor_Fields fills the controls, and Compile_Transmitter_Info then
                        // copies them back into the same field by reference, so the stored struct
                        // matches what the form now holds.
                        txtBox_Serial_Number.Text = Transmitter_conf_v2.Serial_Number_IXSAVIO;
                                                
                        Load_Sensor_Fields(this.Transmitter_conf_v2);
                        Compile_Transmitter_Info(ref Transmitter_conf_v2);
                    }
                    else
                    {
                        txtBox_Serial_Number.Text = Transmitter_conf.Serial_Number_IXSAVIO;

                        Load_Sensor_Fields(this.Transmitter_conf);
                        Compile_Transmitter_Info(ref Transmitter_conf);
                    }
                    ret = Func_Return.NO_ERROR;
                    IsReading_device = false;
                    // The flag was cleared on the previous line so that updateLabel accepts this
                    // final status.
                    updateLabel(lblStatus, Functions.Get_Translation_Phrase("DEVICE_READED_OK"), Brushes.Green);
                    updatePgBar(pgBarStatus, 100, Visibility.Visible, System.Windows.Media.Brushes.Green);
                }
                else
                {
                    IsReading_device = false;
                    updateLabel(lblStatus, Functions.Get_Translation_Phrase("DEVICE_READED_NOK"), Brushes.Red);

                    updatePgBar(pgBarStatus, 100, Visibility.Visible, System.Windows.Media.Brushes.Red);
                    // Besides the red status, a modal box reports the communication error before
                    // DEVICE_NOT_FOUND is returned.
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("COMUNICATION_ERROR"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    ret = Func_Return.DEVICE_NOT_FOUND;
                }
            }
            catch 
            {
                // Any exception from the readers or from loading the controls ends here. The flag
                // is cleared first so the EXCEPTION status is visible.
                IsReading_device = false;
                updateLabel(lblStatus, Functions.Get_Translation_Phrase("EXCEPTION"), Brushes.Red);
                updatePgBar(pgBarStatus, 100, Visibility.Visible, System.Windows.Media.Brushes.Red);
                ret = Func_Return.EXCEPTION;
            }
            // Reached by every path except the early validation return, which restores the cursor
            // itself.
            SetControlActive();
            return ret;
        }
       

        /// <summary>
        /// Function to Load Sensor type
        /// </summary>
        private void Load_Sensor_Fields(MSTRANS_Functions.Transmitter_struct Transmitter)
        {
            // Load_grid runs first, so ranges and the 0 offset are reset before stored values are
            // written. The checkboxes are set before the coefficient text: unchecking fires
            // handlers that fill the coefficient boxes with defaults, and checking may enable the
            // last three boxes. The later lines then replace those defaults and disable those
            // three boxes for this four-coefficient layout. Any exception shows a warning and
            // leaves the remaining fields unchanged.
            try
            {
                Load_grid();
                txtBox_Serial_Number.Text = Transmitter.Serial_Number_IXSAVIO;
                // Trim drops surrounding whitespace from the stored model text so it can match an
                // entry in the sensor combo.
                cmbBox_Sensor_Type.Text = Transmitter.Sensor_Model.Trim();
                UpDown_Sensitivity.Value = Convert.ToDecimal(Transmitter.SensorSensivity);
                // Max is written before min. With the ranges just reset, stored values of
                // 100..1500 leave min capped at 1500 by the max handler and max floored at 100 by
                // the min handler.
                UpDown_Max_Sensor.Value = Transmitter.MaximumSensorVal;
                UpDown_Min_Sensor.Value = Transmitter.MinimumSensorVal;
                UpDown_CurrOffset.Value = Transmitter.Current_Out_Offset;

                // The equation maps onto the checkboxes: _INLT sets both, _ITC sets only
                // temperature, _INL sets only linearity, and any other value, including the plain
                // equation, clears both.
                if (Transmitter.equation == Equations.IXSAVIO_EQUATION_INLT)
                {
                    chk_Linearity.IsChecked = true;
                    chk_temp_Correction.IsChecked = true;
                }
                else if (Transmitter.equation == Equations.IXSAVIO_EQUATION_ITC)
                {
                    chk_Linearity.IsChecked = false;
                    chk_temp_Correction.IsChecked = true;
                }
                else if (Transmitter.equation == Equations.IXSAVIO_EQUATION_INL)
                {
                    chk_Linearity.IsChecked = true;
                    chk_temp_Correction.IsChecked = false;
                }
                else
                {
                    chk_Linearity.IsChecked = chk_temp_Correction.IsChecked = false;
                }
                
                txt_NL1_a.Text = String.Format("{0:0.####E+0}", Transmitter.NonLinear_coef1);
                txt_NL1_b.Text = String.Format("{0:0.####E+0}", Transmitter.NonLinear_coef2);
                txt_NL1_c.Text = String.Format("{0:0.####E+0}", Transmitter.NonLinear_coef3);
                txt_NL1_d.Text = String.Format("{0:0.####E+0}", Transmitter.NonLinear_coef4);

                txt_TC1_a.Text = String.Format("{0:0.####E+0}", Transmitter.TC_coef1);
                txt_TC1_b.Text = String.Format("{0:0.####E+0}", Transmitter.TC_coef2);
                txt_TC1_c.Text = String.Format("{0:0.####E+0}", Transmitter.TC_coef3);
                txt_TC1_d.Text = String.Format("{0:0.####E+0}", Transmitter.TC_coef4);
                // The first layout carries four temperature coefficients, so the three extra boxes
                // show 0E+0 and are disabled, whatever the checkbox handlers did above.
                txt_TC1_e.Text = txt_TC1_f.Text = txt_TC1_g.Text = String.Format("{0:0.####E+0}", 0);
                txt_TC1_e.IsEnabled = txt_TC1_f.IsEnabled = txt_TC1_g.IsEnabled = false;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Loading sensor fields", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Same flow as the first-layout overload, but all seven temperature coefficients come from
        /// the struct.
        /// </summary>
        private void Load_Sensor_Fields(MSTRANS_Functions.Transmitter_struct_v2 Transmitter)
        {
            try
            {
                Load_grid();
                txtBox_Serial_Number.Text = Transmitter.Serial_Number_IXSAVIO;
                cmbBox_Sensor_Type.Text = Transmitter.Sensor_Model.Trim();
                UpDown_Sensitivity.Value = Convert.ToDecimal(Transmitter.SensorSensivity);
                UpDown_Max_Sensor.Value = Transmitter.MaximumSensorVal;
                UpDown_Min_Sensor.Value = Transmitter.MinimumSensorVal;
                UpDown_CurrOffset.Value = Transmitter.Current_Out_Offset;

                if (Transmitter.equation == Equations.IXSAVIO_EQUATION_INLT)
                {
                    chk_Linearity.IsChecked = true;
                    chk_temp_Correction.IsChecked = true;
                }
                else if (Transmitter.equation == Equations.IXSAVIO_EQUATION_ITC)
                {
                    chk_Linearity.IsChecked = false;
                    chk_temp_Correction.IsChecked = true;
                }
                else if (Transmitter.equation == Equations.IXSAVIO_EQUATION_INL)
                {
                    chk_Linearity.IsChecked = true;
                    chk_temp_Correction.IsChecked = false;
                }
                else
                {
                    chk_Linearity.IsChecked = chk_temp_Correction.IsChecked = false;
                }

                txt_NL1_a.Text = String.Format("{0:0.####E+0}", Transmitter.NonLinear_coef1);
                txt_NL1_b.Text = String.Format("{0:0.####E+0}", Transmitter.NonLinear_coef2);
                txt_NL1_c.Text = String.Format("{0:0.####E+0}", Transmitter.NonLinear_coef3);
                txt_NL1_d.Text = String.Format("{0:0.####E+0}", Transmitter.NonLinear_coef4);

                txt_TC1_a.Text = String.Format("{0:0.####E+0}", Transmitter.TC_coef1);
                txt_TC1_b.Text = String.Format("{0:0.####E+0}", Transmitter.TC_coef2);
                txt_TC1_c.Text = String.Format("{0:0.####E+0}", Transmitter.TC_coef3);
                txt_TC1_d.Text = String.Format("{0:0.####E+0}", Transmitter.TC_coef4);
                txt_TC1_e.Text = String.Format("{0:0.####E+0}", Transmitter.TC_coef5);
                txt_TC1_f.Text = String.Format("{0:0.####E+0}", Transmitter.TC_coef6);                
                txt_TC1_g.Text = String.Format("{0:0.####E+0}", Transmitter.TC_coef7);  


                // Setting IsChecked to its current value raises no Checked event, so all seven
                // temperature boxes are enabled here explicitly. When temperature correction is
                // off, they keep the state the Unchecked handler or earlier loads left.
                if (chk_temp_Correction.IsChecked == true)
                {
                    txt_TC1_a.IsEnabled = txt_TC1_b.IsEnabled = txt_TC1_c.IsEnabled = txt_TC1_d.IsEnabled = txt_TC1_e.IsEnabled = txt_TC1_f.IsEnabled = txt_TC1_g.IsEnabled = true;

                                      
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Loading sensor fields", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Thin wrapper over Load_Sensor_Config. Read, write and save use it to copy the form into
        /// a struct by reference.
        /// </summary>
        private bool Compile_Transmitter_Info(ref MSTRANS_Functions.Transmitter_struct Transmitter)
        {
            return Load_Sensor_Config(ref Transmitter);
        }
        private bool Compile_Transmitter_Info(ref MSTRANS_Functions.Transmitter_struct_v2 Transmitter)
        {
            return Load_Sensor_Config(ref Transmitter);
        }
        /// <summary>
        /// Copies form values into the struct passed by reference, so the caller's field changes in
        /// place. A failure among the basic fields jumps to the outer catch with one warning and
        /// leaves the coefficients and equation untouched. Each coefficient is parsed in its own
        /// try, so one bad box leaves the others updated. The bad box and its label are highlighted
        /// in bold red, a warning is shown for it, and the result becomes false.
        /// </summary>
        private bool Load_Sensor_Config(ref MSTRANS_Functions.Transmitter_struct Transmitter)
        {
            bool ret_value = true;
            //Sensor type
            try
            {
               
                Transmitter.Sensor_Model = cmbBox_Sensor_Type.Text;
                Transmitter.Serial_Number_IXSAVIO = txtBox_Serial_Number.Text;                
                Transmitter.MinimumSensorVal = (short)UpDown_Min_Sensor.Value;
                Transmitter.MaximumSensorVal = (short)UpDown_Max_Sensor.Value;
                // Sensitivity goes from decimal to double to float, so a value such as 12.34 is
                // stored at float precision.
                Transmitter.SensorSensivity = (float)Convert.ToDouble(UpDown_Sensitivity.Value);
                Transmitter.Current_Out_Offset = (short)UpDown_CurrOffset.Value;

                // Every coefficient box and label is reset to normal black first, so highlights
                // from an earlier failed attempt disappear before this pass marks new failures.
                txt_NL1_a.Foreground = txt_NL1_b.Foreground = txt_NL1_c.Foreground = txt_NL1_d.Foreground = lbl_NL1_a.Foreground = lbl_NL1_b.Foreground = lbl_NL1_c.Foreground = lbl_NL1_d.Foreground = txt_TC1_a.Foreground = txt_TC1_b.Foreground = txt_TC1_c.Foreground = txt_TC1_d.Foreground = txt_TC1_e.Foreground = txt_TC1_f.Foreground = txt_TC1_g.Foreground = lbl_TC1_a.Foreground = lbl_TC1_b.Foreground = lbl_TC1_c.Foreground = lbl_TC1_d.Foreground = lbl_TC1_e.Foreground = lbl_TC1_f.Foreground = lbl_TC1_g.Foreground = System.Windows.Media.Brushes.Black;            
                txt_NL1_a.FontWeight = txt_NL1_b.FontWeight = txt_NL1_c.FontWeight = txt_NL1_d.FontWeight = lbl_NL1_a.FontWeight = lbl_NL1_b.FontWeight = lbl_NL1_c.FontWeight = lbl_NL1_d.FontWeight = txt_TC1_a.FontWeight = txt_TC1_b.FontWeight = txt_TC1_c.FontWeight = txt_TC1_d.FontWeight = txt_TC1_e.FontWeight = txt_TC1_f.FontWeight = txt_TC1_g.FontWeight = lbl_TC1_a.FontWeight = lbl_TC1_b.FontWeight = lbl_TC1_c.FontWeight = lbl_TC1_d.FontWeight = lbl_TC1_e.FontWeight = lbl_TC1_f.FontWeight = lbl_TC1_g.FontWeight = FontWeights.Normal;
              
                try { Transmitter.NonLinear_coef1 = (float)Convert.ToDouble(txt_NL1_a.Text); }
                catch
                {
                    this.txt_NL1_a.Foreground = this.lbl_NL1_a.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_NL1_a.FontWeight = this.lbl_NL1_a.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.NonLinear_coef2 = (float)Convert.ToDouble(txt_NL1_b.Text); }
                catch
                {
                    this.txt_NL1_b.Foreground = this.lbl_NL1_b.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_NL1_b.FontWeight = this.lbl_NL1_b.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.NonLinear_coef3 = (float)Convert.ToDouble(txt_NL1_c.Text); }
                catch
                {
                    this.txt_NL1_c.Foreground = this.lbl_NL1_c.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_NL1_c.FontWeight = this.lbl_NL1_c.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.NonLinear_coef4 = (float)Convert.ToDouble(txt_NL1_d.Text); }
                catch
                {
                    this.txt_NL1_d.Foreground = this.lbl_NL1_d.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_NL1_d.FontWeight = this.lbl_NL1_d.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.TC_coef1 = (float)Convert.ToDouble(txt_TC1_a.Text); }
                catch
                {
                    this.txt_TC1_a.Foreground = this.lbl_TC1_a.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_TC1_a.FontWeight = this.lbl_TC1_a.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.TC_coef2 = (float)Convert.ToDouble(txt_TC1_b.Text); }
                catch
                {
                    this.txt_TC1_b.Foreground = this.lbl_TC1_b.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_TC1_b.FontWeight = this.lbl_TC1_b.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.TC_coef3 = (float)Convert.ToDouble(txt_TC1_c.Text); }
                catch
                {
                    this.txt_TC1_c.Foreground = this.lbl_TC1_c.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_TC1_c.FontWeight = this.lbl_TC1_c.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.TC_coef4 = (float)Convert.ToDouble(txt_TC1_d.Text); }
                catch
                {
                    this.txt_TC1_d.Foreground = this.lbl_TC1_d.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_TC1_d.FontWeight = this.lbl_TC1_d.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }

                // The checkbox states pick the equation: both checked gives _INLT, linearity only
                // gives _INL, temperature only gives _ITC, and anything else, including an
                // indeterminate checkbox, gives the plain _I equation.
                if ((chk_Linearity.IsChecked == true) && (chk_temp_Correction.IsChecked == true))
                {
                    Transmitter.equation = Equations.IXSAVIO_EQUATION_INLT;
                }
                else if ((chk_Linearity.IsChecked == true) && (chk_temp_Correction.IsChecked == false))
                {
                    Transmitter.equation = Equations.IXSAVIO_EQUATION_INL;
                }
                else if ((chk_Linearity.IsChecked == false) && (chk_temp_Correction.IsChecked == true))
                {
                    Transmitter.equation = Equations.IXSAVIO_EQUATION_ITC;
                }
                else
                {
                    Transmitter.equation = Equations.IXSAVIO_EQUATION_I;
                }

            }
            catch
            {
                MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                ret_value = false;
            }
            return ret_value;
        }

        /// <summary>
        /// Same steps as the first-layout overload, plus the extra temperature coefficients e, f
        /// and g, so up to eleven coefficient warnings can appear in one pass.
        /// </summary>
        private bool Load_Sensor_Config(ref MSTRANS_Functions.Transmitter_struct_v2 Transmitter)
        {
            bool ret_value = true;
            //Sensor type
            try
            {
               
                Transmitter.Sensor_Model = cmbBox_Sensor_Type.Text;
                Transmitter.Serial_Number_IXSAVIO = txtBox_Serial_Number.Text;                
                Transmitter.MinimumSensorVal = (short)UpDown_Min_Sensor.Value;
                Transmitter.MaximumSensorVal = (short)UpDown_Max_Sensor.Value;
                Transmitter.SensorSensivity = (float)Convert.ToDouble(UpDown_Sensitivity.Value);
                Transmitter.Current_Out_Offset = (short)UpDown_CurrOffset.Value;

                txt_NL1_a.Foreground = txt_NL1_b.Foreground = txt_NL1_c.Foreground = txt_NL1_d.Foreground = lbl_NL1_a.Foreground = lbl_NL1_b.Foreground = lbl_NL1_c.Foreground = lbl_NL1_d.Foreground = txt_TC1_a.Foreground = txt_TC1_b.Foreground = txt_TC1_c.Foreground = txt_TC1_d.Foreground = txt_TC1_e.Foreground = txt_TC1_f.Foreground = txt_TC1_g.Foreground = lbl_TC1_a.Foreground = lbl_TC1_b.Foreground = lbl_TC1_c.Foreground = lbl_TC1_d.Foreground = lbl_TC1_e.Foreground = lbl_TC1_f.Foreground = lbl_TC1_g.Foreground = System.Windows.Media.Brushes.Black;            
                txt_NL1_a.FontWeight = txt_NL1_b.FontWeight = txt_NL1_c.FontWeight = txt_NL1_d.FontWeight = lbl_NL1_a.FontWeight = lbl_NL1_b.FontWeight = lbl_NL1_c.FontWeight = lbl_NL1_d.FontWeight = txt_TC1_a.FontWeight = txt_TC1_b.FontWeight = txt_TC1_c.FontWeight = txt_TC1_d.FontWeight = txt_TC1_e.FontWeight = txt_TC1_f.FontWeight = txt_TC1_g.FontWeight = lbl_TC1_a.FontWeight = lbl_TC1_b.FontWeight = lbl_TC1_c.FontWeight = lbl_TC1_d.FontWeight = lbl_TC1_e.FontWeight = lbl_TC1_f.FontWeight = lbl_TC1_g.FontWeight = FontWeights.Normal;

                try { Transmitter.NonLinear_coef1 = (float)Convert.ToDouble(txt_NL1_a.Text); }
                catch
                {
                    this.txt_NL1_a.Foreground = this.lbl_NL1_a.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_NL1_a.FontWeight = this.lbl_NL1_a.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.NonLinear_coef2 = (float)Convert.ToDouble(txt_NL1_b.Text); }
                catch
                {
                    this.txt_NL1_b.Foreground = this.lbl_NL1_b.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_NL1_b.FontWeight = this.lbl_NL1_b.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.NonLinear_coef3 = (float)Convert.ToDouble(txt_NL1_c.Text); }
                catch
                {
                    this.txt_NL1_c.Foreground = this.lbl_NL1_c.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_NL1_c.FontWeight = this.lbl_NL1_c.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.NonLinear_coef4 = (float)Convert.ToDouble(txt_NL1_d.Text); }
                catch
                {
                    this.txt_NL1_d.Foreground = this.lbl_NL1_d.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_NL1_d.FontWeight = this.lbl_NL1_d.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.TC_coef1 = (float)Convert.ToDouble(txt_TC1_a.Text); }
                catch
                {
                    this.txt_TC1_a.Foreground = this.lbl_TC1_a.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_TC1_a.FontWeight = this.lbl_TC1_a.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.TC_coef2 = (float)Convert.ToDouble(txt_TC1_b.Text); }
                catch
                {
                    this.txt_TC1_b.Foreground = this.lbl_TC1_b.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_TC1_b.FontWeight = this.lbl_TC1_b.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.TC_coef3 = (float)Convert.ToDouble(txt_TC1_c.Text); }
                catch
                {
                    this.txt_TC1_c.Foreground = this.lbl_TC1_c.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_TC1_c.FontWeight = this.lbl_TC1_c.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.TC_coef4 = (float)Convert.ToDouble(txt_TC1_d.Text); }
                catch
                {
                    this.txt_TC1_d.Foreground = this.lbl_TC1_d.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_TC1_d.FontWeight = this.lbl_TC1_d.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.TC_coef5 = (float)Convert.ToDouble(txt_TC1_e.Text); }
                catch
                {
                    this.txt_TC1_e.Foreground = this.lbl_TC1_e.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_TC1_e.FontWeight = this.lbl_TC1_e.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.TC_coef6 = (float)Convert.ToDouble(txt_TC1_f.Text); }
                catch
                {
                    this.txt_TC1_f.Foreground = this.lbl_TC1_f.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_TC1_f.FontWeight = this.lbl_TC1_f.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }
                try { Transmitter.TC_coef7 = (float)Convert.ToDouble(txt_TC1_g.Text); }
                catch
                {
                    this.txt_TC1_g.Foreground = this.lbl_TC1_g.Foreground = System.Windows.Media.Brushes.Red;
                    this.txt_TC1_g.FontWeight = this.lbl_TC1_g.FontWeight = FontWeights.Bold;
                    MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                    ret_value = false;
                }

                if ((chk_Linearity.IsChecked == true) && (chk_temp_Correction.IsChecked == true))
                {
                    Transmitter.equation = Equations.IXSAVIO_EQUATION_INLT;
                }
                else if ((chk_Linearity.IsChecked == true) && (chk_temp_Correction.IsChecked == false))
                {
                    Transmitter.equation = Equations.IXSAVIO_EQUATION_INL;
                }
                else if ((chk_Linearity.IsChecked == false) && (chk_temp_Correction.IsChecked == true))
                {
                    Transmitter.equation = Equations.IXSAVIO_EQUATION_ITC;
                }
                else
                {
                    Transmitter.equation = Equations.IXSAVIO_EQUATION_I;
                }

            }
            catch
            {
                MessageBox.Show(Functions.Get_Translation_Phrase("ERROR_VALUES"), "Loading Sensor Config", MessageBoxButton.OK, MessageBoxImage.Warning);
                ret_value = false;
            }
            return ret_value;
        }

        /// <summary>
        /// Function to read the input mV, irradiance and temperature from the device
        /// </summary>
        private void readMvIrrTemp(ref MSTRANS_Functions.Transmitter_struct_v2 Transmitter)
        {
            // Reads a three-value array laid out as mV, irradiance, temperature. This overload
            // does no device check or cursor change; btn_read_temp_Click does both before calling
            // it.
            try
            {
                Double mV, irr, temp;
                Double[] value = Functions.Read_MV_IRR_TMP();
                mV = value[0];
                irr = value[1];
                temp = value[2];
                // Temperature is shown only when the struct's stored equation includes temperature
                // correction. That equation comes from the last read or compile, not from the
                // current checkbox.
                if ((Transmitter.equation == Equations.IXSAVIO_EQUATION_INLT) ||
                    (Transmitter.equation == Equations.IXSAVIO_EQUATION_ITC))
                {
                    // 65535 is shown as above range, and anything at or below -273.15 as below
                    // range. Other values get two decimals, so 23.456 shows 23.46.
                    if (temp == 65535)
                    {
                        txt_Temp.Text = " > Máx";
                    }
                    else if (temp <= -273.15)
                    {
                        txt_Temp.Text = " < Min";
                    }
                    else
                    {
                        txt_Temp.Text = String.Format("{0:0.00}", temp);
                    }
                   
                }
                else
                {
                    txt_Temp.Text = "NA";
                }
                // The same 65535 value turns the mV and irradiance readouts into dashes. mV keeps
                // four decimals, so 12.34567 shows 12.3457.
                if (mV != 65535)
                {
                    txt_Input_mV.Text = String.Format("{0:0.0000}", mV);
                }
                else
                {
                    txt_Input_mV.Text = "-----";
                }
                if (irr != 65535)
                {
                    txt_Irradiance_Info.Text = String.Format("{0:0.00}", irr);
                }
                else
                {
                    txt_Irradiance_Info.Text = "-----";
                }
            }
            catch { }
        }

        /// <summary>
        /// Does its own device lookup and model check, so when called from btn_read_temp_Click the
        /// device is queried and validated a second time. On a mismatch, all three readouts show
        /// dashes.
        /// </summary>
        private void readMvIrrTemp(ref MSTRANS_Functions.Transmitter_struct Transmitter)
        {
            try
            {
                this.SetControlInactive();
                Device_Info = Functions.Get_Device_Info();
                if (Validate_Model(Device_Info.Model_String) == Func_Return.DEVICE_FOUND)
                {
                    Double mV, irr, temp;
                    Double[] value = Functions.Read_MV_IRR_TMP();
                    mV = value[0];
                    irr = value[1];
                    temp = value[2];
                    if ((Transmitter.equation == Equations.IXSAVIO_EQUATION_INLT) ||
                        (Transmitter.equation == Equations.IXSAVIO_EQUATION_ITC))
                    {
                        if (temp == 65535)
                        {
                            txt_Temp.Text = " > Máx";
                        }
                        else if (temp <= -273.15)
                        {
                            txt_Temp.Text = " < Min";
                        }
                        else
                        {
                            txt_Temp.Text = String.Format("{0:0.00}", temp);
                        }
                    }
                    else
                    {
                        txt_Temp.Text = "NA";
                    }
                    if (mV != 65535)
                    {
                        txt_Input_mV.Text = String.Format("{0:0.0000}", mV);
                    }
                    else
                    {
                        txt_Input_mV.Text = "-----";
                    }
                    if (irr != 65535)
                    {
                        txt_Irradiance_Info.Text = String.Format("{0:0.00}", irr);
                    }
                    else
                    {
                        txt_Irradiance_Info.Text = "-----";
                    }
                }
                else
                {
                    txt_Input_mV.Text = "-----";
                    txt_Irradiance_Info.Text = "-----";
                    txt_Temp.Text = "-----";
                }
            }
            catch { }
            // Runs after the swallowed catch, so the cursor is restored even after an exception.
            SetControlActive();
        }

        float ConvertString_to_Float(String str)
        {
            float Temp = 0;
            return Temp;
        }

        /// <summary>
        /// Function used to send the values to the device opened
        /// </summary>
        /// <returns>FUNC_RETURN return code</returns>
        public Func_Return Write_Configuration()
        {
            // ret stays EXCEPTION unless the send returns a code, so a NONE type or a failed
            // compile is reported as a failed write.
            Func_Return ret = Func_Return.EXCEPTION;

            // The status is posted before IsWritting_device is set; otherwise updateLabel would
            // drop it.
            updateLabel(lblStatus, Functions.Get_Translation_Phrase("WRITTING_DEVICE"), Brushes.Black);
            updatePgBar(pgBarStatus, 25, Visibility.Visible, System.Windows.Media.Brushes.Blue);
            IsWritting_device = true;

            Keyboard.Focus(btn_read_temp);
            SetControlInactive();
            Device_Info = Functions.Get_Device_Info();
            Func_Return validate_ret = Validate_Model(Device_Info.Model_String);
            updatePgBar(pgBarStatus, 50, Visibility.Visible, System.Windows.Media.Brushes.Blue);
            if (validate_ret != Func_Return.DEVICE_FOUND)
            {
                ret = validate_ret;
                IsWritting_device = false;
                updateLabel(lblStatus, Functions.Get_Translation_Phrase("DEVICE_NOT_FOUND"), Brushes.Red);
                updatePgBar(pgBarStatus, 100, Visibility.Visible, System.Windows.Media.Brushes.Red);
            }
            else
            {

                // The current device configuration is read first and then overlaid with form
                // values. Fields the form does not edit, such as versions and current limits, are
                // sent back as the device reported them.
                if (Device_Info.Firmware_Version.Major == 2)
                {
                    this.Transmitter_conf_v2 = Functions.Get_Configurations_From_Device_v2(this.WorkingModel.ToString());
                    updatePgBar(pgBarStatus, 75, Visibility.Visible, System.Windows.Media.Brushes.Blue);

                    // && short-circuits, so the form is compiled only when the read returned a
                    // real type, and a compile failure skips the send.
                    if (Transmitter_conf_v2.Transmitter_Type != (ushort)Device_Models.NONE && Compile_Transmitter_Info(ref Transmitter_conf_v2) == true)
                    {
                        ret = Functions.Send_Configuration_to_Device(this.Transmitter_conf_v2, this.gridMain);
                    }                    
                }
                else
                {
                    this.Transmitter_conf = Functions.Get_Configurations_From_Device(this.WorkingModel.ToString());                    
                    updatePgBar(pgBarStatus, 75, Visibility.Visible, System.Windows.Media.Brushes.Blue);

                    if (Transmitter_conf.Transmitter_Type != (ushort)Device_Models.NONE && Compile_Transmitter_Info(ref Transmitter_conf) == true)
                    {
                        ret = Functions.Send_Configuration_to_Device(this.Transmitter_conf, this.gridMain);
                    }                    
                }

                // Only NO_ERROR counts as success. The fields are then reloaded from the struct
                // that was sent. That rewrites the controls, and through their handlers it can
                // mark an open file unsaved.
                if (ret == Func_Return.NO_ERROR)
                {
                    IsWritting_device = false;
                    updateLabel(lblStatus, Functions.Get_Translation_Phrase("DEVICE_WRITTED_OK"), Brushes.Green);
                    
                    updatePgBar(pgBarStatus, 100, Visibility.Visible, System.Windows.Media.Brushes.Green);
                    if (Device_Info.Firmware_Version.Major == 2)
                    {
                        Load_Sensor_Fields(Transmitter_conf_v2);
                    }
                    else
                    {
                        Load_Sensor_Fields(Transmitter_conf);
                    }
                    
                }
                else
                {
                    IsWritting_device = false;
                    // The flag is cleared first so this failure status reaches the label.
                    updateLabel(lblStatus, Functions.Get_Translation_Phrase("DEVICE_WRITTED_NOK"), Brushes.Red);

                    updatePgBar(pgBarStatus, 100, Visibility.Visible, System.Windows.Media.Brushes.Red);
                }
            }
            // Reached on both branches, so the wait cursor set above is cleared after success,
            // failure or a validation mismatch.
            SetControlActive();
            return ret;
        }

        private void SetControlInactive()
        {
            // Only the cursor changes; no control is disabled.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
        }

        private void SetControlActive()
        {
            // Clears the override cursor and resets grid_control's opacity. Each device operation
            // here calls this after SetControlInactive.
            System.Windows.Input.Mouse.OverrideCursor = null;                    
            this.grid_control.Opacity = 1;          
        }
      
        /// <summary>
        /// Function used to load the configurations from the default file
        /// </summary>
        /// <returns>FUNC_RETURN return code</returns>
        public Func_Return Load_Default_Settings()
        {
            
            // Delegates to Functions and passes its code through; the form controls are not
            // refreshed here.
            Func_Return ret = Functions.Load_default_settings();            
            return ret;
        }
        /// <summary>
        /// Save the actual configurations in the opened file. 
        /// </summary>
        /// <returns>FUNC_RETURN return code</returns>
        public Func_Return Save_Configuration()
        {
            return SaveFunction();
        }
        /// <summary>
        /// Open a dialog to select the file to save the actual configurations. 
        /// </summary>    
        /// <returns>Func_Return with the respective return code</returns>
        public Func_Return SaveAs_Configuration()
        {
            // Forcing FileOpen to false makes SaveFunction show the file dialog. The old state
            // comes back only if the save failed and FilePath is unchanged, which means the dialog
            // was cancelled. If a path was chosen but the compile or write failed, FilePath
            // already points at the new file and FileOpen stays false.
            bool fileOpen = this.FileOpen;
            string filePath = this.FilePath;
            this.FileOpen = false;
            Func_Return ret = SaveFunction();
            if (ret != Func_Return.FILE_SAVED && this.FilePath == filePath)
                this.FileOpen = fileOpen;   // dialog cancelled: the open file stays open
            return ret;
        }
        /// <summary>
        /// Modal Yes/No box with an empty title; the answer goes back to the caller unchanged.
        /// </summary>
        public MessageBoxResult AskForConfirmation(string strQuestion2User)
        {
            return System.Windows.MessageBox.Show(strQuestion2User, "", MessageBoxButton.YesNo, MessageBoxImage.Question);         
        }
        /// <summary>
        /// With a file open, it writes straight to FilePath; otherwise it asks for a path first.
        /// The form is compiled into Transmitter_conf_v2, and that struct is saved whatever
        /// firmware the device has. Cancel, a failed compile and an EXCEPTION from Functions all
        /// give FILE_NOT_SAVED, and any exception here gives EXCEPTION.
        /// </summary>
        private Func_Return SaveFunction()
        {
            SaveFileDialog FileSelected;
            DialogResultConverter converter = new System.Windows.DialogResultConverter();
            Func_Return ret;
            try
            {
                FileSelected = new SaveFileDialog();
                FileSelected.CheckPathExists = true;
                FileSelected.DefaultExt = ".xml";
                FileSelected.Filter = "XML files|*.xml";
                if (this.FileOpen == false)
                {
                    if (FileSelected.ShowDialog() == false)
                    {
                        return Func_Return.FILE_NOT_SAVED;
                    }
                    // Path and name are stored before the save is attempted, so they keep the new
                    // choice even when a later step fails.
                    FilePath = FileSelected.FileName;
                    FileName = FileSelected.SafeFileName;
                }
                // A coefficient that fails to parse aborts the save after its warning and leaves
                // FileSaved as it was.
                if (!Compile_Transmitter_Info(ref Transmitter_conf_v2))
                {
                    return Func_Return.FILE_NOT_SAVED;
                }
                // Only EXCEPTION from the saver counts as failure; any other code proceeds as
                // saved.
                if (Functions.Save_Configuration(Transmitter_conf_v2, FilePath, this.WorkingModel) == Func_Return.EXCEPTION)
                {
                    return Func_Return.FILE_NOT_SAVED;
                }
                // Writing the bare name to txtFileName removes the asterisk and raises
                // FileNameChanged for the host.
                FileSaved = true;
                FileOpen = true;
                txtFileName.Text = FileName;
                ret = Func_Return.FILE_SAVED;
            }
            catch
            {
                ret = Func_Return.EXCEPTION;
            }

            return ret;
        }
        /// <summary>
        /// Open a dialog window to select the file to be open. 
        /// </summary>    
        /// <returns>
        /// Func_Return with the respective return code
        /// </returns>
        public Func_Return OpenConfiguration()
        {
            try
            {
                Func_Return ret;
                OpenFileDialog FileSelected = new OpenFileDialog();
                DialogResultConverter converter = new System.Windows.DialogResultConverter();
                FileSelected.CheckPathExists = true;
                FileSelected.DefaultExt = ".xml";
                FileSelected.Filter = "XML files|*.xml";
                // On unsaved changes the user is asked first. Yes saves, and the open is aborted
                // if that save fails; No discards the changes; Cancel aborts the open.
                if ((this.FileOpen == true) && (this.FileSaved == false))
                {
                    MessageBoxResult question_ret = System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("UNSAVED_QUESTION") + " " + this.FileName + " ?", "IXSAVIO Sense Configurator", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    if (question_ret == MessageBoxResult.Yes)
                    {
                        if (Save_Configuration() != Func_Return.FILE_SAVED)
                            return Func_Return.FILE_NOT_OPEN;
                    }
                    else if (question_ret == MessageBoxResult.Cancel)
                    {
                        return Func_Return.FILE_NOT_OPEN;
                    }
                }
                // Cancelling the file dialog returns FILE_NOT_OPEN and leaves the current file and
                // form untouched.
                if (FileSelected.ShowDialog() == false)
                {
                    return Func_Return.FILE_NOT_OPEN;
                }
                // The file is read into Transmitter_conf_v2 by reference. Only MODEL_NOT_SUPPORTED
                // and EXCEPTION are treated as failures, and every other code proceeds as a
                // successful open.
                ret = Functions.Open_Configuration(ref Transmitter_conf_v2, FileSelected.FileName, this.WorkingModel);
                if (ret == Func_Return.MODEL_NOT_SUPPORTED)
                {
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALID_CONFIG"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return ret;
                }
                if (ret == Func_Return.EXCEPTION)
                {
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("CORRUPT_FILE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return ret;
                }
                // FileOpen is set before the fields load, so change handlers fired while loading
                // mark the file unsaved and add an asterisk. The two assignments after
                // Load_Sensor_Fields then restore the plain name and FileSaved, so they must stay
                // after it.
                FileOpen = true;
                FilePath = FileSelected.FileName;
                this.FileName = FileSelected.SafeFileName;
                //update each value in textboxes
                Load_Sensor_Fields(Transmitter_conf_v2);
                txtFileName.Text = this.FileName;

                FileSaved = true;
                return ret;
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
        }
        /// <summary>
        /// Open the configuration located in the respective path. 
        /// </summary>
        /// <param name="filePath">
        /// String with the path to be opened
        /// </param>
        /// <param name="fileName">
        /// String with the file name 
        /// </param>
        /// <returns>Func_Return with the respective return code</returns>
        public Func_Return OpenConfiguration(string filePath, string fileName)
        {
            // Same as the dialog version but without the unsaved-changes prompt. The caller
            // supplies the path and the display name separately.
            try
            {
                Func_Return ret = Functions.Open_Configuration(ref Transmitter_conf_v2, filePath, this.WorkingModel);
                if (ret == Func_Return.MODEL_NOT_SUPPORTED)
                {
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("INVALID_CONFIG"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return ret;
                }
                if (ret == Func_Return.EXCEPTION)
                {
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("CORRUPT_FILE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return ret;
                }
                // Same ordering rule: FileOpen comes before loading, and the plain name and
                // FileSaved come after, so the unsaved marks raised while loading are cleared.
                FileOpen = true;
                FilePath = filePath;
                this.FileName = fileName;               
                Load_Sensor_Fields(Transmitter_conf_v2);
                txtFileName.Text = this.FileName;
                
                FileSaved = true;
                return ret;
            }
            catch
            {

                return Func_Return.EXCEPTION;

            }

        }
        /// <summary>
        /// FUNCTION TO BE USED BY THE MAIN WINDOWS
        /// This function is used to set the language in the integration time window
        /// </summary>
        /// <param name="Language">
        /// String to reference the respective language selected
        /// </param>
        public void Set_Language(System.String Language)
        {
            // Only records the language in Functions; captions keep their old text until
            // Set_Strings2User runs again.
            Functions.Set_Language_Selected(Language);
        }
        /// <summary>
        /// FUNCTION TO BE USED BY THE MAIN WINDOWS
        /// This function is used to create the PDF
        /// </summary>
        public void createPDF_v1()
        {
            // Reads the device again and builds a report only when that read returns NO_ERROR. Any
            // other result returns silently, after Read_Configuration has shown its own status.
            System.Drawing.Image ProductImage = null;
            Device_Info = Functions.Get_Device_Info();
            if (Read_Configuration(Device_Info) == Func_Return.NO_ERROR)
            {
                ReportPDF.ReportPDF library = new ReportPDF.ReportPDF();


                ReportPDF.ReportPDF.Transmitter_Report_Struct trans = new ReportPDF.ReportPDF.Transmitter_Report_Struct();
                trans.Model = this.WorkingModel.ToString();
                // Model is assigned three times: the model name, then the sensor model, and
                // finally the translated report title, which is the value the report receives.
                trans.Sensor_Model = trans.Model = Transmitter_conf.Sensor_Model;
                trans.Sensitivity = Transmitter_conf.SensorSensivity.ToString();
                trans.outputUnits = "mA";

                // Day, month and year are joined with hyphens, without zero padding.
                trans.ConfigurationDate = DateTime.Today.Day.ToString()
                                        + "-" + DateTime.Today.Month.ToString()
                                        + "-" + DateTime.Today.Year.ToString();

                // Version parts are joined as major.middle.minor.
                trans.FW_Version = Transmitter_conf.Firmware_Version.Major.ToString() + "." + Transmitter_conf.Firmware_Version.Midle.ToString() + "." +
                                                        Transmitter_conf.Firmware_Version.Minor.ToString();
                trans.HW_Version = Transmitter_conf.Hardware_Version.Major.ToString() + "." + Transmitter_conf.Hardware_Version.Midle.ToString() + "." +
                                                        Transmitter_conf.Hardware_Version.Minor.ToString();
                //Input Limits
                trans.InputMax = Transmitter_conf.MaximumSensorVal.ToString();
                trans.InputMin = Transmitter_conf.MinimumSensorVal.ToString();

                trans.SerialNumber = Transmitter_conf.Serial_Number_IXSAVIO.ToString();
                trans.inputUnits = Functions.Get_Translation_Phrase("INPUT_UNITS");
                //Current Limits 
                trans.CurrMax = ((decimal)Transmitter_conf.Current_Max / 10).ToString();
                trans.CurrMin = ((decimal)Transmitter_conf.Current_Min / 10).ToString();
                trans.CurrOffset = ((decimal)Transmitter_conf.Current_Out_Offset / 100).ToString() + Functions.Get_Translation_Phrase("CURR_OFFSET_UNITS");

                trans.Equation = Transmitter_conf.equation.ToString();
                trans.NonLinear1 = String.Format("{0:0.####E+0}", Transmitter_conf.NonLinear_coef1);
                trans.NonLinear2 = String.Format("{0:0.####E+0}", Transmitter_conf.NonLinear_coef2);
                trans.NonLinear3 = String.Format("{0:0.####E+0}", Transmitter_conf.NonLinear_coef3);
                trans.NonLinear4 = String.Format("{0:0.####E+0}", Transmitter_conf.NonLinear_coef4);
                trans.TC1 = String.Format("{0:0.####E+0}", Transmitter_conf.TC_coef1);
                trans.TC2 = String.Format("{0:0.####E+0}", Transmitter_conf.TC_coef2);
                trans.TC3 = String.Format("{0:0.####E+0}", Transmitter_conf.TC_coef3);
                trans.TC4 = String.Format("{0:0.####E+0}", Transmitter_conf.TC_coef4);             

                // The save dialog suggests the serial number as the file name; cancelling returns
                // before any image is loaded.
                SaveFileDialog select = new SaveFileDialog();
                DialogResultConverter converter = new System.Windows.DialogResultConverter();
                select.CheckPathExists = true;
                select.DefaultExt = ".pdf";
                select.Filter = "PDF files|*.pdf";
                select.FileName = trans.SerialNumber;
                if (select.ShowDialog() == false)
                {
                    return;
                }
                trans.FilePath2Save = select.FileName;
                trans.Model = Functions.Get_Translation_Phrase("REPORT_TITLE");
                // Image.FromFile throws if an image is missing or unreadable. Nothing in this
                // method catches it, so the exception reaches the caller.
                System.Drawing.Image Layout = System.Drawing.Image.FromFile(appPath + ReportLayoutPath + LayoutName + this.WorkingModel + ".jpg");

                ProductImage = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + this.WorkingModel + ".png");
                System.Drawing.Image ProductConnections = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + this.WorkingModel + "_CONNECTIONS.png");
                                
                // A non-null return is shown as a warning; null is taken as success and nothing is
                // shown.
                string ret = library.TransmitterHeadReport(trans, Layout, ProductImage, ProductConnections, Functions.Get_Language_Selected());
                // The images are disposed after the report call, which releases the file handles
                // that FromFile keeps open.
                Layout.Dispose();
                ProductImage.Dispose();
                ProductConnections.Dispose();
                if (ret != null)
                {
                    System.Windows.MessageBox.Show(ret, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                }               
            }           
        }

        /// <summary>
        /// Same flow as createPDF_v1, but it reads from Transmitter_conf_v2 and also fills the
        /// report's fifth to seventh temperature coefficients.
        /// </summary>
        public void createPDF_v2()
        {
            System.Drawing.Image ProductImage = null;
            Device_Info = Functions.Get_Device_Info();
            if (Read_Configuration(Device_Info) == Func_Return.NO_ERROR)
            {
                ReportPDF.ReportPDF library = new ReportPDF.ReportPDF();


                ReportPDF.ReportPDF.Transmitter_Report_Struct_v2 trans = new ReportPDF.ReportPDF.Transmitter_Report_Struct_v2();
                trans.Model = this.WorkingModel.ToString();
                trans.Sensor_Model = trans.Model = Transmitter_conf_v2.Sensor_Model;
                trans.Sensitivity = Transmitter_conf_v2.SensorSensivity.ToString();
                trans.outputUnits = "mA";

                trans.ConfigurationDate = DateTime.Today.Day.ToString()
                                        + "-" + DateTime.Today.Month.ToString()
                                        + "-" + DateTime.Today.Year.ToString();

                trans.FW_Version = Transmitter_conf_v2.Firmware_Version.Major.ToString() + "." + Transmitter_conf_v2.Firmware_Version.Midle.ToString() + "." +
                                                        Transmitter_conf_v2.Firmware_Version.Minor.ToString();
                trans.HW_Version = Transmitter_conf_v2.Hardware_Version.Major.ToString() + "." + Transmitter_conf_v2.Hardware_Version.Midle.ToString() + "." +
                                                        Transmitter_conf_v2.Hardware_Version.Minor.ToString();
                //Input Limits
                trans.InputMax = Transmitter_conf_v2.MaximumSensorVal.ToString();
                trans.InputMin = Transmitter_conf_v2.MinimumSensorVal.ToString();

                trans.SerialNumber = Transmitter_conf_v2.Serial_Number_IXSAVIO.ToString();
                trans.inputUnits = Functions.Get_Translation_Phrase("INPUT_UNITS");
                //Current Limits 
                trans.CurrMax = ((decimal)Transmitter_conf_v2.Current_Max / 10).ToString();
                trans.CurrMin = ((decimal)Transmitter_conf_v2.Current_Min / 10).ToString();
                trans.CurrOffset = ((decimal)Transmitter_conf_v2.Current_Out_Offset / 100).ToString() + Functions.Get_Translation_Phrase("CURR_OFFSET_UNITS");

                trans.Equation = Transmitter_conf_v2.equation.ToString();
                trans.NonLinear1 = String.Format("{0:0.####E+0}", Transmitter_conf_v2.NonLinear_coef1);
                trans.NonLinear2 = String.Format("{0:0.####E+0}", Transmitter_conf_v2.NonLinear_coef2);
                trans.NonLinear3 = String.Format("{0:0.####E+0}", Transmitter_conf_v2.NonLinear_coef3);
                trans.NonLinear4 = String.Format("{0:0.####E+0}", Transmitter_conf_v2.NonLinear_coef4);
                trans.TC1 = String.Format("{0:0.####E+0}", Transmitter_conf_v2.TC_coef1);
                trans.TC2 = String.Format("{0:0.####E+0}", Transmitter_conf_v2.TC_coef2);
                trans.TC3 = String.Format("{0:0.####E+0}", Transmitter_conf_v2.TC_coef3);
                trans.TC4 = String.Format("{0:0.####E+0}", Transmitter_conf_v2.TC_coef4);
                trans.TC5 = String.Format("{0:0.####E+0}", Transmitter_conf_v2.TC_coef5);
                trans.TC6 = String.Format("{0:0.####E+0}", Transmitter_conf_v2.TC_coef6);
                trans.TC7 = String.Format("{0:0.####E+0}", Transmitter_conf_v2.TC_coef7);

                SaveFileDialog select = new SaveFileDialog();
                DialogResultConverter converter = new System.Windows.DialogResultConverter();
                select.CheckPathExists = true;
                select.DefaultExt = ".pdf";
                select.Filter = "PDF files|*.pdf";
                select.FileName = trans.SerialNumber;
                if (select.ShowDialog() == false)
                {
                    return;
                }
                trans.FilePath2Save = select.FileName;
                trans.Model = Functions.Get_Translation_Phrase("REPORT_TITLE");
                System.Drawing.Image Layout = System.Drawing.Image.FromFile(appPath + ReportLayoutPath + LayoutName + this.WorkingModel + ".jpg");

                ProductImage = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + this.WorkingModel + ".png");
                System.Drawing.Image ProductConnections = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + this.WorkingModel + "_CONNECTIONS.png");

                string ret = library.TransmitterHeadReport(trans, Layout, ProductImage, ProductConnections, Functions.Get_Language_Selected());
                Layout.Dispose();
                ProductImage.Dispose();
                ProductConnections.Dispose();
                if (ret != null)
                {
                    System.Windows.MessageBox.Show(ret, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }
       
        /// <summary>
        /// Event rised when the main windows is opened
        /// </summary>
        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Tests the control's own Visibility rather than the event's new value. When visible,
            // it copies serial settings through Functions and publishes the current file name;
            // otherwise it publishes an empty name.
            try
            {
                if (this.Visibility == Visibility.Visible)
                {
                    Functions.Copy_Serial_Settings();                    
                }
                if (this.Visibility == Visibility.Visible)
                {
                    FileNameChanged(this.txtFileName.Text);
                }
                else
                {
                    FileNameChanged("");
                }
            }
            catch { }
        }


        ///<summary>
        /// Function to set the string to the user
        ///</summary> 

        #region Handle language
        private void txtBox_Trans_Descritpion_Univ_MouseEnter(object sender, MouseEventArgs e)
        {
            // Tooltips are built on each mouse entry, so their text follows the current language
            // without a reload.
            Functions.Add_ToolTip(txtBox_Serial_Number, Functions.Get_Translation_Phrase("TOOLTIP_DESC"));
        }
        private void cmbBox_Sensor_Type_Univ_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(cmbBox_Sensor_Type, Functions.Get_Translation_Phrase("TOOLTIP_SENSOR"));
        }

        /// <summary>
        /// Only top-row digits, numpad digits and the three separator keys pass. Any other key,
        /// including Backspace, Delete, arrows and minus, is marked handled.
        /// </summary>
        private void txt_Res_Comp_PT100_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 ||
                 e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9 || e.Key == Key.D0 ||
                 e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 ||
                 e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9 ||
                 e.Key == Key.Decimal || e.Key == Key.OemComma || e.Key == Key.OemPeriod)
            {
            }
            else
            {
                e.Handled = true;
            }
        }
        private void btn_Measure_Res_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void UpDown_TimeRefresh_Univ_MouseEnter(object sender, MouseEventArgs e)
        {
        }
        private void UpDown_CurrOffset_PT100_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_CurrOffset, Functions.Get_Translation_Phrase("TOOLTIP_CURR_OFFSET"));
        }

        /// <summary>
        /// Pulls every caption from Functions in the current language. It also sets the status to
        /// red not-synchronised directly, bypassing updateLabel, so the progress bar and the
        /// read/write flags play no part.
        /// </summary>
        public void Set_Strings2User()
        {

            grpBox_configuration.Header = Functions.Get_Translation_Phrase("CONFIGURATION");
            lbl_Serial_Number.Content = Functions.Get_Translation_Phrase("TRANS_DESCRI");

            lbl_Sensor_Type_Univ.Content = Functions.Get_Translation_Phrase("SENSOR_TYPE");

            lbl_Input_Config_PT100.Content = Functions.Get_Translation_Phrase("INPUT_CONFIG");
            lbl_Output_Config_PT100.Content = Functions.Get_Translation_Phrase("OUTPUT_CONFIG");

            lbl_Min_Sensor.Content = Functions.Get_Translation_Phrase("IRRA_MIN");
            lbl_Max_Sensor.Content = Functions.Get_Translation_Phrase("IRRA_MAX");
            lbl_Curr_Offset.Content = Functions.Get_Translation_Phrase("CURRENT_OFFSET");
            lbl_sensitivity.Content = Functions.Get_Translation_Phrase("SENSITIVITY");
           
            lbl_Advanced_settings.Content = Functions.Get_Translation_Phrase("ADV_SETT");
            lbl_Data_From_Sensor.Content = Functions.Get_Translation_Phrase("DATA_FROM_SENSOR");

            chk_Linearity.Content = Functions.Get_Translation_Phrase("LINEAR_CORRECTION");
            chk_temp_Correction.Content = Functions.Get_Translation_Phrase("TEMP_CORRECTION");
            

            lbl_Input_mv.Content = Functions.Get_Translation_Phrase("INPUT_MV");
            lbl_Irradiance_Info.Content = Functions.Get_Translation_Phrase("IRRADIANCE");
            lbl_Temperature.Content = Functions.Get_Translation_Phrase("TEMPERATURE");
            btn_read_temp.Content = Functions.Get_Translation_Phrase("READ");

            lbl_4mA_Unit.Content = Functions.Get_Translation_Phrase("FOURMA");
            lbl_20mA_Unit.Content = Functions.Get_Translation_Phrase("TWENTYMA");

            lbl_NL_equation.Content = Functions.Get_Translation_Phrase("LINIARITY_EQUATION");
            lbl_TC_equation.Content = Functions.Get_Translation_Phrase("TEMPERATURE_EQUATION_V2");
                   
            lblStatusTitle.Content = Functions.Get_Translation_Phrase("STATUS_LABEL");
            lblStatus.Content = Functions.Get_Translation_Phrase("NOT_SYNCHRO");
            lblStatus.Foreground = System.Windows.Media.Brushes.Red;


        }
        #endregion
        /// <summary>
        /// Function to validate the struct readed and the Gui selection 
        /// </summary>
        /// <param name="deviceInfo">
        /// Device_Info_struct with the device model readed
        /// </param>
        /// <returns>
        /// Return false if the models don't match
        /// </returns>
        private Func_Return Validate_Model(Device_Models deviceInfo)
        {
            // A matching model returns DEVICE_FOUND with no UI. NONE gives DEVICE_NOT_FOUND, and
            // any other model gives MODEL_NOT_SUPPORTED, each after a modal message; the wait
            // cursor is cleared once that message closes.
            if (deviceInfo != this.WorkingModel)
            {
                if (deviceInfo == Device_Models.NONE)
                {
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("GET_DEVICE_INFO"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    Mouse.OverrideCursor = null;
                    return Func_Return.DEVICE_NOT_FOUND;
                }
                else
                {
                    System.Windows.MessageBox.Show(Functions.Get_Translation_Phrase("WRONG_DEVICE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    Mouse.OverrideCursor = null;
                    return Func_Return.MODEL_NOT_SUPPORTED;
                }
            }
            return Func_Return.DEVICE_FOUND;
        }
        /// <summary>
        /// Function to hide or show the advanced fiels options
        /// </summary>
        /// <returns></returns>
        public System.Boolean HideShowAdvancedOptions()
        {
            // Uses the advanced-settings label's visibility as the toggle state. Hidden shows all
            // advanced controls and enables the serial number box; visible hides them and disables
            // it. Load_grid then runs, which also resets the current offset to 0, and the new
            // AdvancedOptions value is returned.
            if (lbl_Advanced_settings.Visibility == Visibility.Hidden)
            {

                chk_Linearity.Visibility = chk_temp_Correction.Visibility = lbl_TC_equation.Visibility = lbl_NL_equation.Visibility = lbl_NL1_a.Visibility = lbl_NL1_b.Visibility = lbl_NL1_c.Visibility = lbl_NL1_d.Visibility = lbl_TC1_a.Visibility =
                lbl_TC1_b.Visibility = lbl_TC1_c.Visibility = lbl_TC1_d.Visibility = lbl_TC1_e.Visibility = lbl_TC1_f.Visibility = lbl_TC1_g.Visibility = txt_NL1_a.Visibility = txt_NL1_b.Visibility = txt_NL1_c.Visibility = txt_NL1_d.Visibility = txt_TC1_a.Visibility = 
                txt_TC1_b.Visibility = txt_TC1_c.Visibility = txt_TC1_d.Visibility = txt_TC1_e.Visibility = txt_TC1_f.Visibility = txt_TC1_g.Visibility = lbl_Advanced_settings.Visibility = rect_Advanced_settings.Visibility = rect_Advanced_settings_2.Visibility = Visibility.Visible;
                
                txtBox_Serial_Number.IsEnabled = true;
                this.AdvancedOptions = true;
            }
            else
            {

                chk_Linearity.Visibility = chk_temp_Correction.Visibility = lbl_TC_equation.Visibility = lbl_NL_equation.Visibility = lbl_NL1_a.Visibility = lbl_NL1_b.Visibility = lbl_NL1_c.Visibility = lbl_NL1_d.Visibility = lbl_TC1_a.Visibility =
                lbl_TC1_b.Visibility = lbl_TC1_c.Visibility = lbl_TC1_d.Visibility = lbl_TC1_e.Visibility = lbl_TC1_f.Visibility = lbl_TC1_g.Visibility = txt_NL1_a.Visibility = txt_NL1_b.Visibility = txt_NL1_c.Visibility = txt_NL1_d.Visibility = txt_TC1_a.Visibility =
                txt_TC1_b.Visibility = txt_TC1_c.Visibility = txt_TC1_d.Visibility = txt_TC1_e.Visibility = txt_TC1_f.Visibility = txt_TC1_g.Visibility = lbl_Advanced_settings.Visibility = rect_Advanced_settings.Visibility = rect_Advanced_settings_2.Visibility = Visibility.Hidden;

                txtBox_Serial_Number.IsEnabled = false;
                this.AdvancedOptions = false;
            }
            Load_grid();
            return this.AdvancedOptions;
        }

        private void chk_Linearity_Checked(object sender, RoutedEventArgs e)
        {
            // Enables the four linearity boxes and shows not-synchronised; ConfigChanged is not
            // raised here.
            txt_NL1_a.IsEnabled = txt_NL1_b.IsEnabled = txt_NL1_c.IsEnabled = txt_NL1_d.IsEnabled = true;
            updateLabel(lblStatus, Functions.Get_Translation_Phrase("NOT_SYNCHRO"), System.Windows.Media.Brushes.Red);
        }

        private void chk_Linearity_Unchecked(object sender, RoutedEventArgs e)
        {
            txt_NL1_a.IsEnabled = txt_NL1_b.IsEnabled = txt_NL1_c.IsEnabled = txt_NL1_d.IsEnabled =  false;
            updateLabel(lblStatus, Functions.Get_Translation_Phrase("NOT_SYNCHRO"), System.Windows.Media.Brushes.Red);
            // Unchecking replaces the linearity text with 0E+0, 1E+0, 0E+0 and 0E+0, so a later
            // compile stores those values instead of the earlier ones.
            txt_NL1_a.Text = String.Format("{0:0.####E+0}", 0);
            txt_NL1_b.Text = String.Format("{0:0.####E+0}", 1);
            txt_NL1_c.Text = String.Format("{0:0.####E+0}", 0);
            txt_NL1_d.Text = String.Format("{0:0.####E+0}", 0);

        }

        private void chk_temp_Correction_Unchecked(object sender, RoutedEventArgs e)
        {
            // Disables all seven temperature boxes and the temperature readout, then writes 1E+0
            // to the first box and 0E+0 to the rest.
            txt_TC1_a.IsEnabled = txt_TC1_b.IsEnabled = txt_TC1_c.IsEnabled = txt_TC1_d.IsEnabled = txt_TC1_e.IsEnabled=txt_TC1_f.IsEnabled=txt_TC1_g.IsEnabled= false;
            txt_Temp.IsEnabled = false;
            txt_Temp.Text = "NA";
            updateLabel(lblStatus, Functions.Get_Translation_Phrase("NOT_SYNCHRO"), System.Windows.Media.Brushes.Red);
            txt_TC1_a.Text = String.Format("{0:0.####E+0}", 1);
            txt_TC1_b.Text = String.Format("{0:0.####E+0}", 0);
            txt_TC1_c.Text = String.Format("{0:0.####E+0}", 0);
            txt_TC1_d.Text = String.Format("{0:0.####E+0}", 0);
            txt_TC1_e.Text = String.Format("{0:0.####E+0}", 0);
            txt_TC1_f.Text = String.Format("{0:0.####E+0}", 0);
            txt_TC1_g.Text = String.Format("{0:0.####E+0}", 0);

        }

        private void chk_temp_Correction_Checked(object sender, RoutedEventArgs e)
        {
            txt_TC1_a.IsEnabled = txt_TC1_b.IsEnabled = txt_TC1_c.IsEnabled = txt_TC1_d.IsEnabled = true;
            // Boxes e to g depend on the last Device_Info. Firmware major 1 keeps them disabled,
            // and any other major enables them, including whatever Device_Info holds before any
            // read.
            if (Device_Info.Firmware_Version.Major == 1)
            {
                
                txt_TC1_e.IsEnabled = txt_TC1_f.IsEnabled = txt_TC1_g.IsEnabled = false;               
            }
            else
            {
                txt_TC1_e.IsEnabled = txt_TC1_f.IsEnabled = txt_TC1_g.IsEnabled = true;   
            }

            txt_Temp.IsEnabled = true;
            updateLabel(lblStatus, Functions.Get_Translation_Phrase("NOT_SYNCHRO"), System.Windows.Media.Brushes.Red);
        }

        private void UpDown_Sensitivity_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_Sensitivity, Functions.Get_Translation_Phrase("TOOLTIP_SENSIVITY"));
        }

        private void UpDown_Min_Sensor_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_Min_Sensor, Functions.Get_Translation_Phrase("TOOLTIP_MIN_SENSOR"));
        }

        private void UpDown_Max_Sensor_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_Max_Sensor, Functions.Get_Translation_Phrase("TOOLTIP_MAX_SENSOR"));
        }

        private void chk_Linearity_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(chk_Linearity, Functions.Get_Translation_Phrase("TOOLTIP_LINARITY"));
        }

        private void chk_temp_Correction_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(chk_temp_Correction, Functions.Get_Translation_Phrase("TOOLTIP_TEMPERATURE"));
        }

        private void btn_read_temp_MouseEnter(object sender, MouseEventArgs e)
        {
            Functions.Add_ToolTip(btn_read_temp, Functions.Get_Translation_Phrase("TOOLTIP_READ_SENSOR"));
        }

        private void btn_read_temp_Click(object sender, RoutedEventArgs e)
        {
            // Validates the device once and picks the reading overload by firmware major; the
            // first-layout overload then validates again on its own.
            SetControlInactive();
            Device_Info = Functions.Get_Device_Info();
            if (Validate_Model(Device_Info.Model_String) == Func_Return.DEVICE_FOUND)
            {
                if (Device_Info.Firmware_Version.Major == 2)
                {
                    readMvIrrTemp(ref Transmitter_conf_v2);
                }
                else
                {
                    readMvIrrTemp(ref Transmitter_conf);
                }


            }
            else
            {
                // A missing or wrong device turns all three readouts into dashes.
                txt_Input_mV.Text = "-----";
                txt_Irradiance_Info.Text = "-----";
                txt_Temp.Text = "-----";
            }
            SetControlActive();
        }

        private void UpDown_Sensitivity_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                this.ConfigChanged.Invoke();

            }
            catch { }
            // The status update sits outside the try, so it runs even if raising ConfigChanged
            // threw.
            updateLabel(lblStatus, Functions.Get_Translation_Phrase("NOT_SYNCHRO"), System.Windows.Media.Brushes.Red);
        }

        private void UpDown_CurrOffset_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                this.ConfigChanged.Invoke();

            }
            catch { }
            updateLabel(lblStatus, Functions.Get_Translation_Phrase("NOT_SYNCHRO"), System.Windows.Media.Brushes.Red);
        }
        
        private void txt_TC1_d_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Marks the file unsaved for edits to this coefficient; boxes e, f and g below use
                // the same handler shape.
                this.ConfigChanged.Invoke();

            }
            catch { }
            updateLabel(lblStatus, Functions.Get_Translation_Phrase("NOT_SYNCHRO"), System.Windows.Media.Brushes.Red);
        }

        private void UpDown_Sensitivity_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Any key press in the sensitivity box shows not-synchronised before a value actually
            // changes; the file is not marked unsaved here.
            updateLabel(lblStatus, Functions.Get_Translation_Phrase("NOT_SYNCHRO"), System.Windows.Media.Brushes.Red);
        
        }

        private void txt_TC1_e_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                this.ConfigChanged.Invoke();

            }
            catch { }
            updateLabel(lblStatus, Functions.Get_Translation_Phrase("NOT_SYNCHRO"), System.Windows.Media.Brushes.Red);
        }

        private void txt_TC1_f_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                this.ConfigChanged.Invoke();

            }
            catch { }
            updateLabel(lblStatus, Functions.Get_Translation_Phrase("NOT_SYNCHRO"), System.Windows.Media.Brushes.Red);
        }

        private void txt_TC1_g_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                this.ConfigChanged.Invoke();

            }            
            catch { }
            updateLabel(lblStatus, Functions.Get_Translation_Phrase("NOT_SYNCHRO"), System.Windows.Media.Brushes.Red);
        }
    }
}
