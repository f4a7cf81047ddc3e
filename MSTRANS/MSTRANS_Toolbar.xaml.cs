/*
 * Builds the main toolbar in code as icon-and-text buttons that forward to the MSTRANS instance
 * handed to the constructor, and reuses that instance's Functions helper for translation,
 * tooltips, icons and device info. The constructor adds buttons and separators alternately, so the
 * k-th button sits at item index 2k, and Set_Strings2User relies on that layout to relabel them by
 * position. Two integer flags decide whether the advanced-options and calibration buttons are
 * appended after the fixed seven. With the values as set, the advanced button is added and the
 * calibration button is not. The advanced button asks for a password in a modal window unless
 * advanced options are already on, then calls the owner and relabels the toolbar.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using My_Serial_Port;
using System.IO;
using ReportPDF;
using System.Diagnostics;

namespace MSTRANS
	{
	public partial class MSTRANS_Toolbar : UserControl
    {
        /// <summary>
        /// A value of 1 adds the button. Set_Strings2User expects the advanced button at index 14
        /// whenever this flag is 1, so the two must change together.
        /// </summary>
        private int ADVANCED_OPTIONS_BUTTON_ON = 1;
        private int CALIBRATION_BUTTON_ON = 0;

        /// <summary>
        /// Refreshed from the device by the PDF, load-default and read handlers before each use.
        /// </summary>
        private MSTRANS_Functions.Device_Info_struct Device_Info = new MSTRANS_Functions.Device_Info_struct();
        //path
        private string IconsPath = "/images/Icons/";
        /// <summary>
        /// Directory of the running executable, which has no trailing separator. IconsPath supplies
        /// the leading slash, so "C:\Tool" gives "C:\Tool/images/Icons/Open.png".
        /// </summary>
        private string appPath;

        //icons
        private string OpenIconFile = "Open.png";
        private string SaveIconFile = "Save.png";
        private string SaveAsIconFile = "SaveAs.png";
        private string SendConfigurationIconFile = "SendConfiguration.png";
        private string ReadConfigurationIconFile = "ReadConfiguration.png";
        private string PDFReportIconFile = "PDFReport.png";
        private string DefaultConfigurationsIconFile = "DefaultConfigurations.png";
        private string AdvancedConfigurationsIconFile = "AdvancedConfigurations.png";
        private string CalibrationIconFile = "Calibration.png";

        /// <summary>
        /// The owner whose methods every button calls. Its Functions is borrowed, so translations
        /// and device access share one helper.
        /// </summary>
        private MSTRANS Transmitter_Conf;
        public MSTRANS_Functions Functions;

        //constructor
        public MSTRANS_Toolbar(MSTRANS MSTRANS_Conf)
        {
            Transmitter_Conf = MSTRANS_Conf;
            Functions = Transmitter_Conf.Functions;
            // Taken from the main module's file, so icons resolve next to the executable whatever
            // the working directory is.
            appPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            create_Control();
        }

        private void create_Control()
        {
            // Must run before any item is added, because toolBar1 comes from the markup.
            InitializeComponent();
            Button btn_open = new Button();
            btn_open.Click += new RoutedEventHandler(btn_Open_Click);
            // Add_Toolbar_Button appends the button to the toolbar, so the order of these calls
            // fixes each button's index.
            Add_Toolbar_Button(btn_open, Functions.Get_Translation_Phrase("OPEN_CONFIG"), OpenIconFile);
            Functions.Add_ToolTip(btn_open, Functions.Get_Translation_Phrase("TOOLTIP_OPEN"));
            Separator Separator1 = new Separator();
            // A separator follows each button, which keeps the buttons on even indices.
            toolBar1.Items.Add(Separator1);
	
            Button btn_Save = new Button();
            btn_Save.Click += new RoutedEventHandler(btn_Save_Click);
            Add_Toolbar_Button(btn_Save, Functions.Get_Translation_Phrase("SAVE_CONFIG"), SaveIconFile);
            Functions.Add_ToolTip(btn_Save, Functions.Get_Translation_Phrase("TOOLTIP_SAVE"));
            Separator Separator2 = new Separator();
            toolBar1.Items.Add(Separator2);

            Button btn_Save_As = new Button();
            btn_Save_As.Click += new RoutedEventHandler(btn_Save_As_Click);
            Add_Toolbar_Button(btn_Save_As, Functions.Get_Translation_Phrase("SAVE_CONFIG_AS"), SaveAsIconFile);
            Functions.Add_ToolTip(btn_Save_As, Functions.Get_Translation_Phrase("TOOLTIP_SAVE_AS"));
            Separator Separator3 = new Separator();
            toolBar1.Items.Add(Separator3);

            Button btn_Read = new Button();
            btn_Read.Click += new RoutedEventHandler(btn_Read_Config_Click);
            Add_Toolbar_Button(btn_Read, Functions.Get_Translation_Phrase("BTN_READ"), ReadConfigurationIconFile);
            Functions.Add_ToolTip(btn_Read, Functions.Get_Translation_Phrase("TOOLTIP_READ"));
            Separator Separator4 = new Separator();
            toolBar1.Items.Add(Separator4);

            Button btn_Write = new Button();
            btn_Write.Click += new RoutedEventHandler(btn_Write_Config_Click);
            Add_Toolbar_Button(btn_Write, Functions.Get_Translation_Phrase("BTN_WRITE"), SendConfigurationIconFile);
            Functions.Add_ToolTip(btn_Write, Functions.Get_Translation_Phrase("TOOLTIP_WRITE"));
            Separator Separator5 = new Separator();
            toolBar1.Items.Add(Separator5);

            Button btn_pdf = new Button();
            btn_pdf.Click += new RoutedEventHandler(btn_PDF_Click);
            Add_Toolbar_Button(btn_pdf, Functions.Get_Translation_Phrase("BTN_PDF"), PDFReportIconFile);
            Functions.Add_ToolTip(btn_pdf, Functions.Get_Translation_Phrase("TOOLTIP_PDF"));
            Separator Separator6 = new Separator();
            toolBar1.Items.Add(Separator6);


            Button btn_load_def = new Button();
            btn_load_def.Click += new RoutedEventHandler(btn_Load_def_Click);
            Add_Toolbar_Button(btn_load_def, Functions.Get_Translation_Phrase("BTN_LOAD_DEF"), DefaultConfigurationsIconFile);
            // No separator is added here. The next one is added only inside a flag block, so the
            // bar has no trailing separator when both flags are 0.
            Functions.Add_ToolTip(btn_load_def, Functions.Get_Translation_Phrase("TOOLTIP_LOAD_DEFAULT"));

            if (ADVANCED_OPTIONS_BUTTON_ON == 1)
            {
                Separator Separator7 = new Separator();
                toolBar1.Items.Add(Separator7);
                Button btn_advanced = new Button();
                btn_advanced.Click += new RoutedEventHandler(btn_Avancadas_Click);
                Add_Toolbar_Button(btn_advanced, Functions.Get_Translation_Phrase("BTN_ADVANCED_OPTIONS"), AdvancedConfigurationsIconFile);
                Functions.Add_ToolTip(btn_advanced, Functions.Get_Translation_Phrase("TOOLTIP_AVANCADAS"));
            }
            if (CALIBRATION_BUTTON_ON == 1)
            {
                Separator Separator8 = new Separator();
                toolBar1.Items.Add(Separator8);
                Button btn_calib = new Button();
                btn_calib.Click += new RoutedEventHandler(btn_Calibrate_Click);
                Add_Toolbar_Button(btn_calib, Functions.Get_Translation_Phrase("BTN_CALIB"), CalibrationIconFile);
                Functions.Add_ToolTip(btn_calib, Functions.Get_Translation_Phrase("TOOLTIP_CALIB"));
            }
        }

        private void btn_Avancadas_Click(object sender, RoutedEventArgs e)
        {
            // Stays false when advanced options are already on. The second condition then still
            // lets the owner be called without a password.
            bool Valid_pass=false;
            if (!Transmitter_Conf.AdvancedOptions)
            {
                Password Pass = new Password();
                
                Window Password_Window = new Window()
                {
                    Content = Pass,
                    Title = Functions.Get_Translation_Phrase("PASSWORD_TITLE"),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowState = WindowState.Normal,
                    Topmost = true,
                    ResizeMode = ResizeMode.NoResize,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    WindowStyle = WindowStyle.SingleBorderWindow,
                    Icon = Application.Current.Windows[0].Icon,
                };
                // ShowDialog blocks until the password window closes, so Password_valid is read
                // only after the user has finished. Closing without a valid entry leaves it false.
                Password_Window.ShowDialog();
                Valid_pass = Pass.Password_valid;
                
            }

            if (Valid_pass || Transmitter_Conf.AdvancedOptions)
            {
                // Called both to enter advanced mode after a valid password and whenever advanced
                // options are already on. Which way the owner switches is decided there.
                Transmitter_Conf.HideShowAdvancedOptions();
            }
            // Runs even after a rejected password. The label and tooltip are chosen from the
            // owner's AdvancedOptions as it stands now.
            Set_Strings2User();
        }

        private void btn_PDF_Click(object sender, RoutedEventArgs e)
        {
            // Device info is read on every click. Major version 2 selects the v2 report and any
            // other version the v1 report.
            Device_Info = Functions.Get_Device_Info();
            if (Device_Info.Firmware_Version.Major == 2)
            {
                Transmitter_Conf.createPDF_v2();
            }
            else
            {
                Transmitter_Conf.createPDF_v1();
            }
        }

        private void btn_Open_Click(object sender, RoutedEventArgs e)
        {
            Transmitter_Conf.OpenConfiguration();
        }

        private void btn_Save_Click(object sender, RoutedEventArgs e)
        {
            Transmitter_Conf.Save_Configuration();
        }

        private void btn_Save_As_Click(object sender, RoutedEventArgs e)
        {
            Transmitter_Conf.SaveAs_Configuration();
        }
        //calibration window
        private void btn_Calibrate_Click(object sender, RoutedEventArgs e)
        {
            // Each click creates a fresh Calibration control, which starts at the 4 mA step with
            // only Start enabled, inside a modal top-most window.
            Calibration Cal = new Calibration();
            Window Calib = new Window()
            {
                Content = Cal,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                WindowState = WindowState.Normal,
                Topmost = true,
                ResizeMode = ResizeMode.NoResize,
                Icon = Application.Current.Windows[0].Icon,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStyle = WindowStyle.SingleBorderWindow,
            };
            Calib.ShowDialog();
        }

        private void btn_Load_def_Click(object sender, RoutedEventArgs e)
        {
            // Device info is fetched first so the configuration can be re-read from the device,
            // but only when Load_Default_Settings returns NO_ERROR.
            Device_Info = Functions.Get_Device_Info();

            //read default factory configurations
            if (Transmitter_Conf.Load_Default_Settings() == Func_Return.NO_ERROR)
            {
                Transmitter_Conf.Read_Configuration(Device_Info);
            }
        }


        private void btn_Write_Config_Click(object sender, RoutedEventArgs e)
        {
            //ask confirmation
            MessageBoxResult Resp = Transmitter_Conf.AskForConfirmation(Functions.Get_Translation_Phrase("CONFIRM_WRITE"));

            //write config
            if (Resp == MessageBoxResult.Yes)
            {
                Transmitter_Conf.Write_Configuration();
            }
        }

        //search device
        private void btn_Search_Connect_Click(object sender, RoutedEventArgs e)
        {
            Transmitter_Conf.Search_Connect();
        }

        //read configuration
        private void btn_Read_Config_Click(object sender, RoutedEventArgs e)
        {
            // The read uses device info fetched at the moment of the click.
            Device_Info = Functions.Get_Device_Info();
            Transmitter_Conf.Read_Configuration(Device_Info);
        }

        private void Add_Toolbar_Button(Button btn, string Message, string Image_file)
        {
            // Builds each button's content as a DockPanel whose first child is the 20x20 icon and
            // second the caption. Set_Strings2User depends on that child order.
            DockPanel Button_Panel = new DockPanel();
            Image Image_Button = new Image();
            Image_Button.Width = 20;
            Image_Button.Height = 20;
            // A missing icon file leaves the Image without a source, so the button shows an empty
            // 20x20 area above its text.
            if (File.Exists(appPath + IconsPath + Image_file))
                Image_Button.Source = Functions.LoadImageFromFile(appPath + IconsPath + Image_file);
            Image_Button.SetValue(DockPanel.DockProperty, Dock.Top);
            Button_Panel.Children.Add(Image_Button);
            TextBlock Text = new TextBlock();
            Text.MinWidth = 60;
            Text.TextAlignment = System.Windows.TextAlignment.Center;
            Text.SetValue(DockPanel.DockProperty, Dock.Bottom);
            Text.Text = Message;
            Text.FontSize = 12;
            Button_Panel.Children.Add(Text);

            btn.Content = Button_Panel;

            // Appending here puts the button after any earlier items, so its position comes from
            // the order of calls in create_Control.
            toolBar1.Items.Add(btn);
        }

        /// <summary>
        /// Rewrites every caption and tooltip in the current language by fixed item index (0, 2, 4
        /// and so on), casting each item to Button and its panel's child 1 to TextBlock. Reordering
        /// the buttons or separators in create_Control makes these casts hit the wrong items.
        /// Tooltips here are assigned directly as strings instead of through Functions.Add_ToolTip.
        /// </summary>
        public void Set_Strings2User()
        {
            ItemCollection items = this.toolBar1.Items;
            Button btn;
            DockPanel panel;
            TextBlock lbl;

            btn = (Button)items[0];
            panel = (DockPanel)btn.Content;
            UIElementCollection Children_Text = panel.Children;
            lbl = (TextBlock)Children_Text[1];
            lbl.Text = Functions.Get_Translation_Phrase("OPEN_CONFIG");
            btn.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_OPEN");

            btn = (Button)items[2];
            panel = (DockPanel)btn.Content;
            Children_Text = panel.Children;
            lbl = (TextBlock)Children_Text[1];
            lbl.Text = Functions.Get_Translation_Phrase("SAVE_CONFIG");
            btn.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_SAVE");

            btn = (Button)items[4];
            panel = (DockPanel)btn.Content;
            Children_Text = panel.Children;
            lbl = (TextBlock)Children_Text[1];
            lbl.Text = Functions.Get_Translation_Phrase("SAVE_CONFIG_AS");
            btn.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_SAVE_AS");

            btn = (Button)items[6];
            panel = (DockPanel)btn.Content;
            Children_Text = panel.Children;
            lbl = (TextBlock)Children_Text[1];
            lbl.Text = Functions.Get_Translation_Phrase("BTN_READ");
            btn.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_READ");

            btn = (Button)items[8];
            panel = (DockPanel)btn.Content;
            Children_Text = panel.Children;
            lbl = (TextBlock)Children_Text[1];
            lbl.Text = Functions.Get_Translation_Phrase("BTN_WRITE");
            btn.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_WRITE");

            btn = (Button)items[10];
            panel = (DockPanel)btn.Content;
            Children_Text = panel.Children;
            lbl = (TextBlock)Children_Text[1];
            lbl.Text = Functions.Get_Translation_Phrase("BTN_PDF");
            btn.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_PDF");


            btn = (Button)items[12];
            panel = (DockPanel)btn.Content;
            Children_Text = panel.Children;
            lbl = (TextBlock)Children_Text[1];
            lbl.Text = Functions.Get_Translation_Phrase("BTN_LOAD_DEF");
            btn.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_LOAD_DEFAULT");

            if (ADVANCED_OPTIONS_BUTTON_ON == 1)
            {
                btn = (Button)items[14];
                panel = (DockPanel)btn.Content;
                Children_Text = panel.Children;
                lbl = (TextBlock)Children_Text[1];
            
            
                // The caption reflects the current mode: with advanced options off the button
                // offers advanced options, and with them on it offers basic options.
                if (!Transmitter_Conf.AdvancedOptions)
                {
                    lbl.Text = Functions.Get_Translation_Phrase("BTN_ADVANCED_OPTIONS");
                    btn.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_AVANCADAS");
                }
                else
                {
                    lbl.Text = Functions.Get_Translation_Phrase("BTN_BASIC_OPTIONS");
                    btn.ToolTip = Functions.Get_Translation_Phrase("TOOLTIP_BASIC_OPTIONS");
                }
            }

        }


    }
}
