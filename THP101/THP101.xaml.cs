/*
 * Presents and edits one transmitter's configuration in a WPF control. Data arrives from the
 * connected device or from an XML file into Transmitter_strt, and Load_Sensor_Fields copies it
 * into the controls. Going the other way, Compile_Transmitter_Info and Load_Sensor_Config turn the
 * controls back into Transmitter_strt before a device write, a file save or a PDF report.
 * Load_grid applies the limit structs from THP101_Functions as control bounds and must run before
 * values are assigned. Every edit handler raises ConfigChanged, and that marks an open file as
 * unsaved through FileOpen, FileSaved and a "*" in txtFileName. The host sees those name changes
 * through FileNameChanged.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Win32;
using System.IO;
using ReportPDF;
using MSTRANS;

namespace THP101
{
    /** @class THP101
	* @brief Configuration user control of the transmitter.
	*/
    /// <summary>
    /// Interaction logic for THP101.xaml
    /// </summary>
    public partial class THP101 : System.Windows.Controls.UserControl
    {

        //flag , check if a file is open
        private bool FileOpen = false;
        /// <summary>
        /// Full path of the current XML file, set by the save dialog or by an open. SaveFunction
        /// writes here without asking whenever FileOpen is true.
        /// </summary>
        private string FilePath;
        //flag , check if advanced configurations visible
        public bool AdvancedOptions = false;
        /// <summary>
        /// temp Limits Struct
        /// </summary>
        THP101_Functions.Temperature_limits_struct temp_limits = new THP101_Functions.Temperature_limits_struct();
        /// <summary>
        /// Namur  Current Limits Struct
        /// </summary>
        THP101_Functions.NAMUR_Limits_struct Namur_limits = new THP101_Functions.NAMUR_Limits_struct();
        /// <summary>
        /// Error Limits Struct
        /// </summary>
        THP101_Functions.Error_Limits_struct Error_limits = new THP101_Functions.Error_Limits_struct();
        /// <summary>
        /// Current Limits Struct
        /// </summary>
        THP101_Functions.Current_Limits_struct Current_limits = new THP101_Functions.Current_Limits_struct();
        /// <summary>
        /// Refresh Time Limits
        /// </summary>
        THP101_Functions.Refresh_Time_Struct Time_Refresh_limits = new THP101_Functions.Refresh_Time_Struct();
        /// <summary>
        /// Offset Current limits
        /// </summary>
        THP101_Functions.Offset_Current_struct Offset_Current_Limits = new THP101_Functions.Offset_Current_struct();

        /// <summary>
        /// Transmitter main Struct 
        /// </summary>
        THP101_Functions.Transmitter_struct Transmitter_strt = new THP101_Functions.Transmitter_struct();
        //Functions Class
        public THP101_Functions Functions = new THP101_Functions();
        //flag , check if info saved
        private bool FileSaved = true;
        /// <summary>
        /// File name without its folder, shown in txtFileName. THP101_ConfigChanged rebuilds the
        /// display from this value plus "*", so the star never stacks up over repeated edits.
        /// </summary>
        private string FileName = "";
        /// <summary>
        /// Raised from txtFileName_TextChanged on every change of the shown name, including the "*"
        /// suffix. Also raised from Grid_IsVisibleChanged, which passes an empty string when the
        /// control is not visible.
        /// </summary>
        public event FileOpened_Handler FileNameChanged;

        //general path
        private string appPath;

        /// <summary>
        /// These report and product image folders are joined to appPath by plain string
        /// concatenation, which is why each one starts with "/".
        /// </summary>
        private string ReportLayoutPath = "/images/PDF/Layouts/";
        private string ReportProdutcsPath = "/images/PDF/Products/";
        private string ProdutcsPath = "/images/Products/";

        /// <summary>
        /// Background image for the first page of the PDF report, loaded from appPath +
        /// ReportLayoutPath.
        /// </summary>
        private string LayoutName = "Layout_THU_THP.jpg";

        /**
* @brief Delegate to external function call to report filename changes 
* @return None
* @param [in] FileName Filename String to update with the TreeView function 
*/
        public delegate void FileOpened_Handler(string FileName);
        /**
        * @brief Delegate function to detect changes in the UI, that will modify the "Transmitter" structure variable.
        * @return None
        * @param 
        * [in] Void none , this event is internal to THP101 class 
        */
        private delegate void ConfigChangedHandler();
        /// <summary>
        /// Internal change notification. Its only subscriber is THP101_ConfigChanged, which the
        /// constructor registers, and each edit handler calls it directly inside a try block.
        /// </summary>
        private event ConfigChangedHandler ConfigChanged;

        /// <summary>
        /// The device model this control was built for. Validate_Model compares the connected
        /// device against it, and its enum name is also used in image file names and passed to the
        /// device and file calls.
        /// </summary>
        private Device_Models WorkingModel;

        /// <summary>
        /// Takes the model the host selected. The product image is loaded only for a model other
        /// than Device_Models.NONE, and any failure while loading it is ignored.
        /// </summary>
        public THP101(Device_Models workingModel)
        {
            WorkingModel = workingModel;
            // The folder of the running executable, not the current working directory, so image
            // paths do not depend on how the program was started.
            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            InitializeComponent();
            // The handler is attached after InitializeComponent, so change events raised while the
            // XAML is being built find no subscriber. The empty catch blocks in the handlers
            // absorb those early calls.
            ConfigChanged += new ConfigChangedHandler(THP101_ConfigChanged); //registers config changed listening function

            //Load the selected product image
            try
            {
                
                // With no model selected there is no image to look for, and the size and shadow
                // settings below are skipped as well.
                if (WorkingModel != Device_Models.NONE)
                {
                    // The file name is the enum member name, e.g. appPath + "/images/Products/" +
                    // <model name> + ".png". The size and shadow below are applied even when this
                    // file does not exist.
                    if (File.Exists(appPath + ProdutcsPath + WorkingModel + ".png"))
                    {
                        imageProd.Source = Functions.LoadImageFromFile(appPath + ProdutcsPath + WorkingModel + ".png");
                    }

                    //Product image effects of width and heigh 
                    imageProd.Width = 96;
                    imageProd.Height = 84;

                    //Product  image effects
                    System.Windows.Media.Effects.DropShadowEffect shadow = new System.Windows.Media.Effects.DropShadowEffect();
                    shadow.Color = Colors.Black;
                    shadow.BlurRadius = 10;
                    shadow.ShadowDepth = 20;
                    shadow.Opacity = 0.6;

                    imageProd.Effect = shadow;
                }
            }
            catch
            {
                //do nothing
            }
        }

        #region --------------------------------- Operations ---------------------------------
        /// <summary>
        /// Function called every time that the plugin is loaded, that will Initialize the plugin.
        /// -- Sets Strings (MSTrans Library) ;
        /// -- Adds sensor type to combo box ;
        /// -- Loads User config Interface data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grpBox_configuration_Loaded(object sender, RoutedEventArgs e)
        {
            
            // The order matters here. Labels are translated first, while the sensor combo box is
            // still empty, so the relabel loop in Set_Strings2User does nothing. The advanced
            // options are then toggled, the combo box is filled, and only after that are a sensor
            // selected and default values assigned inside the bounds Load_grid set.
            try
            {
                /********* Load function to set Strings with translation.  ***********/
                Set_Strings2User();
                //Advanced user options hide
                HideShowAdvancedOptions();
                //add Sensor type to combo box
                string[] Sensor_Type_Array = Functions.Get_Sensor_Probes();

                for (int i = 0; i < Sensor_Type_Array.Count(); i++)
                {
                    // The probe names come back already translated, and later code compares them
                    // with Get_Translation_Phrase results. The combo box text must therefore stay
                    // in the same language as those phrases.
                    cmbBox_Sensor_Type_Univ.Items.Add(Sensor_Type_Array[i]);
                }
                // this function will load the right info depending on the sensor chosen
                Load_grid();
                // load description .
                txtBox_Trans_Descritpion_Univ.Text = "DalneLorElectronics";
                //Set comboBox sensor type to PT100 
                cmbBox_Sensor_Type_Univ.SelectedIndex = 0;

                //Set control values with temp and time refresh limits

                UpDown_Temp_Min_PT100.Value = temp_limits.Minimum;//Temp min already converted in the function !!!!
                // The temperature range starts at the full limits for the selected sensor, and the
                // refresh time starts at its default. The limit structs were filled by Load_grid,
                // which depends on a sensor being selected.
                UpDown_Temp_Max_PT100.Value = temp_limits.Maximum;//Temp max already converted in the function !!!!
                UpDown_TimeRefresh_Univ.Value = (int)Time_Refresh_limits.Default;
                UpDown_Curr_Max_PT100.Value = Current_limits.current_max;
                UpDown_Curr_Min_PT100.Value = Current_limits.current_min;
                UpDown_DownScale_Error_PT100.Value = Error_limits.error_Down_minimum;
                // Checking NAMUR by default goes through chk_Namur_PT100_Checked. That handler
                // fills the up, down and downscale error values from Namur_limits and locks those
                // three controls.
                chk_Namur_PT100.IsChecked = true;
                //Hide text box name
                txtFileName.Visibility = System.Windows.Visibility.Hidden;
                // Attached in code rather than at construction, so the hidden name box forwards
                // every later text change to the host through FileNameChanged.
                txtFileName.TextChanged += new TextChangedEventHandler(txtFileName_TextChanged);
            }
            catch
            {
                //do nothing
            }
        }

        /// <summary>
        /// method that loads info to the interface form
        /// </summary>
        private void Load_grid()
        {

            // Reloads every limit struct from Functions and applies them as control bounds. Only
            // the temperature limits depend on the selected sensor, and they are read through
            // SelectedItem, so with no selection the call drops into the catch at that point.
            try
            {
                Time_Refresh_limits = Functions.Get_Time_Refresh_Values();
                temp_limits = Functions.Get_Temperature_Limits(cmbBox_Sensor_Type_Univ.SelectedItem.ToString());
                Current_limits = Functions.Get_Current_Limits();
                Offset_Current_Limits = Functions.Get_Offset_Limits();

                Namur_limits = Functions.Get_Namur_Limits();
                Error_limits = Functions.Get_Error_Limits();
                //Set limits to the controls
                UpDown_Temp_Max_PT100.Minimum = UpDown_Temp_Min_PT100.Minimum = temp_limits.Minimum;
                UpDown_Temp_Max_PT100.Maximum = UpDown_Temp_Min_PT100.Maximum = temp_limits.Maximum;

                UpDown_TimeRefresh_Univ.Maximum = (int)Time_Refresh_limits.Maximum;
                UpDown_TimeRefresh_Univ.Minimum = (int)Time_Refresh_limits.Minimum;

                UpDown_Curr_Min_PT100.Minimum = UpDown_Curr_Max_PT100.Minimum = Current_limits.current_min;
                UpDown_Curr_Min_PT100.Maximum = UpDown_Curr_Max_PT100.Maximum = Current_limits.current_max;

                // The offset is reset to 0 on every call, including sensor changes and advanced
                // option toggles. Load_Sensor_Fields therefore has to assign its offset after
                // calling Load_grid.
                UpDown_CurrOffset_PT100.Value = 0;
                UpDown_CurrOffset_PT100.Maximum = Offset_Current_Limits.offset_max;
                UpDown_CurrOffset_PT100.Minimum = Offset_Current_Limits.offset_min;

                UpDown_Down_Limit_PT100.Maximum = Error_limits.error_Down_maximum;
                UpDown_Down_Limit_PT100.Minimum = Error_limits.error_Down_minimum;

                UpDown_UP_Limit_PT100.Maximum = Error_limits.error_Up_maximum;
                UpDown_UP_Limit_PT100.Minimum = Error_limits.error_Up_minimum;
                //Verify for temperature range

                if (UpDown_Temp_Min_PT100.Value < temp_limits.Minimum)
                {
                    // Pulls an existing value back inside a new, narrower range. For example, if
                    // the new sensor's maximum is 500 and the Max control shows 850, it becomes
                    // 500.
                    UpDown_Temp_Min_PT100.Value = temp_limits.Minimum;
                }
                if (UpDown_Temp_Max_PT100.Value > temp_limits.Maximum)
                {
                    UpDown_Temp_Max_PT100.Value = temp_limits.Maximum;
                }

                //Activate the controls
                UpDown_Temp_Max_PT100.IsEnabled = UpDown_Temp_Min_PT100.IsEnabled =true;
                
                // Convert And set control values if RTD or LINEAR 
                if ((cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT100")) ||
                    (cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT500")) ||
                    (cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT1000")) ||
                    (cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_RESISTANCE")))
                {

                     // The cable resistance compensation and downscale error controls are shown
                     // only in advanced mode. HideShowAdvancedOptions hides them, and then calls
                     // this method with AdvancedOptions already false, so they stay hidden.
                     if (AdvancedOptions)
                        {
                            UpDown_DownScale_Error_PT100.Visibility = lbl_DownScale_error_RTD.Visibility = lbl_mA_6_PT100.Visibility =
                                                                                    lbl_Res_Comp_PT100.Visibility = txt_Res_Comp_PT100.Visibility =
                                                                                    lbl_ohms_PT100.Visibility = btn_Measure_Res_PT100.Visibility = System.Windows.Visibility.Visible;
                        }
                        // A linear resistance input is set in ohms, so the three unit labels, the
                        // range captions and the measure button text switch away from degrees.
                        if (cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_RESISTANCE"))
                        {//If resistance linear set units to OHMS
                            lbl_Temp_Unit_1_PT100.Content = lbl_Temp_Unit_2_PT100.Content = lbl_Temp_Unit_3_PT100.Content = Functions.Get_Translation_Phrase("OHMS_UNITS");
                            lbl_Temp_Max_PT100.Content = Functions.Get_Translation_Phrase("RES_MAX");
                            lbl_Temp_Min_PT100.Content = Functions.Get_Translation_Phrase("RES_MIN");
                            btn_Get_Temp_PT.Content = Functions.Get_Translation_Phrase("GET_RESISTANCE");
                        }
                        else
                        {//If not linear resistance the units are degrees
                            lbl_Temp_Unit_1_PT100.Content = lbl_Temp_Unit_2_PT100.Content = lbl_Temp_Unit_3_PT100.Content = Functions.Get_Translation_Phrase("UNIT_DEGREES");
                            lbl_Temp_Max_PT100.Content = Functions.Get_Translation_Phrase("TEMP_MAX");
                            lbl_Temp_Min_PT100.Content = Functions.Get_Translation_Phrase("TEMP_MIN");
                            btn_Get_Temp_PT.Content = Functions.Get_Translation_Phrase("GET_TEMPERATURE");
                        }
                   
                }
                else
                {//If sensor is not RTD or LINEAR hide this grid
                    // Any sensor other than the three RTDs or linear resistance hides the whole PT
                    // input grid.
                    grid_PT_Sensor_Universal.Visibility = System.Windows.Visibility.Hidden;
                }

            }
            catch
            {
                //do nothing
            }
        }

        /// <summary>
        /// Function called when an Event that changes the user configurations appears
        /// </summary>
        private void THP101_ConfigChanged()
        {
            // Only an open file can become unsaved. For example, with FileName "cfg.xml" the box
            // shows "cfg.xml*". Because the text is rebuilt from FileName each time, repeated
            // edits keep exactly one star. With no file open, edits change nothing here.
            if (FileOpen)
            {
                //check if a file is open
                FileSaved = false;
                txtFileName.Text = FileName + "*";
            }
        }

        /// <summary>
        /// Function to know if all the configurations in the window are already saved
        /// </summary>
        /// <returns></returns>
        public bool allConfigsSaved()
        {
            // Returns true whenever no file is open, even after edits. Only an open file with
            // pending changes returns false.
            if (FileOpen)
                if (!FileSaved)
                    return false;

            return true;
        }

        /// <summary>
        /// Function to get the actual opened filename
        /// </summary>
        /// <returns></returns>
        public string GetFileName()
        {
            // Returns null rather than the last name whenever no file is open, so callers can test
            // for an open file.
            if (FileOpen)
            {
                return FileName;
            }
            else
            {
                return null;
            }
        }
        #endregion
        #region ---------------------------------------------------------- USER INTERFACE -------------------------------------------------------------------------
        #region ------------------------------------- Control Events  --------------------------------  Controlos de Alteração da informação
        //Info -- this events must be added to all the UI controls that will change the user configurations
        /// <summary>
        /// Change description event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #region ------- Info 
        private void txtBox_Trans_Descritpion_Univ_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Like the other plain edit handlers below, this only calls ConfigChanged, so the
                // unsaved flag is kept in one place.
                ConfigChanged();
            }
            catch
            {
            }
        }
        // Timer refresh Info
        private void UpDown_TimeRefresh_Univ_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                ConfigChanged();
            }
            catch
            {
            }
        }
        #endregion
        #region ------------------------------------- Input Settings ---------------------------------------- Input Setings
        /// <summary>
        /// Temperature max min event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #region ------ Temperature max/min 
        private void UpDown_Temp_Min_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Keeps min ≤ max by making the new minimum value the lower bound of the Max
                // control. For example, setting Min to 50 means Max cannot go below 50. The
                // handler below does the reverse.
                UpDown_Temp_Max_PT100.Minimum = UpDown_Temp_Min_PT100.Value;//Temp min already converted in the function !!!!
                ConfigChanged();
            }
            catch
            {
            }
        }

        private void UpDown_Temp_Max_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                UpDown_Temp_Min_PT100.Maximum = UpDown_Temp_Max_PT100.Value;
                ConfigChanged();
            }
            catch
            {
            }
        }
        #endregion
        /// <summary>
        /// Wire number changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBOx_WiresNumber_PT100_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ConfigChanged();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Measure Cable Resistance Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #region ------ Measure Cable Resistance
        /// <summary>
        /// Measure cable Resistance button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Measure_Res_PT100_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The wait cursor is set first. SetControlActive sits after the try block so the
                // cursor is restored even when the device call throws into the empty catch.
                SetControlInactive();
                double res;
                THP101_Functions.Device_Info_struct ret_info = Functions.Get_Device_Info();
                // The device must be the model this control serves. Otherwise Validate_Model shows
                // a message and nothing is measured.
                if (Validate_Model(ret_info.Model_String) == Func_Return.DEVICE_FOUND)
                {
                    res = Functions.Get_Cable_Resistance();
                    // Convert.ToString uses the current culture's decimal separator. This matches
                    // txt_Res_Comp_PT100_KeyUp and the Convert.ToSingle parse in
                    // Load_Sensor_Config.
                    txt_Res_Comp_PT100.Text = Convert.ToString(res);
                    ConfigChanged();
                    
                }
            }
            catch
            {
            }

            SetControlActive();
        }
        #endregion
        /// <summary>
        /// Current_mA (limits) settings changed event 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpDown_Curr_Min_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // Keeps the current range ordered in the same way as the temperature range. The
                // new minimum output current becomes the Max control's lower bound, and the next
                // handler makes the maximum the Min control's upper bound.
                UpDown_Curr_Max_PT100.Minimum = UpDown_Curr_Min_PT100.Value;
                ConfigChanged();
            }
            catch
            {
            }
        }

        private void UpDown_Curr_Max_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                UpDown_Curr_Min_PT100.Maximum = UpDown_Curr_Max_PT100.Value;
                ConfigChanged();
            }
            catch
            {
            }
        }


        /// <summary>
        /// NAMUR settings changed event (Current 3,8~20.5mA)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #region ------- NAMUR settings (Current 3,8~20.5mA)

        private void chk_Namur_PT100_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // NAMUR fixes the up limit, down limit and downscale error to the values from
                // Namur_limits, and the three controls are disabled so they cannot be edited.
                UpDown_UP_Limit_PT100.Value = Namur_limits.Current_UP;
                UpDown_Down_Limit_PT100.Value = Namur_limits.Current_DOWN;
                UpDown_DownScale_Error_PT100.Value = Namur_limits.Error_DownScale;

                //Set to inactive to avoid changing !
                UpDown_Down_Limit_PT100.IsEnabled = UpDown_UP_Limit_PT100.IsEnabled = UpDown_DownScale_Error_PT100.IsEnabled = false;
                // This mirrors the state onto the second NAMUR check box, whose Checked handler
                // sets this box again. Because the value is already true, WPF raises no further
                // Checked event and the mirroring stops after one step.
                chk_Namur_Error_PT100.IsChecked = true;//Limits for Namur are DownScaleNamur < and DwonScaleError !
                ConfigChanged();
            }
            catch
            {
            }
        }

        private void chk_Namur_PT100_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                //when changing namur the UI is reloaded with the following limits !
                UpDown_DownScale_Error_PT100.Maximum = UpDown_UP_Limit_PT100.Maximum = Error_limits.error_Up_maximum;
                // The downscale error gets the down minimum as its lower bound and the up maximum
                // as its upper bound, so it can lie on either side of the normal current range.
                UpDown_UP_Limit_PT100.Minimum = Error_limits.error_Up_minimum;
                UpDown_Down_Limit_PT100.Maximum = Error_limits.error_Down_maximum;
                UpDown_DownScale_Error_PT100.Minimum = UpDown_Down_Limit_PT100.Minimum = Error_limits.error_Down_minimum;

                // The values come back from Transmitter_strt, which stores tenths of mA. For
                // example, 205 becomes 20.5 mA. The result is the last configuration read, opened
                // or compiled, not the NAMUR values just shown.
                UpDown_UP_Limit_PT100.Value = (decimal)Transmitter_strt.Curr_Out_Upper_Limit / 10;
                UpDown_Down_Limit_PT100.Value = (decimal)Transmitter_strt.Curr_Out_Lower_Limit / 10;
                UpDown_DownScale_Error_PT100.Value = (decimal)Transmitter_strt.Curr_Fault_Error / 10;

                //Set to active when Namur = 0
                UpDown_Down_Limit_PT100.IsEnabled = UpDown_UP_Limit_PT100.IsEnabled = UpDown_DownScale_Error_PT100.IsEnabled = true;
                // Mirrors the unchecked state onto the second NAMUR box, in the same way as the
                // Checked handler.
                chk_Namur_Error_PT100.IsChecked = false;//Limits for Namur are DownScaleNamur < and DwonScaleError !
                ConfigChanged();
            }
            catch
            {
            }
        }
        #endregion
        /// <summary>
        /// Invert Output Current settings changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkBox_Invert_Output_PT100_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                ConfigChanged();
            }
            catch
            {
            }
        }

        private void chkBox_Invert_Output_PT100_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                ConfigChanged();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Current output Limits (Error 3,8 / 20,5mA)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #region ------- Output Current error settings
        // current down limit
        private void UpDown_Down_Limit_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                ConfigChanged();
            }
            catch
            {
            }
        }
        // current up limit
        private void UpDown_UP_Limit_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                ConfigChanged();
            }
            catch
            {
            }
        }
        #endregion
        #region ------------------ Get Temperature
        /// <summary>
        /// Get temperature button and event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Get_Temp_PT_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SetControlInactive();
                double temp;

                THP101_Functions.Device_Info_struct ret_info = Functions.Get_Device_Info();

                if (Validate_Model(ret_info.Model_String) == Func_Return.DEVICE_FOUND)
                {
                    temp = Functions.Read_Temperature();
                    // Read_Temperature's values 65535 and -247 are shown as above maximum and
                    // below minimum text instead of a number.
                    if (temp == 65535)
                        txt_Temp_PT.Text = " > Máx";
                    else if (temp == -247)
                        txt_Temp_PT.Text = " < Min";
                    else
                        txt_Temp_PT.Text = temp.ToString();
                }
            }
            catch
            {
            }

            SetControlActive();
        }
        /// <summary>
        /// Get temperature button and event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_GetTemp_Click(object sender, RoutedEventArgs e)
        {
            // The same display logic as btn_Get_Temp_PT_Click, but without the model check or the
            // wait cursor.
            try
            {
                double temp;
                temp = Functions.Read_Temperature();
                if (temp == 65535)
                    txt_Temp_PT.Text = " > Máx";
                else if (temp == -247)
                    txt_Temp_PT.Text = " < Min";
                else
                    txt_Temp_PT.Text = temp.ToString();
            }
            catch
            {
            }
        }
        #endregion
        /// <summary>
        /// Sensor type selection changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBox_Sensor_Type_Univ_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                //if sensor type changes, a different interface will be loaded 
                Load_grid();
                // Load_grid runs first, so the new sensor's bounds and unit labels are already in
                // place when the change is recorded.
                ConfigChanged();
            }
            catch
            {
            }
        }
        #endregion

        #region ------------------------------------ Output Settings ------------------------------------  Output Settings
        /// <summary>
        /// Offset event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #region The CURRENT OFFSET settings ! 
        private void UpDown_CurrOffset_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                ConfigChanged();
            }
            catch
            {
            }
        }

        #endregion
        /// <summary>
        /// UP/DOWN scale limits for error event
        /// - Current up limit
        /// - Current down limit
        /// - Current down scale error limit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #region ------- Directory Up and Down directory
        private void chk_Namur_Error_PT100_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The two NAMUR check boxes mirror each other. Checking this one runs
                // chk_Namur_PT100_Checked, which loads and locks the NAMUR current values.
                chk_Namur_PT100.IsChecked = true;//Limits for Namur are DownScaleNamur < and DownScaleError !
                ConfigChanged();
            }
            catch
            {
            }
        }

        private void chk_Namur_Error_PT100_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                chk_Namur_PT100.IsChecked = false;//Limits for Namur are DownScaleNamur < and DownScaleError !
                ConfigChanged();
            }
            catch
            {
            }
        }

        private void UpDown_DownScale_Error_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                ConfigChanged();

                // Exactly 4 mA or 20 mA is not allowed as a downscale error value. Reaching 4
                // jumps to 20.1, and reaching 20 jumps to 3.9. For example, stepping up from 3.9
                // to 4.0 lands on 20.1. Setting Value here raises this handler again, and that
                // second pass matches neither case.
                if (UpDown_DownScale_Error_PT100.Value == 4M)
                    UpDown_DownScale_Error_PT100.Value = 20.1M;
                else if (UpDown_DownScale_Error_PT100.Value == 20M)
                    UpDown_DownScale_Error_PT100.Value = 3.9M;
            }
            catch
            {
            }

        }

        private void UpDown_UPScale_Error_PT100_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                ConfigChanged();
            }
            catch
            {
            }
        }
        #endregion
        #endregion
        #endregion
        #endregion --------------------------------------------------------------------------------------------------------------------------------------------------------
        #region ------------------------------- Community Event Functions 
        /// <summary>
        /// Mouse over events to show the Tooltip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #region ------- Info
        private void txt_Res_Comp_PT100_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                ConfigChanged();
            }
            catch
            {
            }
        }
        private void txt_Res_Comp_PT100_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key other than a top-row or keypad digit, the keypad decimal, comma or period is
            // marked handled, so the TextBox does not act on it.
            if ((e.Key != Key.D1) && (e.Key != Key.D2) && (e.Key != Key.D3) &&
                    (e.Key != Key.D4) && (e.Key != Key.D5) && (e.Key != Key.D6) &&
                    (e.Key != Key.D7) && (e.Key != Key.D8) && (e.Key != Key.D9) &&
                    (e.Key != Key.D0) && (e.Key != Key.NumPad0) && (e.Key != Key.NumPad1) &&
                    (e.Key != Key.NumPad2) && (e.Key != Key.NumPad3) && (e.Key != Key.NumPad4) &&
                    (e.Key != Key.NumPad5) && (e.Key != Key.NumPad6) && (e.Key != Key.NumPad7) &&
                    (e.Key != Key.NumPad8) && (e.Key != Key.NumPad9) && (e.Key != Key.Decimal) &&
                    (e.Key != Key.OemComma) && (e.Key != Key.OemPeriod))
                e.Handled = true;
        }
        private void txt_Res_Comp_PT100_KeyUp(object sender, KeyEventArgs e)
        {
            string AUX = txt_Res_Comp_PT100.Text;
            try
            {
                // Both "," and "." become the current culture's decimal separator, so the
                // culture-dependent Convert.ToSingle in Load_Sensor_Config can parse the text. For
                // example, with a comma culture, "12.5" becomes "12,5".
                txt_Res_Comp_PT100.Text = AUX.Replace(",", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                txt_Res_Comp_PT100.Text = txt_Res_Comp_PT100.Text.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            }
            catch { }

        }
        //Tooltip for Namur settings
        private void chk_Namur_Error_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // The tooltip is built when the mouse enters, so it shows the downscale error
                // value as it is at that moment.
                Functions.Add_ToolTip(chk_Namur_Error_PT100, Functions.Get_Translation_Phrase("TOOLTIP_NAMUR") + Environment.NewLine +
                    Functions.Get_Translation_Phrase("CURRENT_UNITS") + Environment.NewLine +
                    Functions.Get_Translation_Phrase("MINIMUM") + UpDown_DownScale_Error_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS"));
            }
            catch
            {
            }
        }
        //Tooltip for DownScale
        private void chk_Namur_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Shows the current up and down limit values, read from the controls when the
                // mouse enters.
                Functions.Add_ToolTip(chk_Namur_PT100, Functions.Get_Translation_Phrase("TOOLTIP_CURRENT_LIMIT") + Environment.NewLine +
                    Functions.Get_Translation_Phrase("MAXIMUM") + UpDown_UP_Limit_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS") + Environment.NewLine +
                    Functions.Get_Translation_Phrase("MINIMUM") + UpDown_Down_Limit_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS"));
            }
            catch
            {
            }
        }
        #endregion
        #region ------ MOUSE ENTER EVENT (TOOLTIPS)
        private void txtBox_Trans_Descritpion_Univ_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(txtBox_Trans_Descritpion_Univ, Functions.Get_Translation_Phrase("TOOLTIP_DESC"));
        }

        private void cmbBox_Sensor_Type_Univ_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(cmbBox_Sensor_Type_Univ, Functions.Get_Translation_Phrase("TOOLTIP_SENSOR"));
        }

        private void UpDown_Temp_Min_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Tooltip_Temperature_MAx_Min();
        }

        private void UpDown_Temp_Max_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Tooltip_Temperature_MAx_Min();
        }

        /// <summary>
        /// Chooses the tooltip text by input kind: millivolt or 0–1 V, linear resistance, or
        /// temperature for everything else. In all three cases the minimum comes from the sensor's
        /// limit and the maximum from the Max control's current value.
        /// </summary>
        private void Tooltip_Temperature_MAx_Min()
        {
            if (cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_MV") || cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_0_1V"))
            {
                Functions.Add_ToolTip(UpDown_Temp_Min_PT100, Functions.Get_Translation_Phrase("TOOLTIP_MILIVOLTS")
                    + Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + temp_limits.Minimum.ToString()
                    + Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + UpDown_Temp_Max_PT100.Value.ToString());
            }
            else if (cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("LINEAR_RESISTANCE"))
            {
                Functions.Add_ToolTip(UpDown_Temp_Min_PT100, Functions.Get_Translation_Phrase("TOOLTIP_RESISTANCE")
                    + Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + temp_limits.Minimum.ToString()
                    + Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + UpDown_Temp_Max_PT100.Value.ToString());
            }
            else
            {
                Functions.Add_ToolTip(UpDown_Temp_Min_PT100, Functions.Get_Translation_Phrase("TOOLTIP_TEMPERATURE")
                    + Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + temp_limits.Minimum.ToString()
                    + Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + UpDown_Temp_Max_PT100.Value.ToString());
            }

            // The Max control gets the same ToolTip object, so both range controls show the same
            // text.
            UpDown_Temp_Max_PT100.ToolTip = UpDown_Temp_Min_PT100.ToolTip;
        }

        private void txt_Res_Comp_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(txt_Res_Comp_PT100, Functions.Get_Translation_Phrase("TOOLTIP_OHMS"));
        }

        private void btn_Measure_Res_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(btn_Measure_Res_PT100, Functions.Get_Translation_Phrase("TOOLTIP_BTN_MEASURE_OHMS"));
        }

        private void btn_Get_Temp_PT_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(btn_Get_Temp_PT, Functions.Get_Translation_Phrase("TOOLTIP_BTN_MEASURE_TEMP"));
        }

        private void txt_Temp_PT_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(txt_Temp_PT, Functions.Get_Translation_Phrase("TOOLTIP_TXT_TEMP"));
        }

        private void UpDown_TimeRefresh_Univ_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_TimeRefresh_Univ, Functions.Get_Translation_Phrase("TOOLTIP_REFRESH")
                + Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + Time_Refresh_limits.Minimum.ToString()
                + Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + Time_Refresh_limits.Maximum.ToString());
        }

        private void UpDown_Curr_Min_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The minimum shown is the fixed current limit, and the maximum is whatever the Max
            // control holds now. The Max tooltip below reverses this.
            Functions.Add_ToolTip(UpDown_Curr_Min_PT100, Functions.Get_Translation_Phrase("TOOLTIP_CURR")
                + Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + Current_limits.current_min.ToString()
                + Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + UpDown_Curr_Max_PT100.Value.ToString());
        }

        private void UpDown_Curr_Max_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_Curr_Max_PT100, Functions.Get_Translation_Phrase("TOOLTIP_CURR")
                + Environment.NewLine + Functions.Get_Translation_Phrase("MINIMUM") + UpDown_Curr_Min_PT100.Value.ToString()
                + Environment.NewLine + Functions.Get_Translation_Phrase("MAXIMUM") + Current_limits.current_max.ToString());
        }

        private void chkBox_Invert_Output_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Describes the mapping from temperature to current. For example, with 0–100 and 4–20
            // mA, the normal mapping is 0 → 4 mA and 100 → 20 mA, while the inverted mapping is 0
            // → 20 mA and 100 → 4 mA. The unit shown is always degrees, whatever the sensor.
            if (chkBox_Invert_Output_PT100.IsChecked == true)
            {
                Functions.Add_ToolTip(chkBox_Invert_Output_PT100, Functions.Get_Translation_Phrase("TOOLTIP_INVERT")
                + Environment.NewLine + Functions.Get_Translation_Phrase("TEMPERATURE") + "=" + UpDown_Temp_Min_PT100.Value.ToString() + Functions.Get_Translation_Phrase("UNIT_DEGREES") + " --> " + UpDown_Curr_Max_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS")
                + Environment.NewLine + Functions.Get_Translation_Phrase("TEMPERATURE") + "=" + UpDown_Temp_Max_PT100.Value.ToString() + Functions.Get_Translation_Phrase("UNIT_DEGREES") + " --> " + UpDown_Curr_Min_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS"));
            }
            else
                Functions.Add_ToolTip(chkBox_Invert_Output_PT100, Functions.Get_Translation_Phrase("TOOLTIP_INVERT")
                + Environment.NewLine + Functions.Get_Translation_Phrase("TEMPERATURE") + "=" + UpDown_Temp_Min_PT100.Value.ToString() + Functions.Get_Translation_Phrase("UNIT_DEGREES") + " --> " + UpDown_Curr_Min_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS")
                + Environment.NewLine + Functions.Get_Translation_Phrase("TEMPERATURE") + "=" + UpDown_Temp_Max_PT100.Value.ToString() + Functions.Get_Translation_Phrase("UNIT_DEGREES") + " --> " + UpDown_Curr_Max_PT100.Value.ToString() + Functions.Get_Translation_Phrase("CURRENT_UNITS"));
        }

        private void UpDown_CurrOffset_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_CurrOffset_PT100, Functions.Get_Translation_Phrase("TOOLTIP_CURR_OFFSET"));
        }

        private void UpDown_Down_Limit_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_Down_Limit_PT100, Functions.Get_Translation_Phrase("TOOLTIP_ERROR"));
        }

        private void UpDown_UP_Limit_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_UP_Limit_PT100, Functions.Get_Translation_Phrase("TOOLTIP_ERROR_UP"));
        }

        private void UpDown_DownScale_Error_PT100_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Functions.Add_ToolTip(UpDown_DownScale_Error_PT100, Functions.Get_Translation_Phrase("TOOLTIP_DOWNSCALE_ERROR"));
        }

        #endregion
        #region ----------------- Translate Functions ------------------
        /// <summary>
        /// Relabels every caption in the language currently set in Functions. Running it again
        /// after Set_Language redraws the texts, and running it also sets the refresh time back to
        /// 1000.
        /// </summary>
        public void Set_Strings2User()
        {

            grpBox_configuration.Header = Functions.Get_Translation_Phrase("CONFIGURATION");
            lbl_Trans_Descritpion_Univ.Content = Functions.Get_Translation_Phrase("TRANS_DESCRI");
            lbl_Time_Refresh.Content = Functions.Get_Translation_Phrase("REFRESH_TIME");
            lbl_Sensor_Type_Univ.Content = Functions.Get_Translation_Phrase("SENSOR_TYPE");

            lbl_Input_Config_PT100.Content = Functions.Get_Translation_Phrase("INPUT_CONFIG");
            lbl_Output_Config_PT100.Content = Functions.Get_Translation_Phrase("OUTPUT_CONFIG");

            lbl_Temp_Min_PT100.Content = Functions.Get_Translation_Phrase("TEMP_MIN");
            lbl_Temp_Max_PT100.Content = Functions.Get_Translation_Phrase("TEMP_MAX");
            lbl_Temp_Unit_1_PT100.Content = lbl_Temp_Unit_2_PT100.Content = lbl_Temp_Unit_3_PT100.Content = Functions.Get_Translation_Phrase("UNIT_DEGREES");

            lbl_Curr_Max_PT100.Content = Functions.Get_Translation_Phrase("CURRENT_MAX");
            lbl_Curr_Min_PT100.Content = Functions.Get_Translation_Phrase("CURRENT_MIN");

            lbl_mA_1_PT100.Content = lbl_mA_2_PT100.Content = lbl_mA_3_PT100.Content = lbl_mA_4_PT100.Content = lbl_mA_6_PT100.Content = lbl_mA_5_PT100.Content = lbl_Curr_Offset_PT100.Content = Functions.Get_Translation_Phrase("CURRENT_UNITS");
            chkBox_Invert_Output_PT100.Content = Functions.Get_Translation_Phrase("INVERT_OUTPUT");

            lbl_Res_Comp_PT100.Content = Functions.Get_Translation_Phrase("RESIST_WIRES");
            lbl_ohms_PT100.Content = Functions.Get_Translation_Phrase("OHMS_UNITS");

            lbl_Down_Limit_PT100.Content = Functions.Get_Translation_Phrase("DOWN_ERROR");
            lbl_UP_Limit_PT100.Content = Functions.Get_Translation_Phrase("UP_ERROR");
            chk_Namur_PT100.Content = chk_Namur_Error_PT100.Content = Functions.Get_Translation_Phrase("NAMUR_STANDARD");


            btn_Measure_Res_PT100.Content = Functions.Get_Translation_Phrase("MEASURE");
            btn_Get_Temp_PT.Content = Functions.Get_Translation_Phrase("GET_TEMPERATURE");

            //Default set refresh to 1000
            UpDown_TimeRefresh_Univ.Value = 1000;

            lbl_Curr_Offset_PT100.Content = Functions.Get_Translation_Phrase("CURRENT_OFFSET");
            lbl_error_Limits.Content = Functions.Get_Translation_Phrase("ERROR_LIMITS");
            lbl_DownScale_error_RTD.Content = Functions.Get_Translation_Phrase("DOWNSCALE");
            lbl_Current_Limits.Content = Functions.Get_Translation_Phrase("CURR_LIMITS");

            //Refresh combo box selection
            string[] ArraySensor_Type = Functions.Get_Sensor_Probes();
            // Replacing items in place can drop the selection, so the index is saved and restored.
            // The loop expects Get_Sensor_Probes to return at least as many entries as the combo
            // box holds, in the same order.
            int indexAux = cmbBox_Sensor_Type_Univ.SelectedIndex;
            if (cmbBox_Sensor_Type_Univ.Items.Count != 0)
            {
                for (int count = 0; count < cmbBox_Sensor_Type_Univ.Items.Count; count++)
                {
                    cmbBox_Sensor_Type_Univ.Items[count] = ArraySensor_Type[count];
                }
                cmbBox_Sensor_Type_Univ.SelectedIndex = indexAux;
            }
        }
        #endregion
        #region ---------------------- images ------------------
        #endregion
        #region ------------ Operation Functions 
        /// <summary>
        /// Returns DEVICE_FOUND only when the connected model equals WorkingModel. A different
        /// model and no device at all each get their own message and return code.
        /// </summary>
        private Func_Return Validate_Model(Device_Models deviceInfo)
        {
            if (deviceInfo != WorkingModel)
            {
                if (deviceInfo != Device_Models.NONE)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("WRONG_DEVICE"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    // The wait cursor is cleared here because callers set it beforehand, and
                    // Read_Configuration returns right after a failed check without calling
                    // SetControlActive.
                    Mouse.OverrideCursor = null;
                    return Func_Return.MODEL_NOT_SUPPORTED;
                }
                else
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("GET_DEVICE_INFO"), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    Mouse.OverrideCursor = null;
                    return Func_Return.DEVICE_NOT_FOUND;
                }
        }
            else
            {
                return Func_Return.DEVICE_FOUND;
            }
        }

        /// <summary>
        /// Function that shows or hides the advanced options.
        /// </summary>
        /// <returns></returns>
        public bool HideShowAdvancedOptions()
        {
            //Global visibility option
            System.Windows.Visibility advancedOptionsVisibility;
            //Check Visibility
            if (lbl_Time_Refresh.Visibility == System.Windows.Visibility.Visible)
            {
                //Don't show
                AdvancedOptions = false;
                // Whether the options are shown is decided from lbl_Time_Refresh.Visibility, not
                // from the AdvancedOptions field, so every call flips the current on-screen state.
                advancedOptionsVisibility = System.Windows.Visibility.Hidden;
                //advanced userinputs
                lbl_Time_Refresh.Visibility = UpDown_TimeRefresh_Univ.Visibility = lbl_Res_Comp_PT100.Visibility = txt_Res_Comp_PT100.Visibility = lbl_ohms_PT100.Visibility = btn_Measure_Res_PT100.Visibility = lbl_Current_Limits.Visibility = separator4.Visibility = lbl_Down_Limit_PT100.Visibility = UpDown_Down_Limit_PT100.Visibility = lbl_mA_3_PT100.Visibility = lbl_UP_Limit_PT100.Visibility = UpDown_UP_Limit_PT100.Visibility = lbl_mA_4_PT100.Visibility = chk_Namur_PT100.Visibility = lbl_error_Limits.Visibility = separator1.Visibility = lbl_DownScale_error_RTD.Visibility = UpDown_DownScale_Error_PT100.Visibility = lbl_mA_6_PT100.Visibility = chk_Namur_Error_PT100.Visibility = lbl_Curr_Offset_PT100.Visibility = UpDown_CurrOffset_PT100.Visibility = lbl_mA_5_PT100.Visibility = chkBox_Invert_Output_PT100.Visibility = lblMs.Visibility = advancedOptionsVisibility;
                //Change limits current
                UpDown_Curr_Min_PT100.Value = 4;
                // Basic mode forces the standard 4–20 mA range and locks it. Going back to
                // advanced mode unlocks the controls but keeps these values.
                UpDown_Curr_Max_PT100.Value = 20;
                UpDown_Curr_Min_PT100.IsEnabled = UpDown_Curr_Max_PT100.IsEnabled = false;
            }
            else
            {
                AdvancedOptions = true;
                advancedOptionsVisibility = System.Windows.Visibility.Visible;
                //advanced userinputs
                lbl_Time_Refresh.Visibility = UpDown_TimeRefresh_Univ.Visibility = lbl_Res_Comp_PT100.Visibility = txt_Res_Comp_PT100.Visibility = lbl_ohms_PT100.Visibility = btn_Measure_Res_PT100.Visibility = lbl_Current_Limits.Visibility = separator4.Visibility = lbl_Down_Limit_PT100.Visibility = UpDown_Down_Limit_PT100.Visibility = lbl_mA_3_PT100.Visibility = lbl_UP_Limit_PT100.Visibility = UpDown_UP_Limit_PT100.Visibility = lbl_mA_4_PT100.Visibility = chk_Namur_PT100.Visibility = lbl_error_Limits.Visibility = separator1.Visibility = lbl_DownScale_error_RTD.Visibility = UpDown_DownScale_Error_PT100.Visibility = lbl_mA_6_PT100.Visibility = chk_Namur_Error_PT100.Visibility = lbl_Curr_Offset_PT100.Visibility = UpDown_CurrOffset_PT100.Visibility = lbl_mA_5_PT100.Visibility = chkBox_Invert_Output_PT100.Visibility = lblMs.Visibility = advancedOptionsVisibility;
                //Change limits current                            
                UpDown_Curr_Min_PT100.IsEnabled = UpDown_Curr_Max_PT100.IsEnabled = true;
            }
            // Load_grid runs after the toggle so the RTD-only extras follow the new
            // AdvancedOptions value. It also resets the current offset to 0.
            Load_grid();
            return AdvancedOptions;

        }

        #endregion
        #endregion
        #region --------------------------------Other Functions 
        //-------------------------------------------------------------------------------------------------------
        //  Read Write Configuration
        /// <summary>
        /// function to search and connect if a device is found.
        /// </summary>
        /// <returns>Function Status : 
        ///     - DEVICE_FOUND (Device Found !) 
        ///     - DEVICE_NOT_FOUND (No device found !) 
        ///     - EXCEPTION ( ... ) 
        /// </returns>
        public Func_Return Search_Connect()
        {
            // Any connected model moves on to Read_Configuration, which does its own model check.
            // That method's status is not passed back, so once some device answers, this returns
            // DEVICE_FOUND.
            try
            {
                THP101_Functions.Device_Info_struct Search_ret = Functions.Get_Device_Info();

                if (Search_ret.Model_String != Device_Models.NONE)
                {
                    // If a device is found, start reading the configurations
                    Read_Configuration();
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
        /// function to Read device configuration.
        /// </summary>
        /// <returns>Function Status : 
        ///     - NO_ERROR 
        ///     - MODEL_NOT_SUPPORTED / DEVICE_NOT_FOUND (wrong or no device !) 
        ///     - EXCEPTION ( ... ) 
        /// </returns>
        public Func_Return Read_Configuration()
        {
            // The result stays EXCEPTION unless a configuration with a Transmitter_Type other than
            // NONE was read and loaded.
            Func_Return returndata = Func_Return.EXCEPTION;

            Mouse.OverrideCursor = Cursors.Wait;
            SetControlInactive();
            //Firmware version is necessary to find check the register map !
            THP101_Functions.Device_Info_struct device_info = Functions.Get_Device_Info();
            Func_Return modelStatus = Validate_Model(device_info.Model_String);
            // This early return skips SetControlActive. Validate_Model has already cleared the
            // wait cursor.
            if (modelStatus != Func_Return.DEVICE_FOUND)
                return modelStatus;

            ////put focus on other elemnt, so it doesn't get Device Configuration
            btn_Get_Temp_PT.Focusable = true;
            // Focus is moved to the button before the configuration is read into the controls that
            // were being edited.
            Keyboard.Focus(btn_Get_Temp_PT);


            try
            {
                //Get all configurations from device
                Transmitter_strt = Functions.Get_Configurations_From_Device(WorkingModel.ToString());

                if (Transmitter_strt.Transmitter_Type != (ushort)Device_Models.NONE)
                {
                    UpDown_TimeRefresh_Univ.Value = Transmitter_strt.Refresh_Time;
                    //show transmitter info for all loaded types -------------------
                    //Generic Info --------------------
                    txtBox_Trans_Descritpion_Univ.Text = Transmitter_strt.Descriptor;

                    int cnt = 0;  //Load the right value to the combo box, Checks comboBox Items and Sensor type from Transmitter 
                    // Selects the combo box entry whose text equals the translated name of the
                    // device's sensor type. If none matches, the selection does not change.
                    foreach (object item in cmbBox_Sensor_Type_Univ.Items)
                    {
                        ComboBoxItem cmbBoxSensorItem = (ComboBoxItem)cmbBox_Sensor_Type_Univ.ItemContainerGenerator.ContainerFromItem(item);
                        if (item.ToString() == Functions.Get_Translation_Phrase(Transmitter_strt.Sensor_Type.ToString()))
                        {
                            cmbBox_Sensor_Type_Univ.SelectedIndex = cnt;
                            break;
                        }
                        cnt++;
                    }

                    // The controls are filled and then read straight back into Transmitter_strt,
                    // so the struct holds the values as the controls now show them after Load_grid
                    // applied its bounds.
                    Load_Sensor_Fields();

                    //Compile transmitter info to generate XML file !
                    Compile_Transmitter_Info(ref Transmitter_strt);
                    returndata = Func_Return.NO_ERROR;
                }

            }
            catch
            {
                returndata = Func_Return.EXCEPTION;
            }
            SetControlActive();
            return returndata;
        }

        /// <summary>
        /// The struct is applied in three steps: the sensor is selected first, Load_grid then sets
        /// the bounds and resets the offset, and only after that are the values assigned. Assigning
        /// values before the bounds exist, or before the offset reset, would lose them.
        /// </summary>
        private void Load_Sensor_Fields()
        {
            try
            {
                foreach (object item in cmbBox_Sensor_Type_Univ.Items)
                {
                    if (item.ToString() == Functions.Get_Translation_Phrase(Transmitter_strt.Sensor_Type.ToString()))
                    {
                        cmbBox_Sensor_Type_Univ.SelectedItem = item;
                    }
                }
                //Depending on the sensor type, load the Loaded Factory Config to the right GRID
                //First Fix the grid limits
                Load_grid();

                txtBox_Trans_Descritpion_Univ.Text = Transmitter_strt.Descriptor;
                UpDown_TimeRefresh_Univ.Value = Transmitter_strt.Refresh_Time;

                // Max is set before Min. The Max handler raises Min's upper bound to the new
                // maximum, so a new minimum above the old maximum still falls inside its bound.
                UpDown_Temp_Max_PT100.Value = Transmitter_strt.Temp_Max;
                UpDown_Temp_Min_PT100.Value = Transmitter_strt.Temp_Min;
                //Cable resistance not in the right place

                //Wires Number not in the right place
                UpDown_Curr_Max_PT100.Value = Transmitter_strt.Curr_Max / 10;
                UpDown_Curr_Min_PT100.Value = Transmitter_strt.Curr_Min / 10;

                //Output invert or namur
                chkBox_Invert_Output_PT100.IsChecked = Transmitter_strt.InvertOutput;
                // The flag goes through chk_Namur_Error_PT100. Its mirror handlers then check or
                // uncheck chk_Namur_PT100, which either locks the NAMUR values or restores the
                // stored limits. The limits are assigned explicitly again below.
                if (Transmitter_strt.NAMUR_Activate == false)
                {
                    chk_Namur_Error_PT100.IsChecked = false;
                }
                else
                {
                    chk_Namur_Error_PT100.IsChecked = true;
                }

                //Offset and current Error
                double curr_offset;
                // The offset is a signed count of tenths of mA. For example, -5 gives -0.5 mA.
                curr_offset = Transmitter_strt.Current_Offset * 0.1;
                UpDown_CurrOffset_PT100.Value = Convert.ToDecimal(curr_offset);
                UpDown_Down_Limit_PT100.Value = Convert.ToDecimal(Transmitter_strt.Curr_Out_Lower_Limit) / 10;
                UpDown_UP_Limit_PT100.Value = Convert.ToDecimal(Transmitter_strt.Curr_Out_Upper_Limit) / 10;
                UpDown_DownScale_Error_PT100.Value = Convert.ToDecimal(Transmitter_strt.Curr_Fault_Error) / 10;
                txt_Res_Comp_PT100.Text = Transmitter_strt.Cable_Resistance.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Loading sensor fields", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }

        //-------------------------------------------------------------------------------------------------------





        private void Compile_Transmitter_Info(ref THP101_Functions.Transmitter_struct Transmitter)
        {
            // Copies the general settings into the struct passed by ref and then adds the input
            // and output settings. Only a PT100 selection rewrites family and type; any other
            // selection keeps what the struct already held. An exception shows a message box and
            // leaves the remaining fields as they were.
            try
            {
                //general config
                Transmitter.Descriptor = txtBox_Trans_Descritpion_Univ.Text;
                Transmitter.Refresh_Time = (ushort)UpDown_TimeRefresh_Univ.Value;

                if (cmbBox_Sensor_Type_Univ.SelectedItem.ToString() == Functions.Get_Translation_Phrase("PT100"))
                {
                    Transmitter.Sensor_Family = Sensor_Family.RTD;
                    Transmitter.Sensor_Type = Sensor_Types.PT100;
                    
                }
                Load_Sensor_Config(ref Transmitter);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Compiling Transmitter info", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }
        /// <summary>
        /// Converts the control values into the units the struct stores. A failed conversion shows
        /// a message box, and the fields after it keep their earlier values. For example, an empty
        /// resistance box throws on Convert.ToSingle before any current is written.
        /// </summary>
        private void Load_Sensor_Config(ref THP101_Functions.Transmitter_struct Transmitter)
        {
            try
            {
                Transmitter.Temp_Max = Convert.ToInt16(UpDown_Temp_Max_PT100.Value);
                Transmitter.Temp_Min = Convert.ToInt16(UpDown_Temp_Min_PT100.Value);
                Transmitter.Cable_Resistance = Convert.ToSingle(txt_Res_Comp_PT100.Text);

                // The wire count is always written as three, whatever is shown in the UI.
                Transmitter.RTD.Wires_Number = Number_Wires.THREE_WIRES; 

                int outVal;          
                // Currents are multiplied by 10 and stored in a byte. For example, 4 mA becomes 40
                // and 20.5 mA becomes 205. Convert.ToByte throws for results outside 0–255, and
                // that ends the method in its catch.
                outVal = Convert.ToInt32(UpDown_Curr_Min_PT100.Value * 10);
                Transmitter.Curr_Min = Convert.ToByte(outVal);
                outVal = Convert.ToInt32(UpDown_Curr_Max_PT100.Value * 10);
                Transmitter.Curr_Max = Convert.ToByte(outVal);

                outVal = Convert.ToInt32(UpDown_CurrOffset_PT100.Value * 10);
                // The offset is stored as a signed byte, so for example -1.2 mA becomes -12, and
                // results outside -128 to 127 throw.
                Transmitter.Current_Offset = Convert.ToSByte(outVal);

                outVal = Convert.ToInt32(UpDown_Down_Limit_PT100.Value * 10);
                Transmitter.Curr_Out_Lower_Limit = Convert.ToByte(outVal);
                outVal = Convert.ToInt32(UpDown_UP_Limit_PT100.Value * 10);
                Transmitter.Curr_Out_Upper_Limit = Convert.ToByte(outVal);
                outVal = Convert.ToInt32((UpDown_DownScale_Error_PT100.Value) * 10);
                Transmitter.Curr_Fault_Error = Convert.ToByte(outVal);


                // Writes the parsed float back into the box, so the box shows the value exactly as
                // it will be stored.
                txt_Res_Comp_PT100.Text = Transmitter.Cable_Resistance.ToString();

                if (chkBox_Invert_Output_PT100.IsChecked == true)
                {
                    // Each option sets or clears its bit in Calibration_byte with the matching
                    // mask from THP101_Functions and keeps the boolean field in step. The NAMUR
                    // bit below follows the same pattern.
                    Transmitter.Calibration_byte = ((byte)(Transmitter.Calibration_byte | THP101_Functions.INVERT_OUTPUT_MASK));
                    Transmitter.InvertOutput = true;
                }
                else
                {
                    Transmitter.Calibration_byte = ((byte)(Transmitter.Calibration_byte & THP101_Functions.NO_INVERT_OUTPUT_MASK));
                    Transmitter.InvertOutput = false;
                }
                if (chk_Namur_PT100.IsChecked == true)
                {
                    Transmitter.Calibration_byte = ((byte)(Transmitter.Calibration_byte | THP101_Functions.NAMUR_STANDARD_MASK));
                    Transmitter.NAMUR_Activate = true;
                }
                else
                {
                    Transmitter.Calibration_byte = ((byte)(Transmitter.Calibration_byte & THP101_Functions.NO_NAMUR_STANDARD_MASK));
                    Transmitter.NAMUR_Activate = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Loading Sensor config", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// function to write (send data) to device.
        /// 
        /// Remember that a complete set of values must be written to device in order not to 
        /// inadvertently erase other config!
        /// 
        /// If needed, use this function to write partial configurations to device (ex: factory settings) !
        /// </summary>
        /// <returns>Function Status :
        ///     - NO_ERROR 
        ///     - WRITE_ERROR (error writing command to device !)
        ///     - EXCEPTION ( ... ) 
        /// </returns>
        /// 
        public Func_Return Write_Configuration()
        {
            // Reads the device's full configuration first and lays the UI values over it. Fields
            // the screen does not cover are sent back unchanged instead of being cleared.
            SetControlInactive();

            Func_Return returndata;
            THP101_Functions.Device_Info_struct Device_Info;
            Device_Info = Functions.Get_Device_Info();
            //GET DATA FROM DEVICE
            Func_Return modelStatus = Validate_Model(Device_Info.Model_String);
            if (modelStatus != Func_Return.DEVICE_FOUND)
                returndata = modelStatus;
            else
            {
                Transmitter_strt = Functions.Get_Configurations_From_Device(WorkingModel.ToString());

                //put focus on other elemnt, so it doesn't get Device Configuration
                btn_Get_Temp_PT.Focusable = true;
                Keyboard.Focus(btn_Get_Temp_PT);
                //COMPILE DATA FROM CONFIGURATION SCREEN
                Compile_Transmitter_Info(ref Transmitter_strt);
                //SEND IT TO DEVICE, unless the configuration could not be read
                returndata = Transmitter_strt.Transmitter_Type != (ushort)Device_Models.NONE ? Functions.Send_Configuration_to_Device(Transmitter_strt) : Func_Return.COMM_ERROR;
            }

            SetControlActive();

            return returndata;
        }

        private void SetControlInactive()
        {
            // Sets the wait cursor and redraws at once, so the cursor appears before the blocking
            // device call that follows.
            Mouse.OverrideCursor = Cursors.Wait;
            this.Refresh();
        }

        private void SetControlActive()
        {
            // Clears the wait cursor and restores full opacity. Every device operation calls this
            // on its normal exit path.
            Mouse.OverrideCursor = null;
            grid_control.Opacity = 1;
            this.Refresh();
        }

        //-------------------------------------------------------------------------------------------------------
        /// <summary>
        ///  function to load default values to the interface.
        /// </summary>
        /// <returns></returns>
        public Func_Return Load_Default_Settings()
        {
            // Only delegates to Functions; this method does not refresh any control.
            return Functions.Load_default_settings();
        }


        //-------------------------------------------------------------------------------------------------------
        //  Anexos
        /// <summary>
        /// Functions from the upper form to call Save or Open configuration
        /// </summary>
        /// <returns></returns>
        #region ------------------------------------------------------ Gestão de ficheiros
        public Func_Return Save_Configuration()
        {
            return SaveFunction();
        }

        /// <summary>
        /// FileOpen is cleared for a moment so that SaveFunction shows the dialog. If the save
        /// fails and the dialog left FilePath unchanged (a cancel), the old open state comes back.
        /// If a new path was chosen but saving failed, FileOpen stays false.
        /// </summary>
        public Func_Return SaveAs_Configuration()
        {
            bool fileOpen = FileOpen;
            string filePath = FilePath;
            FileOpen = false;
            Func_Return ret = SaveFunction();
            if (ret != Func_Return.FILE_SAVED && FilePath == filePath)
                FileOpen = fileOpen;   // dialog cancelled: the open file stays open
            return ret;
        }

        /// <summary>
        /// Asks for a path only when no file is open; otherwise it overwrites FilePath without a
        /// dialog. On success it clears the unsaved state and shows the plain name, which removes
        /// any "*" and notifies the host through FileNameChanged.
        /// </summary>
        private Func_Return SaveFunction()
        {
            try
            {
                SaveFileDialog saveConfiguration = new SaveFileDialog();
                DialogResultConverter d = new DialogResultConverter();

                //Set some properties of the dialog window and launch it
                saveConfiguration.CheckPathExists = true;
                saveConfiguration.DefaultExt = ".xml";
                saveConfiguration.Filter = "XML files|*.xml";
                if (FileOpen == false) //if a file is already open, the SaveAs may change the previous opened filename
                {
                    // ShowDialog returns false on cancel, and FilePath and FileName are then left
                    // untouched.
                    if (saveConfiguration.ShowDialog()== false)
                        return Func_Return.FILE_NOT_SAVED;

                    //Get the filepath and filename from the dialog
                    FilePath = saveConfiguration.FileName;
                    FileName = saveConfiguration.SafeFileName;
                }

                //Get the properties of the structure and parse them into XML
                Compile_Transmitter_Info(ref Transmitter_strt);

                // The controls were compiled into Transmitter_strt just before this. Only an
                // EXCEPTION result from Save_Configuration counts as a failed save.
                if (Functions.Save_Configuration(Transmitter_strt, FilePath, WorkingModel) == Func_Return.EXCEPTION)
                    return Func_Return.FILE_NOT_SAVED;

                //set flags and update filename
                FileSaved = true;
                FileOpen = true;
                txtFileName.Text = FileName;

                return Func_Return.FILE_SAVED;
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
        }



        /// <summary>
        /// Open Function, will open and XML file and load it to the application structure
        /// </summary>
        /// <returns>Function Status : 
        ///     - NO_ERROR 
        ///     - EXCEPTION ( ... ) 
        /// </returns>
        public Func_Return OpenConfiguration()
        {
            try
            {
                Func_Return openResult;
                OpenFileDialog openFileDialog = new OpenFileDialog();
                DialogResultConverter d = new DialogResultConverter();

                //Set some properties of the dialog window and launch it
                openFileDialog.CheckPathExists = true;
                openFileDialog.DefaultExt = ".xml";
                openFileDialog.Filter = "XML files|*.xml";
                //check if there is an open file
                if ((FileOpen == true) && (FileSaved == false))
                {   //if file not saved ask to save it !
                    // Yes saves to the open file first and aborts the open if that save fails. No
                    // discards the changes. Cancel stops here without showing the file dialog.
                    MessageBoxResult resultado_mess = MessageBox.Show(Functions.Get_Translation_Phrase("UNSAVED_QUESTION") + " " + FileName + " ?", "DalneLor Configurator", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    if (resultado_mess == MessageBoxResult.Yes)
                    {
                        if (Save_Configuration() != Func_Return.FILE_SAVED)
                            return Func_Return.FILE_NOT_OPEN;
                    }
                    //pressing cancel button stops the process
                    else if (resultado_mess == MessageBoxResult.Cancel)
                        return Func_Return.FILE_NOT_OPEN;
                }
                if ((bool)!openFileDialog.ShowDialog())
                {
                    return Func_Return.FILE_NOT_OPEN;
                }

                // Call the function to open the XML and load it's data to the ARRAY
                openResult = Functions.Open_Configuration(ref Transmitter_strt, openFileDialog.FileName, WorkingModel);

                // MODEL_NOT_SUPPORTED and EXCEPTION each show a message and return. Any other
                // result continues and is passed back unchanged.
                if (openResult == Func_Return.MODEL_NOT_SUPPORTED)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("INVALID_CONFIG"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                    return openResult;
                }
                if (openResult == Func_Return.EXCEPTION)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("CORRUPT_FILE"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                    return openResult;
                }

                // FileOpen and FileName are set before Load_Sensor_Fields. The change events it
                // raises then mark the new file with "*", and the two lines after it clear that
                // star and the unsaved flag. That is why those two lines come last.
                FileOpen = true;
                //Get the filepath from the dialog
                FilePath = openFileDialog.FileName;
                FileName = openFileDialog.SafeFileName;
                Load_Sensor_Fields();
                //Set flags and update filename
                txtFileName.Text = FileName;
                FileSaved = true;

                return openResult;
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
        }

        /// <summary>
        /// The same load and flag handling as the dialog version, for a path and display name given
        /// by the caller. It has no file dialog and no prompt about unsaved changes.
        /// </summary>
        public Func_Return OpenConfiguration(string filePath, string fileName)
        {
            try
            {
                Func_Return openResult;

                // Call the function to open the XML and load it's data to the ARRAY
                openResult = Functions.Open_Configuration(ref Transmitter_strt, filePath, WorkingModel);

                if (openResult == Func_Return.MODEL_NOT_SUPPORTED)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("INVALID_CONFIG"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                    return openResult;
                }
                if (openResult == Func_Return.EXCEPTION)
                {
                    MessageBox.Show(Functions.Get_Translation_Phrase("CORRUPT_FILE"), "", MessageBoxButton.OK, MessageBoxImage.Information);
                    return openResult;
                }

                FileOpen = true;
                FilePath = filePath;
                FileName = fileName;
                Load_Sensor_Fields();
                //Set flags and update filename
                txtFileName.Text = FileName;
                FileSaved = true;

                return openResult;
            }
            catch
            {
                return Func_Return.EXCEPTION;
            }
        }


        #endregion
        #region ------------------------------------------------------ Set extern language
        //extern language
        public void Set_Language(string Language)
        {

            // Only changes the language inside Functions. The visible captions change after
            // Set_Strings2User runs.
            Functions.Set_Language_Selected(Language);
        }
        #endregion
        #region ------------------------------------------------------ Create PDF

        public void createPDF()
        {
            // The report is built from a new device read, so nothing is produced unless a
            // configuration of the working model is read without error.
            if (Read_Configuration() == Func_Return.NO_ERROR)
            {
                System.Drawing.Image Product = null;
                ReportPDF.ReportPDF PT100Report = new ReportPDF.ReportPDF();
                ReportPDF.ReportPDF.Transmitter_PT100V2_Report_Struct Data2File = new ReportPDF.ReportPDF.Transmitter_PT100V2_Report_Struct();
                Data2File.Model = WorkingModel.ToString();
                Data2File.Descriptor = Transmitter_strt.Descriptor;
                Data2File.outputUnits = "mA";
                // Builds an unpadded day-month-year string from today's date.
                Data2File.ConfigurationDate = DateTime.Today.Day.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Year.ToString();
                // Every current below is stored in tenths of mA and divided by 10 before
                // formatting. For example, 205 gives "20.5" (with the current culture's
                // separator).
                double value = Transmitter_strt.Curr_Fault_Error;
                value = value / 10;
                Data2File.CurrErrorUp = value.ToString();
                value = Transmitter_strt.Curr_Out_Lower_Limit;
                value = value / 10;
                Data2File.CurrLimitDown = value.ToString();
                value = Transmitter_strt.Curr_Out_Upper_Limit;
                value = value / 10;
                Data2File.CurrLimitUp = value.ToString();
                value = Transmitter_strt.Curr_Max;
                value = value / 10;
                Data2File.CurrMax = value.ToString();
                value = Transmitter_strt.Curr_Min;
                value = value / 10;
                Data2File.CurrMin = value.ToString();
                value = Transmitter_strt.Current_Offset;
                value = value / 10;
                Data2File.CurrOffset = value.ToString();
                Data2File.NamurActive = Transmitter_strt.NAMUR_Activate;
                //Transmitter Info
                Data2File.FW_Version = Transmitter_strt.Firmware_Version.Major.ToString() + "." + Transmitter_strt.Firmware_Version.Midle.ToString() + "." + Transmitter_strt.Firmware_Version.Minor.ToString();
                Data2File.HW_Version = Transmitter_strt.Hardware_Version.Major.ToString() + "." + Transmitter_strt.Hardware_Version.Midle.ToString() + "." + Transmitter_strt.Hardware_Version.Minor.ToString();
                Data2File.TempMax = Transmitter_strt.Temp_Max.ToString();
                Data2File.TempMin = Transmitter_strt.Temp_Min.ToString();
                Data2File.TimeRefresh = Transmitter_strt.Refresh_Time.ToString();
                Data2File.SerialNumber = Transmitter_strt.Serial_Number.ToString();
                Data2File.SensorType = Functions.Get_Translation_Phrase(Transmitter_strt.Sensor_Type.ToString());

                //Load Product image 
                    if (Transmitter_strt.Sensor_Family == Sensor_Family.RTD)
                    {
                        Data2File.inputUnits = "ºC";
                        Data2File.ResistanceOffset = null;
                        Data2File.NumberWires = null;
                        // The extra product image is loaded only for the RTD family, so for other
                        // families Product stays null when it is passed to the report. There is no
                        // try block here, so a missing image file throws to the caller.
                        Product = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + WorkingModel + "_RTD_4F.png");
                    }

                Microsoft.Win32.SaveFileDialog saveFileDialog1 = new Microsoft.Win32.SaveFileDialog();
                System.Windows.DialogResultConverter d = new System.Windows.DialogResultConverter();
                //Set some properties of the dialog window and launch it
                saveFileDialog1.CheckPathExists = true;                                                 //Checks if the path given exists before writing to it
                saveFileDialog1.DefaultExt = ".pdf";                                                    //default extension for the file chosen
                saveFileDialog1.Filter = "PDF files|*.pdf";                                             //file filter

                if ((bool)saveFileDialog1.ShowDialog())
                {
                    Data2File.FilePath2Save = saveFileDialog1.FileName;                                 //save the complete path (path + file) to send on the fileGeneratePDf
                    // The model name set above is replaced by the translated report title once the
                    // user has chosen a file.
                    Data2File.Model = Functions.Get_Translation_Phrase("REPORT_TITLE");
                    //Layout sample for drawing PDF, load from DLL project folders
                    System.Drawing.Image Layout_PDF_Pag1 = System.Drawing.Image.FromFile(appPath + ReportLayoutPath + LayoutName);

                    // Load the exected Image
                    System.Drawing.Image imgProduct = System.Drawing.Image.FromFile(appPath + ReportProdutcsPath + WorkingModel + ".png");

                    // The report call returns null on success; any other string is shown as the
                    // error. The layout and product images are disposed right after the call.
                    string statusreturn = PT100Report.TransmitterHeadReportPT100V2(Data2File, Layout_PDF_Pag1, imgProduct, Product, Functions.Get_Language_Selected());
                    Layout_PDF_Pag1.Dispose();
                    imgProduct.Dispose();

                    if (statusreturn != null)
                    {
                        MessageBox.Show(statusreturn, "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                // Product was loaded before the dialog, so it is disposed here whether or not the
                // user chose a file.
                if (Product != null)
                    Product.Dispose();
            }

        }

        private void Grid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Tests this control's own Visibility property. When it is visible, the serial
                // settings are copied and the host receives the current file name; otherwise the
                // host receives an empty name so it can clear its display.
                if (Visibility == System.Windows.Visibility.Visible)
                    Functions.Copy_Serial_Settings();
                if (Visibility == System.Windows.Visibility.Visible)
                    FileNameChanged(txtFileName.Text);
                else
                    FileNameChanged("");
            }
            catch
            {
            }
        }
        #endregion
        #endregion

        private void txtFileName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Forwards every change of the shown name, including the "*" that marks unsaved edits,
            // so the host's display stays in step.
            FileNameChanged(txtFileName.Text);
        }
        
    }
}
