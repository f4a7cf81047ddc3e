/*
 * Builds the THP101 toolbar: nine buttons, each followed by a separator except the last, so button
 * k sits at toolbar index 2k. Each click forwards to the THP101 configurator passed to the
 * constructor, whose Functions object supplies the labels, tooltips and icon loading. Icons are
 * read from images/Icons under the executable's folder, and a button whose icon file is missing
 * shows text only. Set_Strings2User finds the buttons by those even indices, relying on that
 * layout, to reset their texts, and the advanced button's text depends on the configurator's
 * AdvancedOptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.IO;

namespace THP101
{
    public partial class THP101_Toolbar : UserControl
    {
        private THP101 THP101configurator = null;
        /// <summary>
        /// This is the configurator's own Functions object, taken in the constructor, so the
        /// toolbar and the configurator share it.
        /// </summary>
        public THP101_Functions Functions;
        private string appPath;

        /// <summary>
        /// appPath comes from GetDirectoryName and has no trailing separator. The leading slash
        /// here supplies it, so a path reads like C:\App/images/Icons/Open.png.
        /// </summary>
        private string IconsPath = "/images/Icons/";
        private string OpenIconFile = "Open.png";
        private string SaveIconFile = "Save.png";
        private string SaveAsIconFile = "SaveAs.png";
        private string ReadConfigurationIconFile = "ReadConfiguration.png";
        private string SendConfigurationIconFile = "SendConfiguration.png";
        private string PDFReportIconFile = "PDFReport.png";
        private string DefaultConfigurationsIconFile = "DefaultConfigurations.png";
        private string AdvancedConfigurationsIconFile = "AdvancedConfigurations.png";
        private string CalibrationIconFile = "Calibration.png";

        public THP101_Toolbar(THP101 THP101Configurator)
        {
            InitializeComponent();
            appPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            // Functions must be set before the first Add_Toolbar_Button and Get_Translation_Phrase
            // calls below, which use it.
            Functions = THP101Configurator.Functions;

            THP101configurator = THP101Configurator;

            Button btn_open = new Button();
            btn_open.Click += new RoutedEventHandler(btn_Open_Click);
            Add_Toolbar_Button(btn_open, Functions.Get_Translation_Phrase("OPEN_CONFIG"), OpenIconFile);
            Functions.Add_ToolTip(btn_open, Functions.Get_Translation_Phrase("TOOLTIP_OPEN"));
            // Each button is added by Add_Toolbar_Button and then followed by one separator. That
            // order is what keeps the buttons at even indices 0, 2, 4 and so on.
            toolBar1.Items.Add(new Separator());

            Button btn_Save = new Button();
            btn_Save.Click += new RoutedEventHandler(btn_Save_Click);
            Add_Toolbar_Button(btn_Save, Functions.Get_Translation_Phrase("SAVE_CONFIG"), SaveIconFile);
            Functions.Add_ToolTip(btn_Save, Functions.Get_Translation_Phrase("TOOLTIP_SAVE"));
            toolBar1.Items.Add(new Separator());

            Button btn_Save_As = new Button();
            btn_Save_As.Click += new RoutedEventHandler(btn_Save_As_Click);
            Add_Toolbar_Button(btn_Save_As, Functions.Get_Translation_Phrase("SAVE_CONFIG_AS"), SaveAsIconFile);
            Functions.Add_ToolTip(btn_Save_As, Functions.Get_Translation_Phrase("TOOLTIP_SAVE_AS"));
            toolBar1.Items.Add(new Separator());

            Button btn_Read = new Button();
            btn_Read.Click += new RoutedEventHandler(btn_Read_Click);
            Add_Toolbar_Button(btn_Read, Functions.Get_Translation_Phrase("BTN_READ"), ReadConfigurationIconFile);
            Functions.Add_ToolTip(btn_Read, Functions.Get_Translation_Phrase("TOOLTIP_READ"));
            toolBar1.Items.Add(new Separator());

            Button btn_Write = new Button();
            btn_Write.Click += new RoutedEventHandler(btn_Write_Click);
            Add_Toolbar_Button(btn_Write, Functions.Get_Translation_Phrase("BTN_WRITE"), SendConfigurationIconFile);
            Functions.Add_ToolTip(btn_Write, Functions.Get_Translation_Phrase("TOOLTIP_WRITE"));
            toolBar1.Items.Add(new Separator());

            Button btn_pdf = new Button();
            btn_pdf.Click += new RoutedEventHandler(btn_PDF_Click);
            Add_Toolbar_Button(btn_pdf, Functions.Get_Translation_Phrase("BTN_PDF"), PDFReportIconFile);
            Functions.Add_ToolTip(btn_pdf, Functions.Get_Translation_Phrase("TOOLTIP_PDF"));
            toolBar1.Items.Add(new Separator());

            Button btn_load_def = new Button();
            btn_load_def.Click += new RoutedEventHandler(btn_Load_def_Click);
            Add_Toolbar_Button(btn_load_def, Functions.Get_Translation_Phrase("BTN_LOAD_DEF"), DefaultConfigurationsIconFile);
            Functions.Add_ToolTip(btn_load_def, Functions.Get_Translation_Phrase("TOOLTIP_LOAD_DEFAULT"));
            toolBar1.Items.Add(new Separator());

            Button btn_advanced = new Button();
            btn_advanced.Click += new RoutedEventHandler(btn_Advanced_Click);
            Add_Toolbar_Button(btn_advanced, Functions.Get_Translation_Phrase("BTN_ADVANCED_OPTIONS"), AdvancedConfigurationsIconFile);
            Functions.Add_ToolTip(btn_advanced, Functions.Get_Translation_Phrase("TOOLTIP_AVANCADAS"));
            toolBar1.Items.Add(new Separator());

            Button btn_calib = new Button();
            btn_calib.Click += new RoutedEventHandler(btn_Calibrate_Click);
            Add_Toolbar_Button(btn_calib, Functions.Get_Translation_Phrase("BTN_CALIB"), CalibrationIconFile);
            // No separator follows the last button, so the toolbar holds 17 items and index 16 is
            // the calibration button.
            Functions.Add_ToolTip(btn_calib, Functions.Get_Translation_Phrase("TOOLTIP_CALIB"));
        }

        private void btn_Open_Click(Object sender, RoutedEventArgs e)
        {
            THP101configurator.OpenConfiguration();
        }

        private void btn_Save_Click(Object sender, RoutedEventArgs e)
        {
            THP101configurator.Save_Configuration();
        }

        private void btn_Save_As_Click(Object sender, RoutedEventArgs e)
        {
            THP101configurator.SaveAs_Configuration();
        }

        private void btn_Read_Click(Object sender, RoutedEventArgs e)
        {
            THP101configurator.Read_Configuration();
        }

        private void btn_Write_Click(Object sender, RoutedEventArgs e)
        {
            THP101configurator.Write_Configuration();
        }

        private void btn_PDF_Click(Object sender, RoutedEventArgs e)
        {
            THP101configurator.createPDF();
        }

        /// <summary>
        /// Read_Configuration runs only when Load_Default_Settings returns NO_ERROR. Any other
        /// result ends the click with nothing further done here.
        /// </summary>
        private void btn_Load_def_Click(Object sender, RoutedEventArgs e)
        {
            //read default factory configurations
            if (THP101configurator.Load_Default_Settings() == Func_Return.NO_ERROR)
            {
                THP101configurator.Read_Configuration();
            }
        }

        private void btn_Advanced_Click(Object sender, RoutedEventArgs e)
        {
            // The toggle comes first, so Set_Strings2User reads the new AdvancedOptions value when
            // it picks the text for button 14.
            THP101configurator.HideShowAdvancedOptions();
            Set_Strings2User();
        }

        //calibration window
        private void btn_Calibrate_Click(Object sender, RoutedEventArgs e)
        {
            // A new Calibration control and window are made on each click, so nothing carries over
            // from an earlier calibration window.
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
            // ShowDialog blocks the toolbar's window until the calibration window is closed.
            Calib.ShowDialog();
        }

        private void Add_Toolbar_Button(Button btn, string Message, string Image_file)
        {
            // The image is docked at the top and the text at the bottom. The TextBlock must stay
            // the panel's second child, because Set_Button_Strings reads Children[1].
            DockPanel panel = new DockPanel();

            Image img = new Image();
            img.Width = 20;
            img.Height = 20;
            // When the file is missing, the image keeps a null Source and still takes 20 by 20 px
            // above the text.
            if (File.Exists(appPath + IconsPath + Image_file))
            {
                img.Source = Functions.LoadImageFromFile(appPath + IconsPath + Image_file);
            }
            img.SetValue(DockPanel.DockProperty, Dock.Top);
            panel.Children.Add(img);

            TextBlock lbl = new TextBlock();
            lbl.MinWidth = 60;
            lbl.TextAlignment = TextAlignment.Center;
            lbl.SetValue(DockPanel.DockProperty, Dock.Bottom);
            lbl.Text = Message;
            lbl.FontSize = 12;
            panel.Children.Add(lbl);

            btn.Content = panel;

            toolBar1.Items.Add(btn);
        }

        /// <summary>
        /// Sets the text and tooltip of a button: the buttons stand at the even places of the toolbar, between separators
        /// </summary>
        private void Set_Button_Strings(int index, string text, string tooltip)
        {
            // The index must be even. An odd index lands on a Separator, and the cast throws
            // InvalidCastException.
            Button btn = (Button)toolBar1.Items[index];
            TextBlock lbl = (TextBlock)((DockPanel)btn.Content).Children[1];
            lbl.Text = Functions.Get_Translation_Phrase(text);
            Functions.Add_ToolTip(btn, Functions.Get_Translation_Phrase(tooltip));
        }

        public void Set_Strings2User()
        {
            Set_Button_Strings(0, "OPEN_CONFIG", "TOOLTIP_OPEN");
            Set_Button_Strings(2, "SAVE_CONFIG", "TOOLTIP_SAVE");
            Set_Button_Strings(4, "SAVE_CONFIG_AS", "TOOLTIP_SAVE_AS");
            Set_Button_Strings(6, "BTN_READ", "TOOLTIP_READ");
            Set_Button_Strings(8, "BTN_WRITE", "TOOLTIP_WRITE");
            Set_Button_Strings(10, "BTN_PDF", "TOOLTIP_PDF");
            Set_Button_Strings(12, "BTN_LOAD_DEF", "TOOLTIP_LOAD_DEFAULT");
            // Button 14 shows the action the next click will take: the advanced text while
            // AdvancedOptions is off, and the basic text while it is on.
            if (!THP101configurator.AdvancedOptions)
                Set_Button_Strings(14, "BTN_ADVANCED_OPTIONS", "TOOLTIP_AVANCADAS");
            else
                Set_Button_Strings(14, "BTN_BASIC_OPTIONS", "TOOLTIP_BASIC_OPTIONS");
            Set_Button_Strings(16, "BTN_CALIB", "TOOLTIP_CALIB");
        }
    }
}
